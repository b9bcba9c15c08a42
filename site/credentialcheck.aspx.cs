using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;

/// <summary>
/// Used in the admin section of the software to check what login is needed for an over the wire install.
/// </summary>
public partial class CredentialCheck : NoViewStatePage
{
    /// <summary>
    /// Checks the credential to see if they are valid
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();

        string username = Request["Username"];

        string passwd = Request["Password"];

        string type = Request["type"] ?? "default";

        string incommingIP = HttpContext.Current.Request.UserHostAddress;
        
        if (type == "firstrun")
        {
            string[] usernameSec = username.Split("\\".ToCharArray());
            string thisDom;
            JsReturnObject retVal;
            
            //checks if the account has a valid domain prefix
            if (usernameSec.Length > 1)
            {
                retVal = CheckNTUser.Check(usernameSec[1], passwd, usernameSec[0],Request["thisdom"]);
                thisDom = usernameSec[0] + "\\" + usernameSec[1];
            }
            else
            {
                string[] mailcheck = username.Split("@".ToCharArray());

                //if the account doesnt have a domain prefix, check if its a local account
                if(mailcheck.Length < 2){
                    string dom = ".";
                    retVal = CheckNTUser.Check(usernameSec[0], passwd, dom, Request["thisdom"]);
                    int i = int.Parse(retVal.Emsg);
                    thisDom = ".\\" + usernameSec[0];
                       if (i > 2)
                        {
                            IPGlobalProperties IPG = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
                            if (IPG.DomainName == "")
                                dom = System.Net.Dns.GetHostName();
                            else
                                dom = IPG.DomainName.Split('.')[0];
                            retVal = CheckNTUser.Check(usernameSec[0], passwd, dom,Request["thisdom"]);
                            int j = int.Parse(retVal.Emsg);
                            thisDom = dom + "\\" + usernameSec[0];
                        }
                }
                //if the username contains an @ user is a domain admin
                else
                {
                    //in this case we will return the most needed info which is the emsg,
                    //and add the thisDom to the AddedRows field
                    
                    
                    retVal = new JsReturnObject();
                    retVal.Emsg = "2";
                    retVal.AddedRows.Add(new []{ ""});
                    thisDom = usernameSec[0];
                }    
            }
            //thisDom contains the specific domain of that user
            retVal.AddedRows.Add(new []{ thisDom});
            
            Response.Write(JSONHelper.ToJSON(retVal));
        }
        else
        {
            string domain_username = "";
            CredentialStatus stt = UserValidator.ValidateCredentials(username, passwd, ref domain_username);
            Response.Write(JSONHelper.ToJSON(stt));
        }
    }
}
