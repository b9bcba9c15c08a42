/*
 * Serves a user or asset picture chosen from query string values. It first resolves a user id,
 * either from "uid" or by looking up "domain" and "user" in the users table. It then takes the
 * first matching source: a forced generated avatar, a helpdesk picture file named by user id, a
 * stored directory picture or per-user file, an asset picture file, or a generated avatar as the
 * last resort. All image writing is left to PictureRenderer; this code only picks the branch and
 * its arguments. Any exception is swallowed by the outer catch, and the response headers are added
 * afterwards whatever happened.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.IO;
using System.Globalization;

namespace GARTATRO.WS
{
    public static class Thumbnailaspx
    {
        public static void Load(Object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;

            try
            {
                // Starts empty; only the directory-picture branch fills it, so every other branch
                // passes an empty array to the renderer.
                byte[] imgbt = new byte[] { };

                // True only when "half" is exactly "1"; values such as "true" or "01" give false.
                bool half = (context.Request["half"] != null && context.Request["half"] == "1") ? true : false;

                //initialization of 2 placeholders for the filename we will search at
                string filename;
                string filename2;

                int userid = 0;

                //we check if the userid is given beforehand (and we can use thumbnail.aspx?uid=x)
                try
                {
                    // TryParse leaves userid at 0 when "uid" is missing or not a number, so 0
                    // means "unknown" and lets the lookup below run.
                    int.TryParse(context.Request["uid"], out userid);
                }
                catch { }

                // The query rejects empty names and ids of 0 or less, so a found row always gives
                // a positive id. If several rows match, the first one wins.
                if (userid == 0 && context.Request["domain"] != null && context.Request["user"] != null)
                {
                    string SQL = "SELECT userid FROM htblusers WHERE userdomain = @p1 AND username = @p2 AND userid > 0 AND userdomain IS NOT NULL AND username IS NOT NULL AND userdomain <> '' AND username <> ''";
                    var UserPar = new[]
                    {
                        DB.NewDBParameter("@p1", context.Request["domain"]),
                        DB.NewDBParameter("@p2", context.Request["user"])
                    };
                    DataTable dt = DB.ExecuteDataset(SQL, true, UserPar);
                    if (dt.Rows.Count > 0)
                    {
                        userid = int.Parse(dt.Rows[0]["userid"].ToString());
                    }
                }

                //in thumbail.aspx?user=A&size=x, we give the attribute forcemetro in our aspx call
                //so we don't go looking for a file
                if (context.Request["forcemetro"] != null && context.Request["forcemetro"] == "1")
                {
                    // Skips every file and database lookup. If "user" is absent, calling ToString
                    // on null throws and the outer catch ends the request with no picture.
                    // Convert.ToInt32 turns a missing "size" into 0 but throws on text that is not
                    // a number.
                    PictureRenderer.WriteMetroPicture(context.Request["user"].ToString(CultureInfo.InvariantCulture), "",
                        Convert.ToInt32(context.Request["size"]), half, userid,
                        context.Request["name"] == null ? "" : context.Request["name"].ToString());
                }
                else//standard case, we check if we have a custom picture as a file
                {
                    //picture file name generating thanks to the domain and user
                    //else it's userpictures.jpg
                    //else we ask our avatar class to generate us an avatar

                    //check if helpdesk user picture exists
                    if (File.Exists(context.Server.MapPath("~/helpdesk\\pictures\\") + userid + ".jpg"))
                    {
                        // Builds the same helpdesk path relative to the application and maps it to
                        // a physical file for the renderer, which also gets the fallback image and
                        // "<id>.jpg" as a name.
                        filename2 = @"helpdesk\pictures\" + userid + ".jpg";
                        filename2 = context.Server.MapPath(filename2);

                        string noavatar = (context.Server.MapPath("~/images")) + "\\nopicture.png";

                        PictureRenderer.WriteHdUserPicture(filename2, noavatar, Convert.ToInt32(context.Request["size"]), imgbt, userid + ".jpg", half);
                    }

                    //else if we have an adforce attribute and/or a domain/user or userdomain/username combination in query = thumbnail.aspx?user=x&domain=y
                    else if ((context.Request["adforce"] != null && context.Request["domain"] != null && context.Request["domain"] != "") ||
                        (context.Request["domain"] != null && context.Request["user"] != null) || (context.Request["userdomain"] != null && context.Request["username"] != null))
                    {
                        //setting username and userdomain to the right vars : url attribute is not the same depending on adforce or not
                        string userdomain = (context.Request["domain"] ?? context.Request["userdomain"]).ToString(CultureInfo.InvariantCulture);
                        // "domain" takes precedence over "userdomain" and "user" over "username".
                        // With only adforce and domain given, username stays null, ToString
                        // throws, and the outer catch ends the request.
                        string username = (context.Request["user"] ?? context.Request["username"]).ToString(CultureInfo.InvariantCulture);

                        try
                        {
                            filename = "";
                            // A per-user file name is built only when the domain is not blank and
                            // "user" (not "username") is not blank and contains none of the listed
                            // characters. Otherwise the shared base name "userpictures" is used.
                            if (!String.IsNullOrWhiteSpace(userdomain) && !String.IsNullOrWhiteSpace(context.Request["user"]) && context.Request["user"].IndexOfAny("?<>:|\"/*".ToCharArray()) == -1)
                            {

                                try
                                {
                                    filename = General.createStringFromFormat("userpictures", userdomain, context.Request["user"]);
                                    // The trailing separator keeps a sibling folder such as
                                    // "userpicturesX" from passing the prefix test below.
                                    string picturesdir = Path.GetFullPath(context.Server.MapPath(@"userpictures")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                    // If the mapped full path of the candidate file lies outside
                                    // the pictures folder (compared ignoring case), the shared
                                    // base name is used instead. An exception while mapping also
                                    // falls back to it.
                                    if (!Path.GetFullPath(context.Server.MapPath(filename + ".jpg")).StartsWith(picturesdir, StringComparison.OrdinalIgnoreCase))
                                    {
                                        filename = @"userpictures";
                                    }
                                }
                                catch
                                {
                                    filename = @"userpictures";
                                }
                            }
                            else
                            {
                                filename = @"userpictures";
                            }



                            // The temp value changes the suffix. With base "userpictures", "1"
                            // gives "userpictures(temp).jpg", "0" gives "userpictures.jpggg", and
                            // any other value gives "userpictures.jpg".
                            if (context.Request["temp"] == "1")
                            {
                                filename = filename + "(temp)";
                            }

                            filename = filename + ".jpg";

                            if (context.Request["temp"] == "0")
                            {
                                filename = filename + "gg";
                            }

                            filename = context.Server.MapPath(filename);

                            // Starts as an empty table so the row checks below are simply false
                            // when the query throws.
                            DataTable dt = new DataTable();

                            //make a database query if there is a Active Directory picture
                            try
                            {
                                string SQL = "SELECT Picture FROM tblADusers WHERE Username=@name AND Userdomain=@domain";
                                var Pars = new[]
                                {
                                    DB.NewDBParameter("@name", username),
                                    DB.NewDBParameter("@domain", userdomain)
                                };
                                dt = DB.ExecuteDataset(SQL, true, Pars);
                            }
                            catch { }

                            //create image and send it
                            if (dt.Rows.Count > 0 && dt.Rows[0][0].ToString() != "")
                            {
                                imgbt = (Byte[])(dt.Rows[0][0]);
                            }

                            string noavatar = (context.Server.MapPath("~/images")) + "\\nopicture.png";
                            if (dt.Rows.Count > 0 && dt.Rows[0][0].ToString() != "")
                            {
                                imgbt = (Byte[])(dt.Rows[0][0]);
                                // Passes the stored bytes. The last argument is true whenever
                                // "adforce" is present, whatever its value.
                                PictureRenderer.WriteUserPicture(filename, noavatar, Convert.ToInt32(context.Request["size"]), imgbt, username + userdomain, half, context.Request["adforce"] != null);
                            }
                            else if (File.Exists(filename) || (context.Request["adforce"] != null && context.Request["domain"] != null && context.Request["domain"] != ""))
                            {
                                PictureRenderer.WriteUserPicture(filename, noavatar, Convert.ToInt32(context.Request["size"]), imgbt, username + userdomain, half, context.Request["adforce"] != null);
                            }
                            else
                            {
                                string fullname = "";

                                // Without a "name" value, the display name is read from the users
                                // table by userid. It stays empty if no row matches, and FixDbNull
                                // covers a null column.
                                if (context.Request["name"] == null)
                                {
                                    string SQL = "SELECT name FROM htblusers WHERE userid = @p1";
                                    var Par = new[]
                                    {
                                        DB.NewDBParameter("@p1", userid),
                                    };
                                    dt = DB.ExecuteDataset(SQL, true, Par);
                                    if (dt.Rows.Count > 0)
                                    {
                                        fullname = Utils.FixDbNull<string>(dt.Rows[0][0]);
                                    }
                                }
                                else
                                {
                                    fullname = context.Request["name"];
                                }

                                // Falls back to a generated avatar built from the resolved user,
                                // domain, id and display name.
                                PictureRenderer.WriteMetroPicture(username, userdomain, Convert.ToInt32(context.Request["size"]), half, userid, fullname);
                            }
                        }
                        catch { }
                    }
                    //handle the case of pictures from the asset details viewer
                    else if (context.Request["assetid"] != null && context.Request["assetid"] != "")
                    {
                        // An asset id is used only if it contains no backslash and no forward
                        // slash. Otherwise nothing is written for the request.
                        if (context.Request["assetid"].Split('\\').Length == 1 && context.Request["assetid"].ToString().Split('/').Length == 1)
                        {
                            filename = General.createStringFromFormat("assetpictures", context.Request["assetid"]);
                            if (context.Request["temp"] == "1")
                            {
                                filename = filename + "(temp)";
                            }

                            filename = filename + ".jpg";

                            // Uses the same temp suffix rules as the user picture path, so "0"
                            // gives a ".jpggg" file name.
                            if (context.Request["temp"] == "0")
                            {
                                filename = filename + "gg";
                            }

                            filename = context.Server.MapPath(filename);

                            // Uses a different fallback image from the user branches.
                            string noavatar = (context.Server.MapPath("~/images")) + "\\noassetpicture.png";

                            PictureRenderer.WriteAssetPicture(filename, noavatar, Convert.ToInt32(context.Request["size"]), imgbt, context.Request["assetid"]);
                        }
                    }
                    else//we can't find a picture : we ask avatar to generate something
                    {
                        // The last resort matches the forcemetro branch. A missing "user" throws
                        // here too and ends the request in the outer catch.
                        PictureRenderer.WriteMetroPicture(context.Request["user"].ToString(CultureInfo.InvariantCulture), "",
                            Convert.ToInt32(context.Request["size"]), half, userid,
                            context.Request["name"] == null ? "" : context.Request["name"].ToString());
                    }
                }
            }
            catch { }

            // Runs after the try block, so the JPEG content type is set even when no picture was
            // written or an exception occurred.
            System.Web.HttpContext.Current.Response.AddHeader("Content-Type", "image/jpeg");
            // Sets the last-modified time to one day before the current local time on every
            // response.
            System.Web.HttpContext.Current.Response.Cache.SetLastModified(DateTime.Now.AddDays(-1));
        }
    }
}
