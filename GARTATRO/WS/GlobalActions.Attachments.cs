using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    /// <summary>
    /// The attachments of the texts the site edits: ticket notes (htblattachements), e-mail footers (htblfooterattachements:
    /// the agent's own by userid, the global one with userid NULL), e-mail templates (htblemailtemplatesattachements) and
    /// knowledgebase articles (htblknowledgebaseattachments). A file is stored once (htblfiles: uid and SHA1 bithash) in the
    /// helpdesk files folder under its uid; a picture in a text is &lt;img src="cid:contentid"&gt;, contentid naming its row.
    /// Ticket templates keep their files as helpdesk/templatefiles/_{templateid}_{name}, a picture being "cid:[draggedimg]@{name}".
    /// The pictures that come in with a text: pasted or dragged into it (data: URLs, or links to files already stored),
    /// dragged from another ticket note (a getattachement link with fileuid and nid), posted beside it as
    /// inlineattachment{i} (a data: URL) named inlineattachmentname{i}, which the text shows as "cid:[draggedimg]@{name}",
    /// the files of a ticket template put in (templateattachment{i}: the file's name in the template files folder),
    /// and the files uploaded with the form.
    /// </summary>
    public static partial class GlobalActions
    {
        private const string DraggedImg = "[draggedimg]@";

        private static readonly Regex ImgSrc = new Regex("(<img\\b[^>]*?\\bsrc\\s*=\\s*)([\"'])(.*?)\\2", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex DataUrl = new Regex("^\\s*data:image/([a-z0-9.+-]+);base64,(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex FileUidParam = new Regex("[?&]fileuid=([^&#\"']+)", RegexOptions.IgnoreCase);
        private static readonly Regex NoteIdParam = new Regex("[?&]nid=(-?\\d+)", RegexOptions.IgnoreCase);
        private static readonly Regex TemplateFileLink = new Regex("(?:^|/)helpdesk/templatefiles/_(\\d+)_([^/?#]+)$", RegexOptions.IgnoreCase);

        /// <summary>
        /// Cuts the pictures pasted or dragged into the text out of it: data: URLs, and links to files stored for another
        /// text (a dragged ticket note attachment is left to GetAttachementsFromOtherNotes). Each picture's src becomes a
        /// new content id, under which it is handed back for SaveTextAttachments (which gives the "cid:" to put in its place).
        /// A ticket template (id known) gets its pictures as template files at once, and its links to its files turned back
        /// into its "cid:[draggedimg]@" names.
        /// </summary>
        public static Dictionary<string, byte[]> ExtractDraggedImages(ref string html, TextType type, int id)
        {
            var images = new Dictionary<string, byte[]>();
            if (string.IsNullOrEmpty(html))
            {
                return images;
            }
            if (type == TextType.Template)
            {
                ModifyLinks(ref html, type, id);
            }

            html = ImgSrc.Replace(html, m =>
            {
                string src = HttpUtility.HtmlDecode(m.Groups[3].Value);
                byte[] data = null;
                string name = null;

                Match dataUrl = DataUrl.Match(src);
                if (dataUrl.Success)
                {
                    try
                    {
                        data = Convert.FromBase64String(dataUrl.Groups[2].Value.Trim());
                    }
                    catch (FormatException)
                    {
                        return m.Value;
                    }
                    name = "image" + (images.Count + 1) + "." + ImageExtension(dataUrl.Groups[1].Value);
                }
                else
                {
                    Match fileuid = FileUidParam.Match(src);
                    if (!fileuid.Success || NoteIdParam.IsMatch(src))
                    {
                        return m.Value;
                    }
                    string uid = HttpUtility.UrlDecode(fileuid.Groups[1].Value);
                    data = ReadStoredFile(uid);
                    if (data == null)
                    {
                        return m.Value;
                    }
                    name = StoredFileName(uid);
                }

                string contentid = type == TextType.Template ? DraggedImg + UniqueFileName(name) : NewContentId(name);
                if (type == TextType.Template && id > 0)
                {
                    WriteTemplateFile(id, contentid.Substring(DraggedImg.Length), data);
                    return m.Groups[1].Value + m.Groups[2].Value + "cid:" + contentid + m.Groups[2].Value;
                }
                images[contentid] = data;
                return m.Groups[1].Value + m.Groups[2].Value + contentid + m.Groups[2].Value;
            });
            return images;
        }

        /// <summary>
        /// Cuts the attachments dragged from other ticket notes (links with fileuid and nid) out of the text: each link becomes
        /// a new content id, handed back with the uid of its file for SaveTextAttachments (FromOtherNote).
        /// </summary>
        public static Dictionary<string, string> GetAttachementsFromOtherNotes(ref string html, TextType type, int id)
        {
            var links = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(html))
            {
                return links;
            }
            html = ImgSrc.Replace(html, m =>
            {
                string src = HttpUtility.HtmlDecode(m.Groups[3].Value);
                Match fileuid = FileUidParam.Match(src);
                if (!fileuid.Success || !NoteIdParam.IsMatch(src))
                {
                    return m.Value;
                }
                string uid = HttpUtility.UrlDecode(fileuid.Groups[1].Value);
                if (FileIdOf(uid) == 0)
                {
                    return m.Value;
                }
                string contentid = NewContentId(StoredFileName(uid));
                links[contentid] = uid;
                return m.Groups[1].Value + m.Groups[2].Value + contentid + m.Groups[2].Value;
            });
            return links;
        }

        /// <summary>
        /// Turns the links by which a stored text shows its own pictures (as it was loaded into the editor) back into the
        /// "cid:" references it keeps: for a ticket template its template file links (a picture of another template is
        /// copied to this one), for the other texts the links to files attached to this same text.
        /// </summary>
        public static void ModifyLinks(ref string html, TextType type, int id)
        {
            if (string.IsNullOrEmpty(html) || id <= 0 && type != TextType.GlobalFooter)
            {
                return;
            }
            html = ImgSrc.Replace(html, m =>
            {
                string src = HttpUtility.HtmlDecode(m.Groups[3].Value);
                string contentid = null;
                if (type == TextType.Template)
                {
                    Match link = TemplateFileLink.Match(src.Split('?')[0]);
                    if (link.Success)
                    {
                        string name = Path.GetFileName(HttpUtility.UrlDecode(link.Groups[2].Value).Replace('\\', '/'));
                        int fromid = int.Parse(link.Groups[1].Value);
                        if (fromid != id)
                        {
                            string from = Path.Combine(TemplateFolder(), "_" + fromid + "_" + name);
                            if (!File.Exists(from))
                            {
                                return m.Value;
                            }
                            WriteTemplateFile(id, name, File.ReadAllBytes(from));
                        }
                        contentid = DraggedImg + name;
                    }
                }
                else
                {
                    Match fileuid = FileUidParam.Match(src);
                    if (fileuid.Success)
                    {
                        int fileid = FileIdOf(HttpUtility.UrlDecode(fileuid.Groups[1].Value));
                        contentid = fileid == 0 ? null : ContentIdOf(type, id, fileid);
                    }
                }
                return contentid == null ? m.Value : m.Groups[1].Value + m.Groups[2].Value + "cid:" + contentid + m.Groups[2].Value;
            });
        }

        /// <summary>
        /// Stores the attachments that came in with a text (see the class summary) as attachments of the text of this type
        /// and id, and gives back, for each content id that ExtractDraggedImages or GetAttachementsFromOtherNotes put in the
        /// text, the "cid:" reference to put in its place.
        /// </summary>
        public static Dictionary<string, string> SaveTextAttachments(TextType type, Dictionary<TextAttachments, object> attachments, int id = -2)
        {
            var replacements = new Dictionary<string, string>();
            HttpRequest request = HttpContext.Current.Request;

            foreach (KeyValuePair<TextAttachments, object> item in attachments)
            {
                switch (item.Key)
                {
                    case TextAttachments.FileCollection:
                        HttpFileCollection files = item.Value as HttpFileCollection;
                        for (int i = 0; files != null && i < files.Count; i++)
                        {
                            if (string.IsNullOrEmpty(files[i].FileName))
                            {
                                continue;
                            }
                            string name = Path.GetFileName(files[i].FileName.Replace('\\', '/'));
                            byte[] data = ReadAll(files[i].InputStream);
                            if (type == TextType.Template)
                            {
                                WriteTemplateFile(id, name, data);
                            }
                            else
                            {
                                AddAttachment(type, id, StoreFile(data), name, null);
                            }
                        }
                        break;

                    case TextAttachments.Inline:
                        for (int i = 1; i <= Convert.ToInt32(item.Value); i++)
                        {
                            string value = request["inlineattachment" + i] ?? "";
                            int start = value.IndexOf("base64,", StringComparison.OrdinalIgnoreCase);
                            string name = request["inlineattachmentname" + i];
                            if (start < 0 || string.IsNullOrEmpty(name))
                            {
                                continue;
                            }
                            byte[] data = Convert.FromBase64String(value.Substring(start + 7));
                            name = Path.GetFileName(name.Replace('\\', '/'));
                            if (type == TextType.Template)
                            {
                                WriteTemplateFile(id, name, data);
                            }
                            else
                            {
                                AddAttachment(type, id, StoreFile(data), name, DraggedImg + name);
                            }
                        }
                        break;

                    case TextAttachments.Dragged:
                        foreach (KeyValuePair<string, byte[]> image in (Dictionary<string, byte[]>)item.Value)
                        {
                            if (type == TextType.Template)
                            {
                                WriteTemplateFile(id, image.Key.Substring(DraggedImg.Length), image.Value);
                                replacements[image.Key] = "cid:" + image.Key;
                                continue;
                            }
                            int fileid = StoreFile(image.Value);
                            string existing = ContentIdOf(type, id, fileid);
                            if (existing == null)
                            {
                                AddAttachment(type, id, fileid, image.Key.Substring(0, image.Key.IndexOf('@')), image.Key);
                            }
                            replacements[image.Key] = "cid:" + (existing ?? image.Key);
                        }
                        break;

                    case TextAttachments.Template:
                        string templatefolder = TemplateFolder();
                        for (int i = 1; i <= Convert.ToInt32(item.Value); i++)
                        {
                            string file = Path.GetFileName((request["templateattachment" + i] ?? "").Replace('\\', '/'));
                            string path = Path.Combine(templatefolder, file);
                            if (file == "" || !File.Exists(path))
                            {
                                continue;
                            }
                            Match named = Regex.Match(file, "^_?\\d+_(.+)$");
                            string name = named.Success ? named.Groups[1].Value : file;
                            AddAttachment(type, id, StoreFile(File.ReadAllBytes(path)), name, DraggedImg + name);
                        }
                        break;

                    case TextAttachments.FromOtherNote:
                        foreach (KeyValuePair<string, string> link in (Dictionary<string, string>)item.Value)
                        {
                            int fileid = FileIdOf(link.Value);
                            if (fileid == 0)
                            {
                                continue;
                            }
                            AddAttachment(type, id, fileid, link.Key.Substring(0, link.Key.IndexOf('@')), link.Key);
                            replacements[link.Key] = "cid:" + link.Key;
                        }
                        break;
                }
            }
            return replacements;
        }

        /// <summary>
        /// Stores the contents of the stream as a helpdesk file (once per content) and gives its fileid.
        /// </summary>
        public static int ConvertStreamToAttachment(Stream stream)
        {
            return StoreFile(ReadAll(stream));
        }

        /// <summary>
        /// Removes the attachments of a deleted knowledgebase article, and the files nothing else links to any more.
        /// </summary>
        public static void CleanKBAttachments(string kbid)
        {
            DataTable files = DB.ExecuteDataset("SELECT DISTINCT htblfiles.fileid, htblfiles.uid FROM htblknowledgebaseattachments INNER JOIN htblfiles ON htblfiles.fileid = htblknowledgebaseattachments.fileid WHERE htblknowledgebaseattachments.kbid = @p1",
                DB.NewDBParameter("@p1", kbid));
            DB.ExecuteNonQuery("DELETE FROM htblknowledgebaseattachments WHERE kbid = @p1", DB.NewDBParameter("@p1", kbid));

            foreach (DataRow file in files.Rows)
            {
                DataTable links = DB.ExecuteDataset(@"SELECT fileid FROM htblattachements WHERE fileid = @p1
                                                      UNION SELECT fileid FROM htblemailtemplatesattachements WHERE fileid = @p1
                                                      UNION SELECT fileid FROM htblfooterattachements WHERE fileid = @p1
                                                      UNION SELECT fileid FROM htblknowledgebaseattachments WHERE fileid = @p1", DB.NewDBParameter("@p1", file["fileid"]));
                if (links.Rows.Count > 0)
                {
                    continue;
                }
                DB.ExecuteNonQuery("DELETE FROM htblfiles WHERE fileid = @p1", DB.NewDBParameter("@p1", file["fileid"]));
                string path = Path.Combine(FilesFolder(), file["uid"].ToString());
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }

        #region storage

        private static string FilesFolder()
        {
            return FolderMethods.GetPath(LSFolder.HelpdeskFiles);
        }

        private static string TemplateFolder()
        {
            return FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles);
        }

        /// <summary>Stores the file once per content (SHA1 bithash) and gives its fileid.</summary>
        private static int StoreFile(byte[] data)
        {
            string bithash;
            using (SHA1 sha1 = SHA1.Create())
            {
                StringBuilder hash = new StringBuilder();
                foreach (byte b in sha1.ComputeHash(data))
                {
                    hash.Append(b.ToString("x2"));
                }
                bithash = hash.ToString();
            }

            string folder = FilesFolder();
            Directory.CreateDirectory(folder);

            int fileid;
            string uid;
            DataTable known = DB.ExecuteDataset("SELECT fileid, uid FROM htblfiles WHERE bithash = @p1", DB.NewDBParameter("@p1", bithash));
            if (known.Rows.Count > 0)
            {
                fileid = Convert.ToInt32(known.Rows[0]["fileid"]);
                uid = known.Rows[0]["uid"].ToString();
            }
            else
            {
                uid = Guid.NewGuid().ToString();
                DB.ExecuteInsert("INSERT INTO htblfiles (uid, uploaded, bithash) VALUES (@uid, GETDATE(), @bithash)", out fileid,
                    DB.NewDBParameter("@uid", uid), DB.NewDBParameter("@bithash", bithash));
            }
            string path = Path.Combine(folder, uid);
            if (!File.Exists(path))
            {
                File.WriteAllBytes(path, data);
            }
            return fileid;
        }

        private static void AddAttachment(TextType type, int id, int fileid, string filename, string contentid)
        {
            IDbDataParameter[] parameters =
            {
                DB.NewDBParameter("@id", id),
                DB.NewDBParameter("@fileid", fileid),
                DB.NewDBParameter("@filename", filename),
                DB.NewDBParameter("@contentid", (object)contentid ?? DBNull.Value),
                DB.NewDBParameter("@mediatype", MimeMapping.GetMimeMapping(filename))
            };
            switch (type)
            {
                case TextType.Note:
                    DB.ExecuteNonQuery("INSERT INTO htblattachements (noteid, fileid, filename, contentid, mediatype, deleted) VALUES (@id, @fileid, @filename, @contentid, @mediatype, 0)", parameters);
                    break;
                case TextType.Footer:
                    DB.ExecuteNonQuery("INSERT INTO htblfooterattachements (userid, fileid, filename, contentid) VALUES (@id, @fileid, @filename, @contentid)", parameters);
                    break;
                case TextType.GlobalFooter:
                    DB.ExecuteNonQuery("INSERT INTO htblfooterattachements (userid, fileid, filename, contentid) VALUES (NULL, @fileid, @filename, @contentid)", parameters);
                    break;
                case TextType.EmailTemplate:
                    DB.ExecuteNonQuery("INSERT INTO htblemailtemplatesattachements (templateid, fileid, filename, contentid) VALUES (@id, @fileid, @filename, @contentid)", parameters);
                    break;
                case TextType.Knowledgebase:
                    DB.ExecuteNonQuery("INSERT INTO htblknowledgebaseattachments (kbid, fileid, filename, contentid, mediatype) VALUES (@id, @fileid, @filename, @contentid, @mediatype)", parameters);
                    break;
            }
        }

        /// <summary>The content id under which the file is a picture of this text already, else null.</summary>
        private static string ContentIdOf(TextType type, int id, int fileid)
        {
            string sql;
            switch (type)
            {
                case TextType.Note:
                    sql = "SELECT TOP 1 contentid FROM htblattachements WHERE noteid = @id AND fileid = @fileid AND contentid IS NOT NULL AND deleted = 0";
                    break;
                case TextType.Footer:
                    sql = "SELECT TOP 1 contentid FROM htblfooterattachements WHERE userid = @id AND fileid = @fileid AND contentid IS NOT NULL";
                    break;
                case TextType.GlobalFooter:
                    sql = "SELECT TOP 1 contentid FROM htblfooterattachements WHERE userid IS NULL AND fileid = @fileid AND contentid IS NOT NULL";
                    break;
                case TextType.EmailTemplate:
                    sql = "SELECT TOP 1 contentid FROM htblemailtemplatesattachements WHERE templateid = @id AND fileid = @fileid AND contentid IS NOT NULL";
                    break;
                case TextType.Knowledgebase:
                    sql = "SELECT TOP 1 contentid FROM htblknowledgebaseattachments WHERE kbid = @id AND fileid = @fileid AND contentid IS NOT NULL";
                    break;
                default:
                    return null;
            }
            object contentid = DB.ExecuteScalar(sql, DB.NewDBParameter("@id", id), DB.NewDBParameter("@fileid", fileid));
            return contentid == null || contentid == DBNull.Value ? null : contentid.ToString();
        }

        private static int FileIdOf(string uid)
        {
            object fileid = DB.ExecuteScalar("SELECT fileid FROM htblfiles WHERE uid = @p1", DB.NewDBParameter("@p1", uid));
            return fileid == null || fileid == DBNull.Value ? 0 : Convert.ToInt32(fileid);
        }

        private static byte[] ReadStoredFile(string uid)
        {
            if (FileIdOf(uid) == 0)
            {
                return null;
            }
            string path = Path.Combine(FilesFolder(), Path.GetFileName(uid));
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>The name a stored file goes by in the texts it is attached to.</summary>
        private static string StoredFileName(string uid)
        {
            object name = DB.ExecuteScalar(@"SELECT TOP 1 a.filename FROM (
                                                SELECT fileid, filename FROM htblattachements
                                                UNION ALL SELECT fileid, filename FROM htblknowledgebaseattachments
                                                UNION ALL SELECT fileid, filename FROM htblemailtemplatesattachements
                                                UNION ALL SELECT fileid, filename FROM htblfooterattachements) a
                                             INNER JOIN htblfiles ON htblfiles.fileid = a.fileid WHERE htblfiles.uid = @p1", DB.NewDBParameter("@p1", uid));
            return name == null || name == DBNull.Value || name.ToString() == "" ? "image" : name.ToString();
        }

        private static void WriteTemplateFile(int templateid, string name, byte[] data)
        {
            string folder = TemplateFolder();
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "_" + templateid + "_" + Path.GetFileName(name)), data);
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>A content id in the form mail clients give their pictures: name@xxxxxxxx.xxxxxxxx.</summary>
        private static string NewContentId(string name)
        {
            string hex = Guid.NewGuid().ToString("N");
            return SafeFileName(name, 0) + "@" + hex.Substring(0, 8) + "." + hex.Substring(8, 8);
        }

        /// <summary>The name with only letters, digits, '.', '-' and '_' (it stands in an src attribute of the text).</summary>
        private static string SafeFileName(string name, int index)
        {
            string safe = Regex.Replace(name ?? "", "[^A-Za-z0-9._-]", "_").Trim('.');
            return safe == "" ? "image" + (index + 1) : safe;
        }

        /// <summary>A template picture's file name that no other picture of the template has: name_xxxxxxxx.ext.</summary>
        private static string UniqueFileName(string name)
        {
            string safe = SafeFileName(name, 0);
            return Path.GetFileNameWithoutExtension(safe) + "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + Path.GetExtension(safe);
        }

        private static string ImageExtension(string subtype)
        {
            subtype = subtype.ToLowerInvariant();
            return subtype == "jpeg" ? "jpg" : subtype == "svg+xml" ? "svg" : subtype == "x-icon" ? "ico" : subtype;
        }

        #endregion
    }
}
