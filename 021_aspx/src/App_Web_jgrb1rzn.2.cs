using ASP;
namespace ASP {
    #line 1 "/editasset.aspx"
    using System;

    #line default
    #line hidden
    
    #line 2 "/editasset.aspx"

    #line default
    #line hidden
    
    #line 4 "/editasset.aspx"
    using System.Web;

    #line default
    #line hidden
    
    #line 3 "/editasset.aspx"
    using System.Web.Profile;

    #line default
    #line hidden
    
    #line 5 "/editasset.aspx"
    using System.Web.Security;

    #line default
    #line hidden
    
    #line 6 "/editasset.aspx"
    using System.Web.UI;

    #line default
    #line hidden
    
    #line 7 "/editasset.aspx"
    using System.Web.UI.HtmlControls;

    #line default
    #line hidden
    
    #line 8 "/editasset.aspx"
    using System.Web.UI.WebControls;

    #line default
    #line hidden
    
    #line 1 "/editasset.aspx"
    using LS = GARTATRO;

    #line default
    #line hidden
    
    public partial class editasset_aspx : global::editasset, System.Web.IHttpHandler {
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 630, 6, true);
__w.Write("\r\n    ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 636, 119, false);
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 755, 19, true);
__w.Write("\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 774, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 799, 31, true);
__w.Write("js/jquery.smooth-scroll.min.js?");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 830, 29, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 859, 53, true);
__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 912, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 937, 15, true);
__w.Write("js/lightbox.js?");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 952, 29, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 981, 52, true);
__w.Write("\" type=\"text/javascript\"></script>\r\n    <link href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1033, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1058, 17, true);
__w.Write("css/lightbox.css?");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1075, 29, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1104, 40, true);
__w.Write("\" rel=\"stylesheet\" />\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1144, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1169, 16, true);
__w.Write("js/globalize.js?");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1185, 29, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1214, 1312, true);
__w.Write("\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n    /* The page's script was lost (its literal chunks): what is left of it stands in this comment; the form posts without it.\r\n");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2526, 31, false);
 if(Request["new"] != "1"){ 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2557, 11, true);
__w.Write(" tempid = '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2568, 38, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2606, 2, true);
__w.Write("';");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2608, 7, false);
 
 }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2615, 332, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2947, 39, false);
if (DsScanservers.Rows.Count == 1) {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2986, 66, true);
__w.Write("\r\n            $(\"#scanserver\").closest(\"tr\").hide();\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 3052, 47, false);
 
                } if(Request["new"] != "1") { 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 3099, 576, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 3675, 40, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 3715, 588, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 4303, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 4329, 127, true);
__w.Write("images/loading.gif\' /><div style=\'float:left;\'>Removing asset from database...</div></" +
"div>\");\r\n                        $.post(\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 4456, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 4482, 550, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5032, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5058, 454, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5512, 21, false);
 } else{ 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5533, 94, true);
__w.Write("\r\n            $(\'#imgUpload\').attr(\'href\', $(\'#imgUpload\').attr(\'href\') + tempid);   \r\n" +
"       ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5627, 5, false);
 }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5632, 287, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5919, 24, false);
__w.Write(this.Page.Form.ClientID);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5943, 1279, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 7222, 51, false);
 if(Request["new"] != "1") {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 7273, 649, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 7922, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 7948, 104, true);
__w.Write("AssetActions.aspx?action=checkAssetValidity\", {assettype: assetType, assetunique: a" +
"ssetunique, assetid: ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8052, 40, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8092, 773, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8865, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8891, 19, true);
__w.Write("asset.aspx?assetid=");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8910, 40, false);
__w.Write(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8950, 233, true);
__w.Write("\";\r\n                            });\r\n                        }\r\n                        " +
"else {\r\n                            setErrors(data);\r\n                        }  \r\n" +
"                    });\r\n                   \r\n                ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 9183, 32, false);
 } else { 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 9215, 77, true);
__w.Write("\r\n                             //Validate on server\r\n                $.post(\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 9292, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 9318, 1197, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 10515, 7, false);
 }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 10522, 1015, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 11537, 27, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 11564, 911, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 12475, 27, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 12502, 175, true);
