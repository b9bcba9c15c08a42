#pragma warning disable 1591

namespace ASP
{
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler
    {
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            
            #line 501 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
            
            if (!IsPostBack && Request["action"] == "addemailaccount") 
            {
                
            #line default
            #line hidden
            
            #line 567 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,79690,6908,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 7500 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,86598,1368,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 8893 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,87966,5151,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 14069 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,93117,2628,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 16722 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabl.png\');\r\n        $(\'#addemailaccountfrm .selectedtab div:nth-child(2)" +
    "\').css({ \'background-image\': \'url(");
            
            #line default
            #line hidden
            
            #line 16836 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 16861 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabback.png)\', \'border-bottom\': \'1px solid #cccccc\' });\r\n        $(\'" +
    "#addemailaccountfrm .selectedtab div:nth-child(3) img\').css(\'border-bottom\', \'" +
    "1px solid #cccccc\').attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 17047 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 17072 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabr.png\');\r\n        $(\'#addemailaccountfrm .selectedtab\').attr(\'class\', \'" +
    "unselectedtab\');\r\n\r\n        $(this).find(\'div:first-child img\').css(\'border-botto" +
    "m\', \'1px solid #ffffff\').attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 17272 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 17297 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tablw.png\');\r\n        $(this).find(\'div:nth-child(2)\').css({ \'background" +
    "-image\': \'url(");
            
            #line default
            #line hidden
            
            #line 17390 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 17415 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabbackw.png)\', \'border-bottom\': \'1px solid #ffffff\' });\r\n        $(t" +
    "his).find(\'div:nth-child(3) img\').css(\'border-bottom\', \'1px solid #ffffff\').att" +
    "r(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 17580 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 17605 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,95745,1062,true);
            
            #line default
            #line hidden
            parameterContainer.Controls[0].RenderControl(__w);
            
            #line 37369 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 37371 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (!IsPostBack && Request["action"] == "editemailaccount")
            {
                
            #line default
            #line hidden
            
            #line 37447 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,96807,6899,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 44371 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,103706,1367,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 45763 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,105073,5157,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 50945 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,110230,2570,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 53540 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabl.png\');\r\n        $(\'#Form2 .selectedtab div:nth-child(2)\').css({ \'ba" +
    "ckground-image\': \'url(");
            
            #line default
            #line hidden
            
