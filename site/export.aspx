<%@ Page Language="C#" AutoEventWireup="true" validateRequest="false" EnableSessionState="False" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false"  %>
<%@ Import Namespace="System.Data"%>

<script language="C#" runat="server">
    void Page_Load(Object Src, EventArgs E) 
    {
        if (this.Request["type"] == "trustedSite")
        {
            string fileByte = "vendor.example";
            string fileName = "TrustedSites.txt";
            if (string.IsNullOrEmpty(this.Request["host"]))
                fileByte = Request.Url.Host;
            else
                fileByte = this.Request["host"];
            
            Response.Buffer= true; 
            Response.Charset = "UTF-8";
            Response.ContentType = "text/csv";
            Response.ContentEncoding = System.Text.Encoding.UTF8;
            Response.AddHeader("Content-Disposition","attachment;filename=" + fileName );
            Response.ContentType = "text/csv";
            Response.Write(fileByte);
            Response.End();
        }
    }
</SCRIPT>

<HTML>
<HEAD>
</HEAD>
</HTML>
