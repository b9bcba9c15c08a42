/*
 * Renders the HTML edit form for one user record into the given writer, choosing the record by the
 * id value in the request. It first loads the user row, with a derived agent-state flag, and any
 * matching directory row. It then writes the editable helpdesk fields, most of them paired with a
 * lock checkbox. Active agents also get a grid of team and team-leader checkboxes, and users with
 * a directory row get a second panel showing the directory's values. Whether a directory row was
 * found decides three things: the required markers on name and e-mail, the form of the picture
 * URLs, and whether that second panel appears. The form ends with three hidden inputs for team,
 * leader and picture-removal values, which are posted with it.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Data;
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes markup only to __w and never reads parameterContainer. It reads Request, Server,
        /// Application and the signed-in user, so it must run inside a live request. Every user
        /// field comes from Rows[0] of the first query, and every directory field from Rows[0] of
        /// the second, which is read only inside checks on its row count.
        /// </summary>
        private void __Renderfrmeditclientdata(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The leading whitespace and line break keep the form's markup indented inside the
            // surrounding page.
            __w.Write(" \r\n        ");
            
            #line 162 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
   
            // Loads the edited user's row and derives isagent: 1 when the joined agent row has
            // active = 1, -1 when active is null, and 0 for any other active value. A user with no
            // agent row also gets -1, because the outer join then fills the agent columns with
            // nulls. Later code compares the flag as text, so '1', '0' and '-1' are the only
            // values that matter. The whole method reads Rows[0], so the request id must match a
            // user row; with no match, the next statement throws IndexOutOfRangeException.
            DataTable dt_agentinfo = GARTATRO.DB.ExecuteDataset("SELECT htblusers.*, CASE WHEN htblagents.active = 1 THEN 1 WHEN htblagents.active IS NULL THEN -1 ELSE 0 END AS isagent FROM htblusers LEFT OUTER JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblusers.userid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            // Fetches the directory copy of the user, matching both username and userdomain from
            // the row above as parameters. Zero rows is an expected case, not an error. It means
            // the user has no directory record, which makes display name and e-mail required,
            // switches the picture URLs to their fallback form and hides the directory panel. When
            // rows do come back, only the first is read.
            DataTable dt_adinfo = GARTATRO.DB.ExecuteDataset("SELECT * FROM tblADusers WHERE Username=@p1 AND Userdomain=@p2", GARTATRO.DB.NewDBParameter("@p1", dt_agentinfo.Rows[0]["username"]),GARTATRO.DB.NewDBParameter("@p2", dt_agentinfo.Rows[0]["userdomain"]));
            
            // The temp picture name depends on the signed-in user's id, not on the id being
            // edited. For example, user 7 editing user 12 resolves to
            // ~/helpdesk/pictures/7(temp).jpg. Server.MapPath turns that virtual path into a
            // physical file path.
            string imagepath = Server.MapPath("~/helpdesk/pictures/" + GARTATRO.User.Current().UserID + "(temp).jpg");
            // Each render of this form removes any temp picture left on disk for the signed-in
            // user, so an edit starts with no temp file in place.
            if(System.IO.File.Exists(imagepath)){
                System.IO.File.Delete(imagepath);
            }
            
            
            #line default
            #line hidden
            // The heading row starts here. Its icon, label and optional suffix all depend on the
            // isagent flag read below.
            __w.Write("\r\n        <div style=\"float: left;\">\r\n            <div style=\"font-weight: bold; width: 250px; height: 30px;\">\r\n                <img alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
            
            #line 170 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                      // Every image and thumbnail URL in the form starts
                                                                      // with PathPrefix(), and a separate write then adds
                                                                      // the relative part, such as images/ here.
                                                                      __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 170 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                     // Picks the icon file from the flag: '1' gives
                                                                                                     // agent, '-1' gives user, and anything else, which
                                                                                                     // here can only be '0', gives agent_disabled. For
                                                                                                     // example, a user with no agent row has flag -1 and
                                                                                                     // gets images/user.png.
                                                                                                     __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["isagent"].ToString() == "1"?"agent":dt_agentinfo.Rows[0]["isagent"].ToString() == "-1"?"user":"agent_disabled"));
            
            #line default
            #line hidden
            __w.Write(".png\"/>&nbsp;Helpdesk info ");
            
            #line 170 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                            // Adds a suffix after 'Helpdesk info': '(agent)' for
                                                                                                                                                            // flag '1' and a red '(inactive agent)' for '0'.
                                                                                                                                                            // Flag '-1' gets no suffix, so a plain user's
                                                                                                                                                            // heading ends after the label.
                                                                                                                                                            if(dt_agentinfo.Rows[0]["isagent"].ToString() == "1"){
            
            #line default
            #line hidden
            __w.Write("(agent)");
            
            #line 170 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                      
                                         }else if(dt_agentinfo.Rows[0]["isagent"].ToString() == "0"){
                                    
            #line default
            #line hidden
            __w.Write("<span style=\"color: #ff0000;\">(inactive agent)</span>");
            
            #line 170 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                        }
            
            #line default
            #line hidden
            // Closes the heading and opens the table of editable fields. Each row holds a label,
            // the input and, for most fields, a lock checkbox cell.
            __w.Write("</div>\r\n            <table style=\"float: left;\">\r\n                <tr>\r\n                    <td valign=\"top\">Displayname:&nbsp;</td>\r\n                    <td><input type=\"text\" value=\"");
            
            #line 174 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                   // Each stored value is HTML-encoded, so quotes or
                                                   // angle brackets in the data cannot close the value
                                                   // attribute early. A DBNull column prints as an
                                                   // empty string.
                                                   __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["name"]));
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 174 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                            // The display name gets the required class only when
                                                                                                                                                            // no directory row was found. Users with a directory
                                                                                                                                                            // record may leave it blank.
                                                                                                                                                            if(dt_adinfo.Rows.Count == 0){ 
            
            #line default
            #line hidden
            __w.Write("class=\"required\"");
            
            #line 174 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                          } 
            
            #line default
            #line hidden
            // Lock checkboxes take the field name plus 'lock', as in namelock and emaillock. A
            // checked box is posted under that name with the form.
            __w.Write(" id=\"displayname\" name=\"displayname\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"namelock\" id=\"namelock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 177 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                          // The cast to bool throws when the column holds
                                                                                          // DBNull, and the row lookup throws when the column
                                                                                          // does not exist. Either exception ends in the empty
                                                                                          // catch, which leaves the box unchecked. Only a
                                                                                          // stored true writes the checked attribute. All the
                                                                                          // lock boxes below follow this same pattern.
                                                                                          try{ if((bool)dt_agentinfo.Rows[0]["nameLock"]){
            
            #line default
            #line hidden
            // The spaces around the attribute keep it apart from the type and style attributes
            // already written and from the closing slash written next.
            __w.Write(" checked=\"checked\" ");
            
            #line 177 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 179 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">E-mail:</td>\r\n                    <td><input type=\"text\" value=\"");
            
            #line 184 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       // The stored e-mail is encoded the same way as the name.
                                       // The class attribute that follows is built in two parts.
                                       __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["email"]));
            
            #line default
            #line hidden
            __w.Write("\" class=\"");
            
            #line 184 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                // The class attribute always ends in 'email', and
                                                                                                                                // 'required ' is put in front of it only without a
                                                                                                                                // directory row. The result is either 'required
                                                                                                                                // email' or just 'email'.
                                                                                                                                if(dt_adinfo.Rows.Count == 0){
            
            #line default
            #line hidden
            __w.Write("required ");
            
            #line 184 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                }
            
            #line default
            #line hidden
            __w.Write("email\" id=\"email\" name=\"email\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"emaillock\" id=\"emaillock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 187 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                           // The e-mail lock follows the same cast-and-catch
                                                                                           // rule as the name lock, so a null emailLock column
                                                                                           // shows as unlocked.
                                                                                           try{ if((bool)dt_agentinfo.Rows[0]["emailLock"]){
            
            #line default
            #line hidden
            __w.Write(" checked=\"checked\" ");
            
            #line 187 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 189 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            // Domain and username share one disabled box. Browsers do not submit disabled inputs,
            // and this one has no name, so it is for display only.
            __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Domain:</td>\r\n                    <td><input type=\"text\" disabled=\"disabled\" value=\"");
            
            #line 194 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["userdomain"]));
            
            #line default
            #line hidden
            __w.Write("\\");
            
            #line 194 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                   __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["username"]));
            
            #line default
            #line hidden
            __w.Write("\" /></td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Picture:</td>\r\n                    <td>\r\n                        <div style=\"width: 255px; float: left;\">\r\n                            ");
            
            #line 199 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                             // With a directory row, the picture URLs always use the stored
                             // username. The else branch below falls back to the display name when
                             // the username is empty.
                             if(dt_adinfo.Rows.Count > 0){ 
            
            #line default
            #line hidden
            // The image carries two thumbnail URLs for the same user. The data-oldsrc attribute
            // includes adforce=1, while the src written later leaves that parameter out.
            __w.Write("\r\n                                <img id=\"picture\" style=\"float: left;\" width=\"100\" height=\"100\" data-oldsrc=\"");
            
            #line 200 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                          __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            // URL-encoding keeps spaces, ampersands and plus signs in a username from splitting
            // the query string. For example, the username 'a b' is sent as user=a+b.
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["username"].ToString()));
            // Inside an HTML attribute, &amp; is the escaped form of &, so the browser still sees
            // & as the separator between URL parameters.
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            if(Application["UserThumbnailVersions"] != null && ((Dictionary<string,int>)Application["UserThumbnailVersions"]).ContainsKey(dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"])){
                Response.Write("&imageversion=" + ((Dictionary<string,int>)Application["UserThumbnailVersions"])[dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"]]);
            }
            // The visible src starts here. It repeats the user, domain and size parameters without
            // adforce.
            __w.Write("\" class=\"avatar\" alt=\"\" src=\"");
            
            #line 200 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                                                                                                               __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            // Same user and domain encoding as the data-oldsrc URL above, so both URLs name the
            // same account.
            __w.Write("Thumbnail.aspx?user=");
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            if(Application["UserThumbnailVersions"] != null && ((Dictionary<string,int>)Application["UserThumbnailVersions"]).ContainsKey(dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"])){
                Response.Write("&imageversion=" + ((Dictionary<string,int>)Application["UserThumbnailVersions"])[dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"]]);
            }
            // Ends the directory-row picture. The else branch below handles users without a
            // directory record.
            __w.Write("\"/>\r\n                            ");
            
            #line 201 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                }else{
            
            #line default
            #line hidden
            // Without a directory row, data-oldsrc keeps adforce=1 but builds the user value
            // differently, as shown next.
            __w.Write("\r\n                                <img id=\"picture\" style=\"float: left;\" width=\"100\" height=\"100\" data-oldsrc=\"");
            
            #line 202 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                          __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            // An empty username makes the display name stand in as the user value. For example,
            // username '' with name 'Sam Lee' yields user=Sam+Lee. Whenever the username is
            // non-empty, it is used instead.
            __w.Write(HttpUtility.UrlEncode(string.IsNullOrEmpty(dt_agentinfo.Rows[0]["username"].ToString())?dt_agentinfo.Rows[0]["name"].ToString():dt_agentinfo.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            if(Application["UserThumbnailVersions"] != null && ((Dictionary<string,int>)Application["UserThumbnailVersions"]).ContainsKey(dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"])){
                Response.Write("&imageversion=" + ((Dictionary<string,int>)Application["UserThumbnailVersions"])[dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"]]);
            }
            // The visible src for users without a directory record begins here.
            __w.Write("\" class=\"avatar\" alt=\"\" src=\"");
            
            #line 202 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                                                                                                                                                                                                     __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("Thumbnail.aspx?user=");
            // The user value uses the same fallback as data-oldsrc, so both URLs agree on who is
            // shown.
            __w.Write(HttpUtility.UrlEncode(string.IsNullOrEmpty(dt_agentinfo.Rows[0]["username"].ToString())?dt_agentinfo.Rows[0]["name"].ToString():dt_agentinfo.Rows[0]["username"].ToString()));
            __w.Write("&domain=");
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["userdomain"].ToString()));
            // Unlike data-oldsrc, this src also passes the display name and the user id. The
            // thumbnail request therefore has name and id to work with when there is no directory
            // picture.
            __w.Write("&name=");
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["name"].ToString()));
            __w.Write("&size=100&uid=");
            __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["userid"]));
            if(Application["UserThumbnailVersions"] != null && ((Dictionary<string,int>)Application["UserThumbnailVersions"]).ContainsKey(dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"])){
                Response.Write("&imageversion=" + ((Dictionary<string,int>)Application["UserThumbnailVersions"])[dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"]]);
            }
            // Ends the picture branch. From here on the markup is the same whether or not a
            // directory row exists.
            __w.Write("\"/>\r\n                            ");
            
            #line 203 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                }
            
            #line default
            #line hidden
            // The loading image is written hidden by its inline display: none and starts
            // invisible.
            __w.Write("\r\n                            <img id=\"loadingpic\" width=\"50\" align=\"absmiddle\" src=\"");
            
            #line 204 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            // The file input is hidden, sits inside the 'Select a new image' button and accepts
            // only image/jpeg. It posts under the name fileupload.
            __w.Write("images/ajax-loader.gif\" style=\"display: none;\" />\r\n                            <div class=\"btn\" style=\"float: left;\">\r\n                                <input type=\"file\" id=\"fileupload\" name=\"fileupload\" style=\"display: none;\" accept=\"image/jpeg\"/>\r\n                                <img src=\"");
            __w.Write("images/photo_add.png\" />&nbsp;Select a new image\r\n                            </div>\r\n                            <a href=\"#\" class=\"btn\" id=\"picturedel\" style=\"float: left;\">\r\n                                <img src=\"");
            // The uploadid hidden field is written with an empty value, and this method never sets
            // it to anything else.
            __w.Write("images/photo_delete.png\" />&nbsp;Remove picture\r\n                            </a>\r\n                            <input type=\"hidden\" id=\"uploadid\" name=\"uploadid\" value=\"");
            __w.Write("\"/>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Description:</td>\r\n                    <td><textarea rows=\"3\" cols=\"40\" id=\"description\" name=\"description\">");
            
            #line 217 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                          // Textarea content is HTML-encoded too, so a stored
                                                                                                                          // '</textarea>' cannot end the element early and
                                                                                                                          // spill the rest of the value into the page.
                                                                                                                          __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["description"]));
            
            #line default
            #line hidden
            __w.Write("</textarea></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"descriptionlock\" id=\"descriptionlock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 220 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                          // The description lock uses the same cast-and-catch
                                                                                                          // rule, so a null descriptionLock shows as
                                                                                                          // unchecked.
                                                                                                          try{ if((bool)dt_agentinfo.Rows[0]["descriptionLock"]){
            
            #line default
            #line hidden
            __w.Write(" checked=\"checked\" ");
            
            #line 220 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 222 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 222 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                             // The address row uses a three-row textarea like the
                                                                             // description, because the stored address can span
                                                                             // lines.
                                                                             __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" /> \r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Address:</td>\r\n                    <td><textarea rows=\"3\" cols=\"40\" id=\"address\" name=\"address\">");
            
            #line 226 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                              // The encoded address fills the textarea body rather
                                                                                                              // than a value attribute, so line breaks in the
                                                                                                              // stored text are kept.
                                                                                                              __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["address"]));
            
            #line default
            #line hidden
            __w.Write("</textarea></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"addresslock\" id=\"addresslock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 229 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                    // The address lock follows the same rule as the
                                                                                                    // other locks, reading the addressLock column.
                                                                                                    try{ if((bool)dt_agentinfo.Rows[0]["addressLock"]){
            
            #line default
            #line hidden
            __w.Write(" checked=\"checked\" ");
            
            #line 229 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 231 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 231 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                             __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Telephone:</td>\r\n                    <td><input type=\"text\" value=\"");
            
            #line 236 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       // Telephone, mobile, fax and company follow the single-line
                                       // pattern: an encoded value attribute, then a lock box
                                       // named after the field.
                                       __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["telephone"]));
            
            #line default
            #line hidden
            __w.Write("\" id=\"telephone\" name=\"telephone\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"telephonelock\" id=\"telephonelock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 239 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                    // A telephoneLock column that is missing or null
                                                                                                    // leaves the box unchecked rather than failing the
                                                                                                    // render.
                                                                                                    try{ if((bool)dt_agentinfo.Rows[0]["telephoneLock"]){
            
            #line default
            #line hidden
            __w.Write(" checked=\"checked\" ");
            
            #line 239 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 241 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 241 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                             __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Mobile:</td>\r\n                    <td><input type=\"text\" value=\"");
            
            #line 246 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["mobile"]));
            
            #line default
            #line hidden
            __w.Write("\" id=\"mobile\" name=\"mobile\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"mobilelock\" id=\"mobilelock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 249 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                 // The mobile lock reads mobileLock under the same
                                                                                                 // rule.
                                                                                                 try{ if((bool)dt_agentinfo.Rows[0]["mobileLock"]){
            
            #line default
            #line hidden
            __w.Write(" checked=\"checked\" ");
            
            #line 249 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 251 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 251 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                             __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Fax:</td>\r\n                    <td><input type=\"text\" value=\"");
            
            #line 256 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["fax"]));
            
            #line default
            #line hidden
            __w.Write("\" id=\"fax\" name=\"fax\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"faxlock\" id=\"faxlock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 259 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                              // The fax lock reads faxLock under the same rule.
                                                                                              try{ if((bool)dt_agentinfo.Rows[0]["faxLock"]){
            
            #line default
            #line hidden
            __w.Write(" checked=\"checked\" ");
            
            #line 259 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 261 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 261 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                             __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Company:</td>\r\n                    <td><input type=\"text\" value=\"");
            
            #line 266 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["company"]));
            
            #line default
            #line hidden
            __w.Write("\" id=\"company\" name=\"company\"/></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"companylock\" id=\"companylock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 269 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                   // The company lock reads companyLock under the same
                                                                                                   // rule.
                                                                                                   try{ if((bool)dt_agentinfo.Rows[0]["companyLock"]){
            
            #line default
            #line hidden
            __w.Write(" checked=\"checked\" ");
            
            #line 269 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 271 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 271 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                             __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>        \r\n                    <td valign=\"top\">Department:</td>\r\n                    <td><textarea rows=\"2\" cols=\"40\" id=\"department\" name=\"department\">");
            
            #line 275 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                // Department uses a two-row textarea, with its
                                                                                                                // content encoded like the other textareas.
                                                                                                                __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["department"]));
            
            #line default
            #line hidden
            __w.Write("</textarea></td>\r\n                    <td valign=\"top\">\r\n                        <div style=\"width: 50px;\">\r\n                            <input name=\"departmentlock\" id=\"departmentlock\" type=\"checkbox\" style=\"float: left;\" ");
            
            #line 278 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                       // The department lock reads departmentLock under the
                                                                                                       // same rule.
                                                                                                       try{ if((bool)dt_agentinfo.Rows[0]["departmentLock"]){
            
            #line default
            #line hidden
            __w.Write(" checked=\"checked\" ");
            
            #line 278 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                               
                               }   }catch(Exception){}
            
            #line default
            #line hidden
            __w.Write("  />\r\n                            <img src=\"");
            
            #line 280 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 280 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                             __w.Write("images/lock_24x24.png\" width=\"16\" height=\"16\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Additional info:</td>\r\n                    <td><textarea rows=\"2\" cols=\"40\" id=\"info\" name=\"info\">");
            
            #line 284 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                            // Additional info has no lock checkbox, unlike the
                                                                                                            // fields above it, so the form never posts an
                                                                                                            // infolock value.
                                                                                                            __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["info"]));
            
            #line default
            #line hidden
            __w.Write("</textarea></td>\r\n                </tr>\r\n                ");
            
            #line 286 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                 // The team grid is written only for active agents, whose flag is '1'. Inactive
                 // agents and plain users get no team rows, so their teams and leaders hidden
                 // inputs stay at the values written at the end of the form.
                 if(dt_agentinfo.Rows[0]["isagent"].ToString() == "1"){ 
            
            #line default
            #line hidden
            __w.Write("\r\n                    <tr>\r\n                        <td style=\"vertical-align: text-top;\">Teams:</td>\r\n                        <td style=\"max-width: 350px;\">\r\n                            ");
            
            #line 290 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                             
                                // Looks up the agent id for the same request id, and uses 0 when
                                // the id is absent, which matches no agent. Inside this branch the
                                // user is an active agent, so the query has an agent row to
                                // return. The scalar result is turned into text and parsed as an
                                // int.
                                int agentid = (Request["id"] != null?int.Parse(GARTATRO.DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"])).ToString()):0);
                                // Returns one row per team, because every team is kept by the
                                // outer join. agentid is filled only for teams this agent belongs
                                // to, and webroleid is the highest role the agent holds in that
                                // team. For example, if the agent has roles 1 and 2 in team T,
                                // then T shows webroleid 2. In a team the agent is not in, both
                                // agentid and webroleid are null.
                                DataTable dt_agentteams = GARTATRO.DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color, AT.agentid, MAX(AT.webroleid) AS webroleid
                                                                    FROM htblteams LEFT OUTER JOIN (SELECT htblagentteam.agentid, htblagentteam.teamid, htblagentteam.webroleid
                                                                    FROM htblagentteam INNER JOIN htblagents ON htblagentteam.agentid = htblagents.agentid
                                                                    WHERE (htblagentteam.agentid = @p1)) AS AT ON htblteams.teamid = AT.teamid
                                                                    GROUP BY htblteams.teamid, htblteams.teamname, htblteams.color, AT.agentid", GARTATRO.DB.NewDBParameter("@p1", agentid));
                                // The flag starts false and turns true as soon as any team is not
                                // a leader membership. It decides both bulk buttons written after
                                // the loop.
                                bool deselect = false;
                            
            #line default
            #line hidden
            __w.Write("\r\n                            <table style=\"float: left; min-width: 300px;\" id=\"agentteamstbl\">\r\n                                ");
            
            #line 298 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                 // Each team produces one table row with a membership checkbox, a
                                 // colour swatch, the team name and a leader checkbox.
                                 foreach(DataRow dr in dt_agentteams.Rows){ 
                                    // Any team that is not led by this agent sets the flag: either
                                    // the agent is not a member, or the role is not '2'. For
                                    // example, teams A (webroleid 2) and B (webroleid 1) set it
                                    // because of B. If every team has webroleid 2, or there are no
                                    // teams at all, the flag stays false.
                                    if(dr["webroleid"].ToString() != "2" || dr["agentid"].ToString() == ""){
                                        deselect = true;
                                    }
                                
            #line default
            #line hidden
            __w.Write("\r\n                                    <tr>\r\n                                        <td>\r\n                                            <label><input type=\"checkbox\" value=\"");
            
            #line 303 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                        // The team id is the value of both checkboxes in the
                                                                                        // row, so the two are tied to the same team.
                                                                                        __w.Write(HttpUtility.HtmlEncode(dr["teamid"]));
            
            #line default
            #line hidden
            __w.Write("\" class=\"team\" style=\"margin-top: 1px;\" ");
            
            #line 303 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                               // The membership box is checked when the join found
                                                                                                                                               // this agent in the team. For non-members agentid is
                                                                                                                                               // DBNull, which turns into an empty string.
                                                                                                                                               if(dr["agentid"].ToString() != ""){ 
            
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 303 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                              }
            
            #line default
            #line hidden
            // The swatch's inline style uses the team colour for both background and text. Its
            // '..' placeholder text therefore blends into the square.
            __w.Write(" /><span style=\"float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: ");
            
            #line 303 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                                                                                                                                                                                   __w.Write(HttpUtility.HtmlEncode(dr["color"]));
            
            #line default
            #line hidden
            __w.Write("; color:  ");
            
            #line 303 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                                                                                                                                                                          __w.Write(HttpUtility.HtmlEncode(dr["color"]));
            
            #line default
            #line hidden
            __w.Write("; margin-top: 1px;\">..</span>&nbsp;");
            
            #line 303 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                        // The team name follows the swatch inside the same
                                                                                                                                                                                                                                                                                                                                                                                                                        // label, so clicking the name toggles the membership
                                                                                                                                                                                                                                                                                                                                                                                                                        // box.
                                                                                                                                                                                                                                                                                                                                                                                                                        __w.Write(HttpUtility.HtmlEncode(dr["teamname"]));
            
            #line default
            #line hidden
            __w.Write("</label>\r\n                                        </td>\r\n                                        <td>\r\n                                            <label style=\"margin-left: 7px; ");
            
            #line 306 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                      // The leader label is greyed out for teams the agent
                                                                      // is not a member of.
                                                                      if(dr["agentid"].ToString() == ""){ 
            
            #line default
            #line hidden
            __w.Write("color: #aaa;");
            
            #line 306 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                         }
            
            #line default
            #line hidden
            __w.Write("\"><input type=\"checkbox\" class=\"leader\" value=\"");
            
            #line 306 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                          __w.Write(HttpUtility.HtmlEncode(dr["teamid"]));
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 306 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                     // The leader box is checked only when the highest
                                                                                                                                                                     // role in the team is '2'. Because of MAX, a single
                                                                                                                                                                     // leader row among several memberships is enough.
                                                                                                                                                                     if(dr["webroleid"].ToString() == "2"){ 
            
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 306 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                                                     }
            
            #line default
            #line hidden
            __w.Write(" ");
            
            #line 306 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                                                                                                    __w.Write(HttpUtility.HtmlEncode(dr["agentid"].ToString() != ""?"":"disabled=\"disabled\""));
            
            #line default
            #line hidden
            // The label text 'Is a teamleader' sits inside the label, so clicking it toggles the
            // leader box.
            __w.Write(" style=\"margin-top: 1px;\"/>Is a teamleader</label>\r\n                                        </td>\r\n                                    </tr>\r\n                                ");
            
            #line 308 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                 } 
            
            #line default
            #line hidden
            __w.Write("\r\n                            </table>\r\n                            <div><a style=\"float: left; color: #0084B4;\" class=\"btn\" href=\"#\" id=\"selectallteams\" data-all=\"");
            
            #line 310 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                    // data-all is '1' only when every team is led by
                                                                                                    // this agent, and '0' otherwise.
                                                                                                    __w.Write(!deselect?"1":"0");
            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 310 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                        // The label follows the same flag: '1' shows a red
                                                                                                                        // cross with 'Deselect all teams', and '0' shows a
                                                                                                                        // tick with 'Select all teams'. These image URLs are
                                                                                                                        // built from ResolveUrl("~/") rather than
                                                                                                                        // PathPrefix().
                                                                                                                        __w.Write(!deselect?"<img src='" + ResolveUrl("~/") + "images/red_cross.png' width='16' height='16'/>&nbsp; Deselect all teams":"<img src='" + ResolveUrl("~/") + "images/tick.png' />&nbsp; Select all teams");
            
            #line default
            #line hidden
            __w.Write("</a></div>\r\n                            <div style=\"margin-left:5px;\"><a style=\"float: right;\" class=\"btn\" href=\"#\" id=\"selectallleader\" data-all=\"");
            
            #line 311 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                       // The leaders button reads the same flag as the
                                                                                                       // teams button, so both buttons always show the same
                                                                                                       // state.
                                                                                                       __w.Write(!deselect?"1":"0");
            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 311 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                   // The 'Deselect all leaders' or 'Select all leaders'
                                                                                                                   // label is chosen by the same rule as the teams
                                                                                                                   // label.
                                                                                                                   __w.Write(!deselect?"<img src='" + ResolveUrl("~/") + "images/red_cross.png' width='16' height='16'/>&nbsp; Deselect all leaders":"<img src='" + ResolveUrl("~/") + "images/tick.png' />&nbsp; Select all leaders");
            
            #line default
            #line hidden
            __w.Write("</a></div>\r\n                        </td>\r\n                    </tr>\r\n                ");
            
            #line 313 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                 } 
            
            #line default
            #line hidden
            __w.Write("\r\n            </table>\r\n        </div>\r\n        ");
            
            #line 315 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
         // The directory panel is written only when the directory lookup returned a row, so every
         // dt_adinfo.Rows[0] read below is covered by this check.
         if(dt_adinfo.Rows.Count > 0){ 
            
            #line default
            #line hidden
            __w.Write("\r\n            <div style=\"font-weight: bold; width: 250px; height: 30px;\">\r\n                <img alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"");
            
            #line 317 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                      __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            __w.Write("images/active_directory.png\"/>&nbsp;Active directory info</div>\r\n            <table style=\"float: left;\">\r\n                <tr>\r\n                    <td>Displayname:&nbsp;</td>\r\n                    <td><input type=\"text\" value=\"");
            
            #line 320 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       // Inputs in this panel have no name attribute, so nothing
                                       // typed into them is posted. They show the directory's
                                       // values next to the editable helpdesk values.
                                       __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Displayname"]));
            
            #line default
            #line hidden
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">E-mail:</td>\r\n                        <td><input type=\"text\" value=\"");
            
            #line 323 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["email"]));
            
            #line default
            #line hidden
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Username:</td>\r\n                        <td><input type=\"text\" disabled=\"disabled\" value=\"");
            
            #line 326 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["userdomain"]));
            
            #line default
            #line hidden
            __w.Write("\\");
            
            #line 326 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                                                                   __w.Write(HttpUtility.HtmlEncode(dt_agentinfo.Rows[0]["username"]));
            
            #line default
            #line hidden
            __w.Write("\" /></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Picture:</td>\r\n                        <td>\r\n                            ");
            
            #line 330 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                         // A non-empty picture column shows the thumbnail requested with
                         // adforce=1. An empty or null column, which prints as an empty string,
                         // shows 'None' in a 105px-high block, so the rows below stay roughly
                         // aligned.
                         if(dt_adinfo.Rows[0]["picture"].ToString() != ""){ 
            
            #line default
            #line hidden
            __w.Write("\r\n                                <img width=\"100\" height=\"100\" class=\"avatar\" alt=\"\" src=\"");
            
            #line 331 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                  __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            // The query string is built the same way as the editable picture's data-oldsrc, with
            // encoded user and domain and size 100.
            __w.Write("Thumbnail.aspx?adforce=1&amp;user=");
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt_agentinfo.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            if(Application["UserThumbnailVersions"] != null && ((Dictionary<string,int>)Application["UserThumbnailVersions"]).ContainsKey(dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"])){
                Response.Write("&imageversion=" + ((Dictionary<string,int>)Application["UserThumbnailVersions"])[dt_agentinfo.Rows[0]["userdomain"] + "\\" + dt_agentinfo.Rows[0]["username"]]);
            }
            __w.Write("\"/>\r\n                            ");
            
            #line 332 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                         }else{ 
            
            #line default
            #line hidden
            __w.Write("\r\n                                <div style=\"height: 105px;\">None</div>\r\n                            ");
            
            #line 334 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                         } 
            
            #line default
            #line hidden
            __w.Write("\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Description:</td>\r\n                        <td><textarea rows=\"3\" cols=\"40\">");
            
            #line 338 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                    // The directory description is shown in an unnamed
                                                    // textarea, so it is display only, like the other
                                                    // fields in this panel.
                                                    __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Description"]));
            
            #line default
            #line hidden
            __w.Write("</textarea></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Address:</td>\r\n                        <td><textarea rows=\"3\" cols=\"40\">");
            
            #line 342 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                // The address is put together from three directory
                                                // columns, with a space between each. For example,
                                                // Street 'Main 1', Zip '1000' and City 'X' show as
                                                // 'Main 1 1000 X'. The spaces are written even when
                                                // a part is empty.
                                                __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Street"]));
            
            #line default
            #line hidden
            __w.Write(" ");
            
            #line 342 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                          __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Zip"]));
            
            #line default
            #line hidden
            __w.Write(" ");
            
            #line 342 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                                                                                    __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["City"]));
            
            #line default
            #line hidden
            __w.Write("</textarea></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>Telephone:</td>\r\n                        <td><input type=\"text\" value=\"");
            
            #line 345 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       // Telephone, mobile, fax and company come straight from the
                                       // directory row, each HTML-encoded into an unnamed input.
                                       __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Telephone"]));
            
            #line default
            #line hidden
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>Mobile:</td>\r\n                        <td><input type=\"text\" value=\"");
            
            #line 348 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Mobile"]));
            
            #line default
            #line hidden
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>Fax:</td>\r\n                        <td><input type=\"text\" value=\"");
            
            #line 351 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Fax"]));
            
            #line default
            #line hidden
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td>Company:</td>\r\n                        <td><input type=\"text\" value=\"");
            
            #line 354 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                       __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Company"]));
            
            #line default
            #line hidden
            __w.Write("\"/></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td valign=\"top\">Department:</td>\r\n                        <td><textarea rows=\"2\" cols=\"40\">");
            
            #line 357 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
                                                 // The department textarea closes the directory
                                                 // table. The panel's closing div follows right after
                                                 // it.
                                                 __w.Write(HttpUtility.HtmlEncode(dt_adinfo.Rows[0]["Department"]));
            
            #line default
            #line hidden
            __w.Write("</textarea></td>\r\n                    </tr>\r\n                </table>\r\n            </div>\r\n        ");
            
            #line 360 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
         } 
            
            #line default
            #line hidden
            // Three hidden inputs close the form. teams and leaders start empty, and delimg starts
            // at '0'. This method sets no other values for them, so they post with these values
            // unless something on the page changes them.
            __w.Write("\r\n        <input type=\"hidden\" id=\"teams\" name=\"teams\"/>\r\n        <input type=\"hidden\" id=\"leaders\" name=\"leaders\"/>\r\n        <input type=\"hidden\" id=\"delimg\" name=\"delimg\" value=\"0\"/>\r\n    ");
            
            #line 364 "C:\vs\RalvorixDev\src\config\HelpdeskUsers\HelpdeskUsersActions.aspx"
   
        
            
            #line default
            #line hidden
        }
    }
}
