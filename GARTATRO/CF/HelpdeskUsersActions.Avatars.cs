/*
 * Handles helpdesk user actions that each write their result straight to the current HTTP
 * response: streaming a cropped avatar preview as JPEG, promoting a user to agent, and deleting a
 * user. The avatar path reads the current user's temporary picture, scales it with
 * GetNewAvatarSize so its smaller side is 100 pixels, encodes it with the JPEG codec found by
 * GetEncoder, and crops it to 100x100. The promote and delete actions read their inputs from
 * request fields and answer with a JsReturnObject serialized to JSON. Their CustomException
 * messages go back to the caller without being logged, while any other exception is also written
 * to the error log.
 */
using System;   
using System.Text;   
using System.Web;
using System.Web.UI;   
using System.Web.Security;
using System.Data;  
using System.Data.SqlClient;   
using System.Data.SqlServerCe;   
using System.Drawing;   
using System.Drawing.Drawing2D; 
using System.Drawing.Imaging; 
using System.Drawing.Text; 
using GARTATRO.Controllers; 
using GARTATRO.WS.Exclude;
using GARTATRO.Exceptions;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        /// <summary>
        /// Writes a 100x100 JPEG to the response, built from the current user's "(temp).jpg"
        /// picture: first scaled, then cropped from the top-left corner. For a 400x300 source the
        /// scaled image is 133x100, and the crop keeps its leftmost 100 columns.
        /// </summary>
        private static void StreamTempAvatar()
        {
            var a = HttpContext.Current;
            a.Response.Clear();
            a.Response.ContentType = "image/jpeg";
            // Quality 100 is applied both to the intermediate encode and to the final output.
            ImageCodecInfo imageCodecInfo = GetEncoder("image/jpeg");
            System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
            EncoderParameters encoderParameters = new EncoderParameters(1);
            EncoderParameter encoderParameter = new EncoderParameter(encoder, 100L);
            encoderParameters.Param[0] = encoderParameter;

            Image oImage = null;
            Bitmap oPhotoBitmap = null;

            oImage = System.Drawing.Image.FromFile(a.Server.MapPath(General.PathPrefix() + "helpdesk/pictures/" + User.Current().UserID + "(temp).jpg"));
            Size _newAvatarSize = GetNewAvatarSize(oImage.Width, oImage.Height, 100); // Resize the smaller side to 100 pixels
            oPhotoBitmap = new Bitmap(_newAvatarSize.Width, _newAvatarSize.Height);
            var NewImage = Graphics.FromImage(oPhotoBitmap);
            // White background fills any area the drawn image does not cover.
            NewImage.Clear(Color.White);
            NewImage.SmoothingMode = SmoothingMode.HighQuality;
            NewImage.InterpolationMode = InterpolationMode.HighQualityBicubic;
            NewImage.PixelOffsetMode = PixelOffsetMode.HighQuality;
            NewImage.CompositingQuality = CompositingQuality.HighQuality;
            NewImage.DrawImage(oImage, 0, 0, oPhotoBitmap.Width, oPhotoBitmap.Height);
            // The source is disposed here, so the file is released before the later steps.
            oImage.Dispose();
            oImage = null;            

            // The scaled bitmap goes through a JPEG round-trip in memory; the crop below draws
            // from the re-decoded image, not from oPhotoBitmap.
            var oStream = new System.IO.MemoryStream();
            // save resized image to the stream
            oPhotoBitmap.Save(oStream, imageCodecInfo, encoderParameters);

            Image myResizedImage = System.Drawing.Image.FromStream(oStream);

            // The crop rectangle is anchored at (0,0), so only the top-left 100x100 of the scaled
            // image is kept and no centering is applied.
            Rectangle ImageCrop = new Rectangle(new Point(0, 0), new Size(100, 100));
            Bitmap bitmap = new Bitmap(ImageCrop.Width, ImageCrop.Height);

            var newGraphic = Graphics.FromImage(bitmap);
            newGraphic.SmoothingMode = SmoothingMode.HighQuality;
            newGraphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
            newGraphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
            newGraphic.CompositingQuality = CompositingQuality.HighQuality;
            // Drawing at the origin without a target size keeps the scaled dimensions; anything
            // beyond 100 pixels falls outside the bitmap and is dropped.
            newGraphic.DrawImage(myResizedImage, 0, 0);

            bitmap.Save(a.Response.OutputStream, imageCodecInfo, encoderParameters);
            NewImage.Dispose();
        }

        /// <summary>
        /// Returns the first installed encoder whose MIME type matches, ignoring case with
        /// invariant-culture lowercasing, or null when there is no match.
        /// </summary>
        private static ImageCodecInfo GetEncoder(string mimeType)
        {
            var codecs = ImageCodecInfo.GetImageEncoders();
            foreach (var codec in codecs)
            {
                if (codec.MimeType.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals(mimeType.ToLower(System.Globalization.CultureInfo.InvariantCulture)))
                    return codec;
            }
            return null;
        }
        /// <summary>
        /// Scales both sides by one factor so that the smaller side becomes maxPixels, keeping the
        /// aspect ratio; larger images are shrunk and smaller ones enlarged.
        /// </summary>
        private static Size GetNewAvatarSize(int width, int height, int maxPixels)
        {
            decimal multiplier = 0;
            // A square falls into the else branch, and both branches give the same result for it:
            // 250x250 with maxPixels 100 becomes 100x100.
            if (height < width)
            {
                multiplier = (decimal)maxPixels / (decimal)height;
                // Convert.ToInt32 on a decimal rounds to nearest, with ties to even; 400*(100/300)
                // is about 133.33 and becomes 133.
                return new Size(Convert.ToInt32((decimal)width * multiplier), Convert.ToInt32((decimal)height * multiplier));
            }
            else
            {
                multiplier = (decimal)maxPixels / (decimal)width;
                return new Size(Convert.ToInt32((decimal)width * multiplier), Convert.ToInt32((decimal)height * multiplier));
            }
        }

        /// <summary>
        /// Checks the team and leader lists, echoes them back joined with semicolons, and, when a
        /// promote request names a uid, updates that user's role and optionally their email.
        /// </summary>
        private static void PromoteToAgent()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext a = HttpContext.Current;
            JsReturnObject j = new JsReturnObject();
            try
            {  
                string teams = "";
                string leaders = "";
                
                // An empty "teams" value is rejected with a user-facing message in the else branch
                // below.
                if (a.Request["teams"] != "")
                {
                    string[] ts = a.Request["teams"].Split(',');
                    if (ts.Length == 0)
                    {
                        throw new CustomException("Agents need to belong to at least one team.","");
                    }
                    // Rebuilds the comma-separated list with ';' separators, so "3,7" becomes
                    // "3;7".
                    foreach(string t in ts)
                    {
                        if (teams != "")
                        {
                            teams += ";";
                        }
                        teams += t;
                    }
                }
                else
                {
                    throw new CustomException("Agents need to belong to at least one team.","");
                }

                if (a.Request["leaders"] != "")
                {
                    string[] ls = a.Request["leaders"].Split(',');
                    foreach (string t in ls)
                    {
                        if (leaders != "")
                        {
                            leaders += ";";
                        }
                        leaders += t;
                    }
                }

                // The joined teams and leaders go back to the client as a single added row, even
                // when no promote update follows.
                j.AddedRows.Add(new string[2] { teams, leaders });

                // The database updates run only when type is "promote" and uid is present; other
                // requests just get the echoed lists.
                if (a.Request["type"] != null && a.Request["type"]=="promote" && a.Request["uid"] != null)
                {
                    // A role value of "0" means no role was chosen, and it stops the request
                    // before any update.
                    if (a.Request["agentrole"] == "0")
                    {
                        throw new CustomException("Agents need to have a role assigned.","");
                    }
                    else
                    {
                        string sql_updateagentrole = "UPDATE htblusers SET RoleID = @p1 WHERE userid = @p2";
                        IDbDataParameter[] sp_updateagentrole ={
                                                           DB.NewDBParameter("@p1", a.Request["agentrole"]),
                                                           DB.NewDBParameter("@p2", a.Request["uid"])
                        };
                        DB.ExecuteNonQuery(sql_updateagentrole, sp_updateagentrole);
                    }
                    
                    // The email is written only when the field is non-empty, so leaving it blank
                    // keeps the stored address.
                    if (a.Request["email"] != null && a.Request["email"] != "")
                    {
                        string sql_updatedashboard = "UPDATE htblusers SET email = @p1 WHERE userid = @p2";
                        IDbDataParameter[] sp_updatedashboard ={
                                                           DB.NewDBParameter("@p1", a.Request["email"]),
                                                           DB.NewDBParameter("@p2", a.Request["uid"])
                        };

                        DB.ExecuteNonQuery(sql_updatedashboard, sp_updatedashboard);
                    }
                }
            }
            catch (Exception x)
            {
                // The exact type comparison means only CustomException itself skips file logging;
                // every exception's message still goes back to the client.
                if(x.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(x, "");
                }
                j.Error = true;
                j.Emsg = x.Message;
            }
            // The JSON is written in both the success and the error case, with Error and Emsg set
            // only on failure.
            page.Response.Clear();
            page.Response.Write(j.GetJson());
        }

    /// <summary>
    /// Deletes a user only when no tickets, notes, history or relations point to them, and, if they
    /// are an agent, only when no agent data refers to that agent either.
    /// </summary>
    private static void DeleteUser()
    {
        Page page = (Page)HttpContext.Current.Handler;
        HttpContext a = HttpContext.Current;
        JsReturnObject j = new JsReturnObject();
        try
        {
            // A missing or non-numeric userid throws here; it is logged and returned as an error.
            int userid = int.Parse(a.Request["userid"]);

            string sql_user = "select name from htblusers where userid = @userid";
            IDbDataParameter[] sp_user ={
                                            DB.NewDBParameter("@userid", userid) 
                                        };

            // The name is read before anything is deleted so that the audit entry can still
            // include it.
            string username = Utils.FixDbNull<string>(DB.ExecuteScalar(sql_user, sp_user));

            string sql_0 = "SELECT agentid FROM htblagents WHERE userid = @p1";

            IDbDataParameter[] sp_0 ={
                                            DB.NewDBParameter("@p1", userid)
                                        };

            // A row here means the user is also an agent; the first agentid is used for the checks
            // and, later, for deleting the agent.
            DataTable dt = DB.ExecuteDataset(sql_0, sp_0);
            if (dt.Rows.Count > 0)
            {
                int agentid = (int)dt.Rows[0][0];
                // UNION removes duplicates, so any returned row means the agent is still
                // referenced by a ticket, a history entry or an assignment exclusion.
                string sql_agent = @"SELECT agentid AS AAA FROM htblticket WHERE agentid = @p1 UNION
                                                SELECT agentid AS AAA FROM htblhistory WHERE agentid = @p1 OR agentid2 = @p1 UNION
                                                SELECT typeid AS AAA FROM htblassignexclusions WHERE typeid = @p1";
                IDbDataParameter[] sp_agent ={
                                            DB.NewDBParameter("@p1", agentid)
                                        };

                DataTable dt2 = DB.ExecuteDataset(sql_agent, sp_agent);
                if (dt2.Rows.Count > 0)
                {
                    throw new CustomException("Transfer this agent's data to a different agent first.", "");
                }
                else
                {
                    // Checked separately so that being a ticket type's default agent gets its own
                    // message.
                    string sql_tickettypes = @"SELECT agentid AS AAA FROM htbltickettypes WHERE agentid = @p1";
                    IDbDataParameter[] sp_tickettypes ={
                                                DB.NewDBParameter("@p1", agentid)
                                            };
                    DataTable dt3 = DB.ExecuteDataset(sql_tickettypes, sp_tickettypes);
                    if (dt3.Rows.Count > 0)
                    {
                        throw new CustomException("This agent is set as a default agent for a tickettype. Alter the default agent first.", "");
                    }
                }
            }


            // History rows of type 45 where the user is only userid2 do not block deletion.
            string sql = @"SELECT fromuserid AS AAA FROM htblticket WHERE fromuserid = @p1 UNION 
                                                    SELECT userid AS AAA FROM htblnotes WHERE userid = @p1 UNION
                                                    SELECT userid AS AAA FROM htblhistory WHERE userid = @p1 OR (userid2 = @p1 AND typeid <> 45) UNION
                                                    SELECT userid AS AAA FROM htblticketuserrelation WHERE userid = @p1 UNION
                                                    SELECT userid_lastnote AS AAA FROM htblticket WHERE userid_lastnote = @p1";
            IDbDataParameter[] sp ={
                                            DB.NewDBParameter("@p1", userid)
                                        };

            DataTable dt1 = DB.ExecuteDataset(sql, sp);
            if (dt1.Rows.Count > 0)
            {
                throw new CustomException("Transfer this user's data to a different user first.", "");
            }
            else
            {
                // Every blocking check has passed at this point; the deletes below run in the
                // order written.
                if (dt.Rows.Count > 0)
                {
                    AgentController.DeleteAgent((int)dt.Rows[0][0]);
                }

                // History rows that name this user as userid3 get userid2 copied into userid3 and
                // luceneadded reset to 0.
                string sql_notes = "UPDATE htblhistory SET userid3 = userid2, luceneadded = 0 WHERE userid3 = @p1";
                IDbDataParameter[] sp_notes ={
                                            DB.NewDBParameter("@p1", userid)
                                         };
                DB.ExecuteNonQuery(sql_notes, sp_notes);

                string sql_user_clientinformation = @"DELETE FROM htblusers WHERE userid = @p1";
                IDbDataParameter[] sp_user_clientinformation ={
                                            DB.NewDBParameter("@p1", userid)
                                         };
                DB.ExecuteNonQuery(sql_user_clientinformation, sp_user_clientinformation);

                ClientController.DeleteClient(userid);

                // Audit level 3 entry, recorded with the user who performed the deletion.
                AuditLog.Log(3, "Deleted user :'" + username + "' (Users)", User.Current());
            }

        }
        catch (Exception x)
        {
            // As in PromoteToAgent, CustomException messages are expected refusals and go to the
            // client without being written to the log file.
            if (x.GetType() != typeof(CustomException))
            {
                ErrorLogging.LogToFile(x, "");
            }
            j.Error = true;
            j.Emsg = x.Message;
        }
        page.Response.Clear();
        page.Response.Write(j.GetJson());
    }
}
}