            #line 53641 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 53666 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabback.png)\', \'border-bottom\': \'1px solid #cccccc\' });\r\n        $(\'#F" +
    "orm2 .selectedtab div:nth-child(3) img\').css(\'border-bottom\', \'1px solid #cccc" +
    "cc\').attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 53839 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 53864 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabr.png\');\r\n        $(\'#Form2 .selectedtab\').attr(\'class\', \'unselectedtab" +
    "\');\r\n\r\n        $(this).find(\'div:first-child img\').css(\'border-bottom\', \'1px solid" +
    " #ffffff\').attr(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 54051 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 54076 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tablw.png\');\r\n        $(this).find(\'div:nth-child(2)\').css({ \'background" +
    "-image\': \'url(");
            
            #line default
            #line hidden
            
            #line 54169 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 54194 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("images/tabbackw.png)\', \'border-bottom\': \'1px solid #ffffff\' });\r\n        $(t" +
    "his).find(\'div:nth-child(3) img\').css(\'border-bottom\', \'1px solid #ffffff\').att" +
    "r(\'src\', \'");
            
            #line default
            #line hidden
            
            #line 54359 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 54384 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,112800,2475,true);
            
            #line default
            #line hidden
            parameterContainer.Controls[1].RenderControl(__w);
            
            #line 81562 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 81564 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (Request["action"] == "addtemplate" && !IsPostBack)
            {
                
            #line default
            #line hidden
            
            #line 81635 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,115275,1394,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 83054 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,116669,932,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 84011 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,117601,667,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 84703 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,118268,271,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 84999 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=prioritynotused&s" +
    "tateid=\' + $(\'#shownstates\').val() + \'&typeid=\' + $(\'#showntypes\').val() + \'&a" +
    "rt=\' + $(\'#autoreplyoptions\').val() + \'&origid=");
            
            #line default
            #line hidden
            
            #line 85202 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 85222 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,118539,7915,true);
            
            #line default
            #line hidden
            parameterContainer.Controls[2].RenderControl(__w);
            
            #line 99832 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 99834 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (Request["action"] == "changetemplatetext" && !IsPostBack)
            {
                
            #line default
            #line hidden
            
            #line 99912 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,126454,1683,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 101620 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=unfilledstates&ar" +
    "t=\' + $(\'#autoreplyoptions\').val() + \'&origid=");
            
            #line default
            #line hidden
            
            #line 101744 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 101764 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,128137,817,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 102606 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=typesnotinstate&s" +
    "tateid=\' + $(\'#shownstates\').val() + \'&art=\' + $(\'#autoreplyoptions\').val() + " +
    "\'&origid=");
            
            #line default
            #line hidden
            
            #line 102771 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 102791 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,128954,523,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 103339 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,129477,362,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 103726 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=prioritynotused&s" +
    "tateid=\' + $(\'#shownstates\').val() + \'&typeid=\' + $(\'#showntypes\').val() + \'&a" +
    "rt=\' + $(\'#autoreplyoptions\').val() + \'&origid=");
            
            #line default
            #line hidden
            
            #line 103929 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 103949 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,129839,7652,true);
            
            #line default
            #line hidden
            parameterContainer.Controls[3].RenderControl(__w);
            
            #line 122222 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 122224 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (Request["action"] == "changetemplatetextin" && !IsPostBack)
            {
                
            #line default
            #line hidden
            parameterContainer.Controls[4].RenderControl(__w);
            
            #line 123194 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 123196 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
 } 
            else if (!IsPostBack && Request["action"] == "addrule") 
            { 
            
            #line default
            #line hidden
            
            #line 123259 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,137491,1415,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 124699 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,138906,16074,true);
            
            #line default
            #line hidden
            parameterContainer.Controls[5].RenderControl(__w);
            
            #line 160721 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n\r\n");
            
            #line default
            #line hidden
            
            #line 160725 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (!IsPostBack && Request["action"] == "editrule")
            {
                
            #line default
            #line hidden
            
            #line 160792 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,154980,752,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 161569 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,155732,1107,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 162701 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,156839,1833,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 164559 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,158672,8796,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 173380 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,167468,9105,true);
            
            #line default
            #line hidden
            parameterContainer.Controls[6].RenderControl(__w);
            
            #line 227534 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n\r\n");
            
            #line default
            #line hidden
            
            #line 227538 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (!IsPostBack && Request["action"] == "addautomaticclose")
            {
                
            #line default
            #line hidden
            
            #line 227614 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,176573,1630,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 229269 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,178203,894,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 230188 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,179097,628,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 230841 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,179725,3536,true);
            
            #line default
            #line hidden
            parameterContainer.Controls[7].RenderControl(__w);
            
            #line 239380 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 239382 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            else if (!IsPostBack && Request["action"] == "alterautoclosetypes")
            {
                
            #line default
            #line hidden
            
            #line 239464 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function ()" +
    " {\r\n        fillStates();\r\n    });\r\n\r\n    function fillStates() {\r\n  " +
    "      $.get(\'");
            
            #line default
            #line hidden
            
            #line 239614 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 239639 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=acunfilledstates" +
    "&origid=");
            
            #line default
            #line hidden
            
            #line 239724 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 239744 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,183261,817,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 240586 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=actypesnotinstate" +
    "&stateid=\' + $(\'#shownstates\').val() + \'&origid=");
            
            #line default
            #line hidden
            
            #line 240712 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
            
            #line default
            #line hidden
            
            #line 240732 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,184078,515,true);
            
            #line default
            #line hidden
__w.Write(GARTATRO.General.PathPrefix());
            
            #line 241272 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
WriteUTF8ResourceString(__w,184593,1734,true);
            
            #line default
            #line hidden
            parameterContainer.Controls[8].RenderControl(__w);
            
            #line 246165 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
__w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 246167 "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"


            }
            
            #line default
            #line hidden
        }
    }
}

#pragma warning restore 1591
