using System;
using System.Configuration;
using System.Data;
using System.Web;
using GARTATRO;
using System.Text;

public partial class Controls_RssReader : WidgetBase
{
    protected string TabControlID = ""; 

    protected void Page_Load(object sender, EventArgs e)
    {
        TabControlID = KeepIdChars(Request["TabControlID"]);

    }

    private static string KeepIdChars(string value)
    {
        if (value == null) return null;
        StringBuilder sb = new StringBuilder();
        foreach (char c in value)
            if (char.IsLetterOrDigit(c) || c == '_') sb.Append(c);
        return sb.ToString();
    }

    protected string MyUrl;
    protected string MyCount;
    protected string llayout;

    public string LoadContent()
    {
        string SafeTabControlID = RalvorixSecurity.SanitizeForSQL(TabControlID ?? "");

        MyUrl = "";
        MyCount = "5";
        //defaults
        llayout = "1"; //1, 2, 3, 4, 5
        clsRalvorixWidgetTabTitle.RefreshIntervalSpecific = 60;
         
        DataRow[] drcontrol = Tools.GetDSTableFromCMD("SELECT * FROM LsxWidgetSettings WHERE (tabcontrol = '" + SafeTabControlID + "') AND (Type='site' OR Type='page' OR Type='asset')", ConfigurationManager.AppSettings["DBConnectionDefinition"]).Tables[0].Select();
        if (drcontrol.Length == 1)
        {
            //A setting exists, load it.
            DataRow dr = drcontrol[0];
            
            clsRalvorixWidgetTabTitle.Title = dr["control_title"].ToString();
            MyUrl = dr["control_url"].ToString();

            string logolink = dr["control_logolink"].ToString();
            if (logolink != "") clsRalvorixWidgetTabTitle.TitleLink = logolink;


            if (dr["control_type"].ToString() != "") clsRalvorixWidgetTabTitle.ControlType = dr["control_type"].ToString();
            if (dr["control_pageurlpart"].ToString() != "") clsRalvorixWidgetTabTitle.PageUrlPart = dr["control_pageurlpart"].ToString();
            //optional
            if (dr["control_optional"].ToString() != "") MyCount = dr["control_optional"].ToString();
            refresh.Text = dr["control_refresh"].ToString();
            if (dr["control_layout"].ToString() != "") llayout = dr["control_layout"].ToString();
            
            //base settings
            if (dr["control_refresh"].ToString() != "") clsRalvorixWidgetTabTitle.RefreshEnabled = true;
            else clsRalvorixWidgetTabTitle.RefreshEnabled = false;
            if (dr["control_refresh"].ToString() != "") clsRalvorixWidgetTabTitle.RefreshIntervalSpecific = int.Parse(RalvorixSecurity.SanitizeForSQL(dr["control_refresh"].ToString())); else clsRalvorixWidgetTabTitle.RefreshIntervalSpecific = 0;

            if (AppValues.LicenseRevoked()) { clsRalvorixWidgetTabTitle.RefreshEnabled = false; clsRalvorixWidgetTabTitle.RefreshIntervalSpecific = 120; }
        }


        string AdminOnly = "";
        string ControlType = clsRalvorixWidgetTabTitle.ControlType;
        string PageUrlPart = clsRalvorixWidgetTabTitle.PageUrlPart;

        if (ControlType == "page")
        {
            AdminOnly = "(tabcontrol='" + SafeTabControlID + "' OR (type='page' AND control_url='" + RalvorixSecurity.SanitizeForSQL(PageUrlPart) + "' AND control_title='" + RalvorixSecurity.SanitizeForSQL(clsRalvorixWidgetTabTitle.Title) + "' AND control_type='asset')) AND ";
        }

        if (AppValues.LicenseRevoked()) AdminOnly = ""; //with revoked show all widgets with the same url. As long as we dont delete these widgets, it will work.


        DataRow[] drcontrols = Tools.GetDSTableFromCMD("SELECT * FROM LsxWidgetSettings WHERE (" + AdminOnly + "tabcontrol <> '" + SafeTabControlID + "') AND (control_url='" + RalvorixSecurity.SanitizeForSQL(MyUrl) + "')", ConfigurationManager.AppSettings["DBConnectionDefinition"]).Tables[0].Select();

        if (drcontrols.Length > 0)
        {
            DataRow drcontrol2 = drcontrols[0];
               
            if (drcontrol2["control_title"].ToString() != "") clsRalvorixWidgetTabTitle.Title = drcontrol2["control_title"].ToString();
            string logolink2 = drcontrol2["control_logolink"].ToString();
            if (logolink2 != "") clsRalvorixWidgetTabTitle.TitleLink = logolink2;

            if (drcontrol2["control_type"].ToString() != "") clsRalvorixWidgetTabTitle.ControlType = drcontrol2["control_type"].ToString();
            if (drcontrol2["control_pageurlpart"].ToString() != "") clsRalvorixWidgetTabTitle.PageUrlPart = drcontrol2["control_pageurlpart"].ToString();
            MyUrl = drcontrol2["control_url"].ToString();
            if (drcontrol2["control_optional"].ToString() != "") MyCount = drcontrol2["control_optional"].ToString();
            if (drcontrol2["control_refresh"].ToString() != "") refresh.Text = drcontrol2["control_refresh"].ToString();
            if (drcontrol2["control_layout"].ToString() != "") llayout = drcontrol2["control_layout"].ToString();
            
            //base settings
            if (drcontrol2["control_refresh"].ToString() != "") clsRalvorixWidgetTabTitle.RefreshEnabled = true; else clsRalvorixWidgetTabTitle.RefreshEnabled = false;
            if (drcontrol2["control_refresh"].ToString() != "") clsRalvorixWidgetTabTitle.RefreshIntervalSpecific = int.Parse(RalvorixSecurity.SanitizeForSQL(drcontrol2["control_refresh"].ToString())); else clsRalvorixWidgetTabTitle.RefreshIntervalSpecific = 0;

            if (AppValues.LicenseRevoked()) { clsRalvorixWidgetTabTitle.RefreshEnabled = false; clsRalvorixWidgetTabTitle.RefreshIntervalSpecific = 120; }
        }

        System.Text.StringBuilder output = new System.Text.StringBuilder();

        output.Append("<style>");
        
        output.Append(@"   #RSSfeed" + TabControlID + @" {
    background: url(""" + GARTATRO.General.PathPrefix() + @"Control/TitlePartBackground.gif?ver=" + AppValues.LSVersion + @""") no-repeat;height:auto!important;overflow:auto;border-left:1px solid #a4a4aa;border-right:1px solid #a4a4aa;border-bottom:1px solid #a4a4aa;
}
#RSSfeed" + TabControlID + @" a {text-decoration:none;
}
#RSSfeed" + TabControlID + @":hover {