__w.Write("asset.aspx?AssetID=\" + data.ReturnValue + \"\'>already in use</a>\")) + \".</lab" +
"el>\");\r\n                }\r\n            } \r\n\r\n            //onchange set checkboxes\r\n       " +
"    $(\"#");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 12677, 24, false);
__w.Write(this.Page.Form.ClientID);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 12701, 428, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13129, 24, false);
__w.Write(this.Page.Form.ClientID);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13153, 307, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13460, 24, false);
__w.Write(this.Page.Form.ClientID);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13484, 231, true);
__w.Write("\").find(\"input:text, textarea\").on(\"focus\", function (event) {\r\n               " +
" $(this).attr(\'data-lastval\', $(this).val());\r\n            });\r\n\r\n            //set da" +
"tepickers\r\n            $(\".datepicker\").datepicker({ dateFormat: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13715, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13751, 14, true);
__w.Write("\', firstDay: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13765, 39, false);
__w.Write(LS.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13804, 253, true);
__w.Write("\' });\r\n            $(\".datepicker\").on(\"change\", function(event) {\r\n                $" +
"(this).parent().find(\"input\").prop(\"checked\", true);\r\n            });\r\n            \r\n" +
"\r\n              $(\".startdateinput\").datepicker({ \r\n                  dateFormat: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 14057, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 14093, 33, true);
__w.Write("\',\r\n                  firstDay: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 14126, 39, false);
__w.Write(LS.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 14165, 4299, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18464, 35, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18499, 304, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18803, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18839, 33, true);
__w.Write("\',\r\n                  firstDay: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18872, 39, false);
__w.Write(LS.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18911, 1061, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 19972, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 20008, 33, true);
__w.Write("\',\r\n                  firstDay: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 20041, 39, false);
__w.Write(LS.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 20080, 1628, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 21708, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 21733, 99, true);
__w.Write("images/hand-point.png\"/>\' : (\'<img width=\"16\" height=\"16\" valign=\"top\" style=\"m" +
"argin-top:2px\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 21832, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 21857, 544, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 22401, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 22426, 487, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 22913, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 22938, 600, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23538, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23563, 131, true);
__w.Write("images/\' + $(\'#addAssetRelationHiddenIcon\').val() + \'\"/>\') : \'<img width=\"16" +
"\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23694, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23719, 201, true);
__w.Write("images/hand-point.png\"/>\') + \'<\\/td>\';\r\n                tr += \'<td class=\"le" +
"f\">\' + (child ? (\'<a style=\"white-space: normal;\" class=\"popup\" rel=\"\' + $(\'#addAss" +
"etRelationParentSelect\').val() + \'\" href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23920, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23945, 666, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 24611, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 24636, 1386, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 26022, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 26058, 565, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 26623, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 26648, 903, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 27551, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 27576, 471, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 28047, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 28072, 893, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 28965, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 28990, 1107, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30097, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30122, 186, true);
__w.Write("AssetActions.aspx?action=selectasset&type=relation\', \'Select asset\', function(d" +
"ata) {\r\n                            var dat = JSON.parse(data);\r\n                            " +
"if(dat[0] == \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30308, 10, false);
try {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30318, 40, false);
__w.Write(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30358, 14, false);
} catch { }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30372, 1130, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31502, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31527, 186, true);
__w.Write("AssetActions.aspx?action=selectasset&type=relation\', \'Select asset\', function(d" +
"ata) {\r\n                            var dat = JSON.parse(data);\r\n                            " +
"if(dat[0] == \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31713, 10, false);
try {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31723, 40, false);
__w.Write(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31763, 14, false);
} catch { }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31777, 943, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 32720, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 32745, 4824, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37569, 59, false);
foreach (string m in DsManufacturers) { 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37628, 29, true);
__w.Write("\r\n                list.push(\'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37657, 44, false);
__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(m));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37701, 17, true);
__w.Write("\');\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37718, 7, false);
                } 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37725, 208, true);
__w.Write("\r\n            $( \"#manufacturer\" ).autocomplete({\r\n              source: list\r\n          " +
"  });\r\n        }\r\n        \r\n        function setModelSuggestions() {\r\n            var li" +
"st = new Array();\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37933, 38, false);
foreach (string h in DsModels) { 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37971, 29, true);
__w.Write("\r\n                list.push(\'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38000, 44, false);
__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(h));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38044, 17, true);
__w.Write("\');\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38061, 7, false);
                } 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38068, 317, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38385, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38421, 3986, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42407, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42432, 77, true);
__w.Write("images/delete.png\"/></a>\');\r\n                $(\'#assetPicture\').attr(\'src\', \'" +
"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42509, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42534, 226, true);
__w.Write("images/loading.gif\');\r\n                $(\'#assetPicture\').attr(\'src\', \'Thumbnail.a" +
"spx?assetid=\' + tempid + \'&size=100&temp=1&ddd=\' + Math.round(Math.random()*10000));\r\n    " +
"            $(\'#assetPicture\').parent().attr(\'href\', \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42760, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42785, 593, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 43378, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 43403, 1598, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 45001, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 45026, 306, true);

            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 45332, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 45357, 3004, true);
__w.Write("\r\n    */\r\n    </script>\r\n");
            __PageInspector_EndRenderTracing(__w);
        }
    }
}