    color: black;
    text-decoration: none;
}
    
</style>

  <script type=""text/javascript"">      

   $(document).ready(function () {
      GetdataRSS" + TabControlID + @"();

      var refresh = $(""#RSSfeed" + TabControlID + @""").prev().find(""#refresh"").val() * 1000;
       if(refresh < 1000) refresh = 1000;//min 1 sec
        clearInterval(window.WidgetIntervals[""RSSfeed" + TabControlID + @"""]);
        window.WidgetIntervals[""RSSfeed" + TabControlID + @"""] = setInterval(GetdataRSS" + TabControlID + @", refresh);
      


      //SEARCHFEED
      //https://ajax.googleapis.com/ajax/services/feed/find?v=1.0&q=TEST
      $(""#searchfeed" + TabControlID + @""").off(""click"");
      $(""#searchfeed" + TabControlID + @""").on(""click"", function(event) {
            event.preventDefault();
          var s = $.trim($(""#drbox" + TabControlID + @" #FeedUrl"").val());
          //trim if nes


          if(s.indexOf(""http://"") != -1) s = """";
          s = encodeURI(s);

          StandardDialog(""" + GARTATRO.General.PathPrefix() + @"Widgets/RSS_search.aspx?s=""+s, ""Select RSS feed"", function(data) {
              
            var json = $.parseJSON(data);
              
            if(!json.Error) {
                  var feed = json.AddedRows[0][0];

                  $(""#drbox" + TabControlID + @" #FeedUrl"").val(feed);
                $(""#drbox" + TabControlID + @" .widgetssavebutton"").trigger(""click"");
                
              }

          });

          


      });
       
  });
      function GetdataRSS" + TabControlID + @"() {

       
        $.ajaxSetup({ cache: false });

      var gurl = ""https://query.yahooapis.com/v1/public/yql?q=select%20*%20from%20xml%20where%20url%3D'" + Uri.EscapeDataString(MyUrl) + @"'%20limit%20" + Uri.EscapeDataString(MyCount) + @"&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys"";
      $.getJSON(gurl, function(data) {
          if (!data.query || !data.query.results) {
              $(""#RSSfeed" + TabControlID + @""").append('<span style=""color:Red;"">" + GARTATRO.Tr.Do("There was an error loading this feed") + @".</span>');
          } else {
              var feeds = data.query.results.rss.channel;
              if (!feeds) {
                  $(""#RSSfeed" + TabControlID + @""").text('" + GARTATRO.Tr.Do("There was an error loading this feed", GARTATRO.Tr.TranslationEncoding.JS) + @".');
              } else {
                  var cnt = feeds.item.length;
                  if (cnt > " + HttpUtility.JavaScriptStringEncode(MyCount, true) + @") {
                      cnt = " + HttpUtility.JavaScriptStringEncode(MyCount, true) + @";
                  }
                  var esc = function(s) { return String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;'); };
                  var widgettitle = esc(htmlDecode(feeds.title));
                  $('#WTitle" + TabControlID + @"').html('<span href=""' + esc(feeds.link) + '"">' + widgettitle + '</span> <span class=filewidgetdate>" + String.Format("{0:dd/MM/yyyy}", DateTime.Now) + @"</span> <span class=filewidgetdate>" + String.Format("{0:T}", DateTime.Now) + @"</span>');
" +

  @"
                var html = """";");




        if (llayout == "1")
        {
                   
output.Append(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }

       var text = feeds.item[i].description;
       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;
html += ""<td><img src='" + GARTATRO.General.PathPrefix() + @"images/show.gif' width='7' height='7' vspace='2' /></td>"";
        html += ""<td><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></td>"";
        html += ""</tr>"";
");
        }
        else
        if (llayout == "2")
        {
                   
output.Append(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }

       var text = feeds.item[i].description;
       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;
                            html += ""<td><img src='" + GARTATRO.General.PathPrefix() + @"images/show.gif' width='7' height='7' vspace='2' /></td>"";
                            html += ""<td><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></td>"";
                            html += ""</tr>"";
                        ");
        }
        else
            if (llayout == "3")
            {
                   
output.Append(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }

var description = feeds.item[i].description;
       description = htmlDecode(description);
       description = description.replace(/(<([^>]+)>)/ig,"""");
       description = description.replace(/[\S\s]{365}[\S\s]*/, '$&...');
       var text = description;

       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;
                            html += ""<td><img src='" + GARTATRO.General.PathPrefix() + @"images/show.gif' width='7' height='7' vspace='2' /></td>"";
html += ""<td><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></td>"";
html += ""</tr>"";
                        ");
            }
            else
        if (llayout == "4")
        {
                      
output.Append(@"        html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }





var description = feeds.item[i].description;
       description = htmlDecode(description);
       description = description.replace(/(<([^>]+)>)/ig,"""");



       var addimage = false;
       try
       {


      var regex = /<img.*?src=""(.*?)""/;


        var src = regex.exec(htmlDecode(feeds.item[i].encoded));
        if (src != null)
        {
                          thumburl = src[1];
                          addimage = true;
        }

       }
       catch(err){}


       var regex = /<img.*?src=""(.*?)""/;
        var src = regex.exec(htmlDecode(description));
        if (src != null)
        {
                          thumburl = src[1];
                          addimage = true;
        }


       var text = description;
       if(text.length > 115) text = text.substring(0, 115) + ""..."";


       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;



        if(title.length > 40) title = title.substring(0, 40) + ""..."";



                            html += ""<td valign='top' width='1%'>"";
       if(addimage) html += ""<a target='_blank' href='""+esc(link)+""'><img src='"" + esc(thumburl) + ""' width='24' height='24' border='0'></a>"";
                            html += ""</td>"";
                            html += ""<td valign='top'>"";
html += ""<b><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></b>"";
html += ""<br><font color='gray'>""+esc(text)+""</font>"";
html += ""</td>"";
html += ""</tr>"";
                        ");
        }
        else
        if (llayout == "5")
        {                   
output.Append(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }

var description = feeds.item[i].description;
       description = htmlDecode(description);
       description = description.replace(/(<([^>]+)>)/ig,"""");
       description = description.replace(/[\S\s]{45}[\S\s]*/, '$&...');
       var text = description;

       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;
html += ""<td><img src='" + GARTATRO.General.PathPrefix() + @"images/show.gif' width='7' height='7' vspace='2' /></td>"";
html += ""<td><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></td>"";
html += ""</tr>"";
                        ");
        }
        output.Append("}\r\n");

        output.Append(@"                html += ""</table>"";
                   $(""#RSSfeed" + TabControlID + @""").html(html);
              }
          }
      });
      }

        
  </script>  ");

        return output.ToString();
    }
}
