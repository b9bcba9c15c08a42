/*
 * Renders user and asset thumbnails as quality-100 JPEGs straight into the current HTTP response.
 * Rendered Bitmaps are kept in application-state Hashtables, so a repeat request only re-encodes
 * them. Each Write method turns size 0 into 12 and builds a cache key. It then either encodes the
 * cached Bitmap under its lock or renders, sends and caches a new tile, disposing any Bitmap it
 * replaces. Photo tiles are scaled by ScaleToFill and then cropped to the tile. Letter tiles get a
 * per-user color, cached in application state and stored in the database. ResetUserPictures evicts
 * a user's letter tiles and bumps their thumbnail version counters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.DirectoryServices.AccountManagement;
using System.Drawing.Drawing2D;

static class PictureRenderer
{
    /// <summary>
    /// Serializes every read-modify-write of the shared user color dictionary, together with the
    /// database lookup and update behind it. This way two requests cannot compute a new color from
    /// the same dictionary count at once.
    /// </summary>
    internal static object ColorLock = new object();

    /// <summary>
    /// Writes a tile showing the uppercase first letter of displayName, or of userName when
    /// displayName is blank, in white Tahoma on the user's color. isHalf makes the tile half as
    /// wide as it is tall. userName, domain and displayName must be non-null, because they are
    /// trimmed or lowercased before any check. The metropictures Hashtable and lock_metropictures
    /// must already exist in application state.
    /// </summary>
    static internal void WriteMetroPicture(string userName, string domain, int size, bool isHalf, int userId, string displayName)
    {
        if (size == 0)
        {
            size = 12;
        }

        // Lowercasing both parts makes the cache key and the color lookup case-insensitive.
        // ResetUserPictures lowercases the same way, so its keys match.
        domain = domain.ToLower();
        userName = userName.ToLower();

        Dictionary<string, string> colors;

        // The key is userName, then the userId when domain is empty and userId is nonzero
        // (otherwise the domain), then size and the half marker. Example: user "ann", domain
        // "corp", size 96, half gives "anncorp-96_|ishalf|".
        string cacheKey = userName +
           (domain == "" && userId != 0 ? userId.ToString() : domain) + "-" +
           size.ToString(System.Globalization.CultureInfo.InvariantCulture) + (isHalf ? "_|ishalf|" : "");

        string letter = "";
        if (!string.IsNullOrEmpty(displayName.Trim()))
        {
            letter = displayName.Trim().Substring(0, 1).ToUpper(System.Globalization.CultureInfo.InvariantCulture);
        }
        else if (!string.IsNullOrEmpty(userName.Trim()))
        {
            letter = userName.Trim().Substring(0, 1).ToUpper(System.Globalization.CultureInfo.InvariantCulture);
        }

        // With no usable letter, control goes to WriteHdUserPicture. Because the empty path never
        // exists, that method renders the winflower.png default image at full width. The
        // wwinflower.png path passed as its name argument becomes its cache key and download
        // filename.
        if (string.IsNullOrEmpty(letter))
        {
            WriteHdUserPicture("", HttpContext.Current.Server.MapPath("~/images") + "/winflower.png", size, new byte[] { },
               HttpContext.Current.Server.MapPath("~/images") + "/wwinflower.png", false);
            return;
        }

        // JPEG encoder at quality 100, used by both the cache-hit path and the render path below.
        ImageCodecInfo encoder = GetEncoder("image/jpeg");
        var encoderParameters = new EncoderParameters(1);
        EncoderParameter quality = new EncoderParameter(Encoder.Quality, 100L);
        encoderParameters.Param[0] = quality;

        // Commas are stripped from displayName before it goes into the quoted filename of the
        // Content-Disposition header.
        HttpContext.Current.Response.AddHeader("Content-Disposition", "inline;Filename=\"Metro" + displayName.Replace(",", "") + size + ".jpg\"");
        // On a cache hit, the stored Bitmap is re-encoded for every request. Encoding inside
        // lock_metropictures keeps two requests from using the same cached Bitmap at the same
        // time. Content-Length is taken from the fully written buffer.
        if (((Hashtable)HttpContext.Current.Application["metropictures"]).ContainsKey(cacheKey))
        {
            lock (HttpContext.Current.Application["lock_metropictures"])
            {
                using (MemoryStream cachedStream = new MemoryStream())
                {
                    ((Bitmap)((Hashtable)HttpContext.Current.Application["metropictures"])[cacheKey]).Save(cachedStream, encoder, encoderParameters);

                    HttpContext.Current.Response.AddHeader("Content-Length", cachedStream.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    cachedStream.WriteTo(HttpContext.Current.Response.OutputStream);
                }
            }
        }
        else
        {
            Color backColor;
            // This case skips the color dictionary and the database entirely, so no color is
            // stored for it.
            if ((domain == "") && (userName == "?"))
            {
                backColor = ColorTranslator.FromHtml("#000000"); //use 000000 for unknown users that cannot be resolved
            }
            else
            {
                // Lookup, assignment and database write all run under ColorLock. The dictionary is
                // created on first use and written back to application state after each lookup, so
                // a newly created one is kept.
                lock (PictureRenderer.ColorLock)
                {
                    if (HttpContext.Current.Application["coloruserpictures"] != null)
                    {
                        colors = (Dictionary<string, string>)HttpContext.Current.Application["coloruserpictures"];
                    }
                    else
                    {
                        colors = new Dictionary<string, string>();
                    }

                    // Users with no domain but a nonzero id are keyed as the id plus "|#";
                    // everyone else is keyed as domain/userName. The key form also decides which
                    // database row is read and updated.
                    if ((domain == "") && (userId != 0))
                    {
                        if (!colors.ContainsKey(userId.ToString() + "|#"))
                        {
                            DataTable userTable = GARTATRO.DB.ExecuteDataset("SELECT metrocolor FROM htblusers WHERE userid = @p1",
                                    GARTATRO.DB.NewDBParameter("@p1", userId));
                            // A nonblank color already stored in the database wins and is only
                            // cached, so a user's color outlives the in-memory dictionary.
                            if (userTable.Rows.Count > 0 && userTable.Rows[0]["metrocolor"].ToString() != "")
                            {
                                colors[userId.ToString() + "|#"] = userTable.Rows[0]["metrocolor"].ToString();
                            }
                            else
                            {
                                // A new color is picked round-robin from the palette, using the
                                // number of cached entries offset by one. With a 10-color palette,
                                // Count 0 gives index 9, Count 1 gives 0 and Count 2 gives 1.
                                // Count includes entries loaded from the database, so the pick
                                // depends on how many users were cached before.
                                int colorIndex = (colors.Count + (GARTATRO.LSColors.MetrocolorsUsers().Length - 1)) % GARTATRO.LSColors.MetrocolorsUsers().Length;
                                colors[userId.ToString() + "|#"] = "#" + GARTATRO.LSColors.MetrocolorsUsers()[colorIndex];

                                // Storing the pick keeps the user's color stable once the
                                // application-state dictionary is rebuilt.
                                GARTATRO.DB.ExecuteNonQuery("UPDATE htblusers SET metrocolor = @p1 WHERE userid = @p2",
                                          GARTATRO.DB.NewDBParameter("@p1", "#" + GARTATRO.LSColors.MetrocolorsUsers()[colorIndex]),
                                          GARTATRO.DB.NewDBParameter("@p2", userId));
                            }
                        }

                        backColor = ColorTranslator.FromHtml(colors[userId.ToString() + "|#"]);
                        HttpContext.Current.Application["coloruserpictures"] = colors;
                    }
                    else
                    {
                        // Same lookup as the id branch, keyed by domain/userName. The database
                        // match uses the lowercased username and domain.
                        if (!colors.ContainsKey(domain + "/" + userName))
                        {
                            DataTable userTable = GARTATRO.DB.ExecuteDataset("SELECT metrocolor FROM htblusers WHERE username = @p1 AND userdomain = @p2",
                                    GARTATRO.DB.NewDBParameter("@p1", userName),
                                    GARTATRO.DB.NewDBParameter("@p2", domain));
                            if (userTable.Rows.Count > 0 && userTable.Rows[0]["metrocolor"].ToString() != "")
                            {
                                colors[domain + "/" + userName] = userTable.Rows[0]["metrocolor"].ToString();
                            }
                            else
                            {
                                // Same round-robin pick as for id-keyed users. Both key forms
                                // share one dictionary, so they advance the same count.
                                int colorIndex = (colors.Count + (GARTATRO.LSColors.MetrocolorsUsers().Length - 1)) % GARTATRO.LSColors.MetrocolorsUsers().Length;
                                colors[domain + "/" + userName] = "#" + GARTATRO.LSColors.MetrocolorsUsers()[colorIndex];

                                GARTATRO.DB.ExecuteNonQuery("UPDATE htblusers SET metrocolor = @p1 WHERE userdomain = @p2 AND username = @p3",
                                          GARTATRO.DB.NewDBParameter("@p1", "#" + GARTATRO.LSColors.MetrocolorsUsers()[colorIndex]),
                                          GARTATRO.DB.NewDBParameter("@p2", domain),
                                          GARTATRO.DB.NewDBParameter("@p3", userName));
                            }
                        }

                        backColor = ColorTranslator.FromHtml(colors[domain + "/" + userName]);
                        HttpContext.Current.Application["coloruserpictures"] = colors;
                    }
                }
            }

            // Integer division sets the width. Size 96 gives 96x96 full or 48x96 half, and the
            // default size 12 gives 6x12 half.
            Bitmap tile = new Bitmap(size / (isHalf ? 2 : 1), size);
            Graphics graphics = Graphics.FromImage(tile);
            graphics.Clear(backColor);

            // Font size is size/2 for a full tile or size/3 for a half tile, so 96 gives 48 or 32.
            // Centering on both axes places the letter in the middle of the tile rectangle.
            Font font = new Font("Tahoma", size / (isHalf ? 3 : 2), FontStyle.Regular);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            graphics.DrawString(letter, font, Brushes.White, new RectangleF(0, 0, size / (isHalf ? 2 : 1), size), format);

            // Any existing entry for the key is disposed and removed before Add, because
            // Hashtable.Add throws on a duplicate key. Another request may have cached the same
            // key since the check above. From here on the cache owns tile, which is why it is not
            // disposed below.
            lock (HttpContext.Current.Application["lock_metropictures"])
            {
                if (((Hashtable)HttpContext.Current.Application["metropictures"]).ContainsKey(cacheKey))
                {
                    ((Bitmap)((Hashtable)HttpContext.Current.Application["metropictures"])[cacheKey]).Dispose();
                    ((Hashtable)HttpContext.Current.Application["metropictures"]).Remove(cacheKey);
                }

                ((Hashtable)HttpContext.Current.Application["metropictures"]).Add(cacheKey, tile);
            }

            // The tile is encoded and sent only after it has been placed in the cache.
            using (MemoryStream outputStream = new MemoryStream())
            {
                tile.Save(outputStream, encoder, encoderParameters);

                HttpContext.Current.Response.AddHeader("Content-Length", outputStream.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
                outputStream.WriteTo(HttpContext.Current.Response.OutputStream);
            }

            // Only the drawing helpers are released here; the tile Bitmap stays alive in the
            // cache.
            graphics.Dispose();
            font.Dispose();
            format.Dispose();
        }
    }

    /// <summary>
    /// Writes a photo tile from pictureData or from an image file. pictureData is used when it is
    /// non-empty and either the file is missing or preferData is set. Otherwise the file is used,
    /// replaced by defaultPath when it is missing or preferData is set. So preferData with empty
    /// pictureData falls back to defaultPath even if path exists. pictureData must be non-null.
    /// Needs userpictures and lock_userpictures in application state.
    /// </summary>
    static internal void WriteUserPicture(string path, string defaultPath, int size, byte[] pictureData, string name, bool isHalf, bool preferData)
    {
        if (size == 0)
        {
            size = 12;
        }

        string cacheKey;
        bool fromData = false;
        string halfSuffix = isHalf ? "_|ishalf|" : "";

        // Data-based tiles are keyed by name and size. File-based tiles are keyed by the
        // lowercased final path and size, so one file served under different names shares one
        // entry.
        if (pictureData.Length > 0 && (!File.Exists(path) || preferData))
        {
            cacheKey = name + "-" +
                size.ToString(System.Globalization.CultureInfo.InvariantCulture);

            fromData = true;
        }
        else
        {
            if (!File.Exists(path) || preferData)
            {
                path = defaultPath;
            }

            cacheKey = path.ToLowerInvariant() + "-" +
                  size.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        // The half marker is appended last, so full and half tiles of one picture are cached
        // separately.
        cacheKey += halfSuffix;

        ImageCodecInfo encoder = GetEncoder("image/jpeg");

        var encoderParameters = new EncoderParameters(1);
        EncoderParameter quality = new EncoderParameter(Encoder.Quality, 100L);
        encoderParameters.Param[0] = quality;

        HttpContext.Current.Response.AddHeader("Content-Disposition", "inline;Filename=\"" + name + size + ".jpg\"");
        // Cache hit: the stored Bitmap is re-encoded under lock_userpictures, as in
        // WriteMetroPicture.
        if (((Hashtable)HttpContext.Current.Application["userpictures"]).ContainsKey(cacheKey))
        {
            lock (HttpContext.Current.Application["lock_userpictures"])
            {
                using (MemoryStream cachedStream = new MemoryStream())
                {
                    ((Bitmap)((Hashtable)HttpContext.Current.Application["userpictures"])[cacheKey]).Save(cachedStream, encoder, encoderParameters);

                    HttpContext.Current.Response.AddHeader("Content-Length", cachedStream.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    cachedStream.WriteTo(HttpContext.Current.Response.OutputStream);
                }
            }
        }
        else
        {
            Image source;
            if (fromData)
            {
                // The stream stays open because an Image created by Image.FromStream keeps reading
                // from that stream for its lifetime.
                MemoryStream memoryStream = new MemoryStream(pictureData);
                source = Image.FromStream(memoryStream);
            }
            else
            {
                source = Image.FromFile(path);
            }

            // First pass: the source is drawn onto a white canvas sized so that its shorter side
            // equals size.
            Size scaledSize = PictureRenderer.ScaleToFill(source.Width, source.Height, size);

            Bitmap scaled = new Bitmap(scaledSize.Width, scaledSize.Height);
            Graphics scaleGraphics = Graphics.FromImage(scaled);
            scaleGraphics.Clear(Color.White);
            scaleGraphics.SmoothingMode = SmoothingMode.HighQuality;
            scaleGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            scaleGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            scaleGraphics.CompositingQuality = CompositingQuality.HighQuality;
            scaleGraphics.DrawImage(source, 0, 0, scaled.Width, scaled.Height);

            // The source dimensions are kept for the landscape centering offset below.
            int sourceWidth = source.Width;
            int sourceHeight = source.Height;

            // The scaled canvas is saved as JPEG and reloaded, so the crop below draws from the
            // re-encoded image.
            MemoryStream scaledStream = new MemoryStream();
            scaled.Save(scaledStream, encoder, encoderParameters);

            Image scaledImage = Image.FromStream(scaledStream);

            // A half tile takes the centered column, size/2 wide, of the first size pixels. For
            // size 96 the crop starts at x 24 and is 48 wide. A full tile is size square.
            Rectangle cropArea = new Rectangle(new Point(isHalf ? size / 4 : 0, 0), new Size(size / (isHalf ? 2 : 1), size));
            Bitmap tile = new Bitmap(cropArea.Width, cropArea.Height);
            int offset = 0;
            double ratio = 0;
            double scaledWidth = 0;
            // For landscape sources, the offset centers the wide scaled image horizontally.
            // Example: a 200x100 source at size 50 gives ratio 2 and scaledWidth 100. The offset
            // is then 50 - 25 = 25, so the tile shows columns 25 to 74. Portrait and square
            // sources keep offset 0 and show the top of the image.
            if (sourceWidth > sourceHeight)
            {
                ratio = (double)sourceHeight / (double)tile.Width;
                scaledWidth = (double)sourceWidth / ratio;
                offset = (int)(scaledWidth / 2) - (tile.Width / 2);
            }

            Graphics tileGraphics = Graphics.FromImage(tile);
            // The white fill shows wherever the drawn image does not cover the tile.
            tileGraphics.Clear(Color.White);
            tileGraphics.SmoothingMode = SmoothingMode.HighQuality;
            tileGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            tileGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            tileGraphics.CompositingQuality = CompositingQuality.HighQuality;
            // Half tiles copy the crop rectangle pixel for pixel. Full tiles are drawn at the
            // centering offset computed above.
            if (isHalf)
            {
                tileGraphics.DrawImage(scaledImage, new Rectangle(0, 0, tile.Width, tile.Height), cropArea, GraphicsUnit.Pixel);
            }
            else
            {
                tileGraphics.DrawImage(scaledImage, -offset, 0);
            }

            // The tile is sent before caching, so writing the response does not wait on the cache
            // lock.
            using (MemoryStream outputStream = new MemoryStream())
            {
                tile.Save(outputStream, encoder, encoderParameters);

                HttpContext.Current.Response.AddHeader("Content-Length", outputStream.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
                outputStream.WriteTo(HttpContext.Current.Response.OutputStream);
            }

            // Paths containing "(temp)" are rendered but not cached. For data-based tiles this
            // tests the path argument as passed.
            if (path.IndexOf("(temp)") == -1)
            {
                // Replace-then-add works as in WriteMetroPicture. Once added, the cache owns tile,
                // so it is not disposed below.
                lock (HttpContext.Current.Application["lock_userpictures"])
                {
                    if (((Hashtable)HttpContext.Current.Application["userpictures"]).ContainsKey(cacheKey))
                    {
                        ((Bitmap)((Hashtable)HttpContext.Current.Application["userpictures"])[cacheKey]).Dispose();
                        ((Hashtable)HttpContext.Current.Application["userpictures"]).Remove(cacheKey);
                    }

                    ((Hashtable)HttpContext.Current.Application["userpictures"]).Add(cacheKey, tile);
                }
            }

            // Every intermediate image and Graphics is released here; tile is not.
            scaleGraphics.Dispose();
            tileGraphics.Dispose();
            scaledImage.Dispose();
            source.Dispose();
            scaled.Dispose();
        }
    }

    /// <summary>
    /// Multiplies width and height by one factor that brings the shorter side to size; square
    /// inputs use the width branch. Example: 200x100 to 50 gives factor 0.5 and 100x50, and 100x300
    /// gives 50x150. Convert.ToInt32 rounds a decimal half to even. A zero side throws
    /// DivideByZeroException.
    /// </summary>
    static Size ScaleToFill(int width, int height, int size)
    {
        Size result = new Size();
        decimal factor = new decimal();

        if (height < width)
        {
            factor = (decimal)size / (decimal)height;
        }
        else
        {
            factor = (decimal)size / (decimal)width;
        }

        result = new Size(Convert.ToInt32(width * factor), Convert.ToInt32(height * factor));
        return result;
    }
    /// <summary>
    /// Returns the first installed GDI+ encoder whose MIME type matches case-insensitively, or null
    /// if none matches.
    /// </summary>
    static ImageCodecInfo GetEncoder(string mimeType)
    {
        ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
        foreach (ImageCodecInfo enc in encoders) if (enc.MimeType.ToLowerInvariant() == mimeType.ToLowerInvariant()) return enc;
        return null;
    }

    /// <summary>
    /// Writes a size-square tile from an image file, falling back to defaultPath when path does not
    /// exist. Unlike the user variants, it locks on the assetpictures Hashtable itself, which must
    /// already exist in application state.
    /// </summary>
    static internal void WriteAssetPicture(string path, string defaultPath, int size, byte[] pictureData, string name)
    {

        if (size == 0)
        {
            size = 12;
        }

        string cacheKey = "";

        if (!File.Exists(path))
        {
            path = defaultPath;
        }

        // The key is only the lowercased final path and size, so every missing asset shares the
        // entries of the default image.
        cacheKey = path.ToLowerInvariant() + "-" +
                    size.ToString(System.Globalization.CultureInfo.InvariantCulture);

        ImageCodecInfo encoder = GetEncoder("image/jpeg");

        var encoderParameters = new EncoderParameters(1);
        EncoderParameter quality = new EncoderParameter(Encoder.Quality, 100L);
        encoderParameters.Param[0] = quality;

        HttpContext.Current.Response.AddHeader("Content-Disposition", "inline;Filename=\"" + name + size + ".jpg\"");

        // Cache hit: the stored Bitmap is re-encoded while the Hashtable is locked.
        if (((Hashtable)HttpContext.Current.Application["assetpictures"]).ContainsKey(cacheKey))
        {
            lock (HttpContext.Current.Application["assetpictures"])
            {
                using (MemoryStream cachedStream = new MemoryStream())
                {
                    ((Bitmap)((Hashtable)HttpContext.Current.Application["assetpictures"])[cacheKey]).Save(cachedStream, encoder, encoderParameters);

                    HttpContext.Current.Response.AddHeader("Content-Length", cachedStream.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    cachedStream.WriteTo(HttpContext.Current.Response.OutputStream);

                }
            }
        }
        else
        {
            Image source = Image.FromFile(path);

            int sourceWidth = source.Width;
            int sourceHeight = source.Height;


            // Scaling, the JPEG round trip and landscape centering follow WriteUserPicture. There
            // is no half mode, so the tile is always size square.
            Size scaledSize = PictureRenderer.ScaleToFill(source.Width, source.Height, size);

            Bitmap scaled = new Bitmap(scaledSize.Width, scaledSize.Height);
            Graphics scaleGraphics = Graphics.FromImage(scaled);
            scaleGraphics.Clear(Color.White);
            scaleGraphics.SmoothingMode = SmoothingMode.HighQuality;
            scaleGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            scaleGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            scaleGraphics.CompositingQuality = CompositingQuality.HighQuality;
            scaleGraphics.DrawImage(source, 0, 0, scaled.Width, scaled.Height);

            MemoryStream scaledStream = new MemoryStream();
            scaled.Save(scaledStream, encoder, encoderParameters);

            Image scaledImage = Image.FromStream(scaledStream);

            Rectangle cropArea = new Rectangle(new Point(0, 0), new Size(size, size));
            Bitmap tile = new Bitmap(cropArea.Width, cropArea.Height);
            int offset = 0;
            double ratio = 0;
            double scaledWidth = 0;
            if (sourceWidth > sourceHeight)
            {
                ratio = (double)sourceHeight / (double)tile.Width;
                scaledWidth = (double)sourceWidth / ratio;
                offset = (int)(scaledWidth / 2) - (tile.Width / 2);
            }

            // Unlike the user variants, the tile is not cleared before drawing.
            Graphics tileGraphics = Graphics.FromImage(tile);
            tileGraphics.SmoothingMode = SmoothingMode.HighQuality;
            tileGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            tileGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            tileGraphics.CompositingQuality = CompositingQuality.HighQuality;
            tileGraphics.DrawImage(scaledImage, -offset, 0);

            // Here the tile is cached before it is encoded. The encode below therefore also takes
            // the Hashtable lock, because a cache-hit request may be encoding the same Bitmap by
            // then.
            if (path.IndexOf("(temp)") == -1)
            {
                lock (HttpContext.Current.Application["assetpictures"])
                {
                    if (((Hashtable)HttpContext.Current.Application["assetpictures"]).ContainsKey(cacheKey))
                    {
                        ((Bitmap)((Hashtable)HttpContext.Current.Application["assetpictures"])[cacheKey]).Dispose();
                        ((Hashtable)HttpContext.Current.Application["assetpictures"]).Remove(cacheKey);
                    }

                    ((Hashtable)HttpContext.Current.Application["assetpictures"]).Add(cacheKey, tile);
                }
            }

            using (MemoryStream outputStream = new MemoryStream())
            {
                // Encoding under the cache lock keeps this encode from overlapping another
                // request's encode of the same Bitmap.
                lock (HttpContext.Current.Application["assetpictures"])
                {
                    tile.Save(outputStream, encoder, encoderParameters);
                }

                HttpContext.Current.Response.AddHeader("Content-Length", outputStream.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
                outputStream.WriteTo(HttpContext.Current.Response.OutputStream);
            }

            // All intermediates are released except tile, which the cache holds unless the path
            // contained "(temp)".
            scaledStream.Dispose();
            scaleGraphics.Dispose();
            tileGraphics.Dispose();
            source.Dispose();
            scaled.Dispose();
        }
    }

    /// <summary>
    /// Writes a file-based photo tile with an optional half width, like the file path of
    /// WriteUserPicture. The differences are that it is keyed by name, size and half marker, and it
    /// is always cached. Needs hduserpictures and lock_hduserpictures in application state.
    /// </summary>
    static internal void WriteHdUserPicture(string path, string defaultPath, int size, byte[] pictureData, string name, bool isHalf)
    {
        if (size == 0)
        {
            size = 12;
        }

        // The key ignores path. Once a name and size are cached, later calls with them get the
        // cached tile whatever file they pass, until the entry is replaced.
        string cacheKey = name + "-" +
                size.ToString(System.Globalization.CultureInfo.InvariantCulture) + (isHalf ? "_|ishalf|" : "");
        if (!File.Exists(path))
        {
            path = defaultPath;
        }

        ImageCodecInfo encoder = GetEncoder("image/jpeg");

        var encoderParameters = new EncoderParameters(1);
        EncoderParameter quality = new EncoderParameter(Encoder.Quality, 100L);
        encoderParameters.Param[0] = quality;

        HttpContext.Current.Response.AddHeader("Content-Disposition", "inline;Filename=\"" + name + size + ".jpg\"");
        if (((Hashtable)HttpContext.Current.Application["hduserpictures"]).ContainsKey(cacheKey))
        {
            lock (HttpContext.Current.Application["lock_hduserpictures"])
            {
                using (MemoryStream cachedStream = new MemoryStream())
                {
                    ((Bitmap)((Hashtable)HttpContext.Current.Application["hduserpictures"])[cacheKey]).Save(cachedStream, encoder, encoderParameters);

                    HttpContext.Current.Response.AddHeader("Content-Length", cachedStream.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    cachedStream.WriteTo(HttpContext.Current.Response.OutputStream);
                }
            }
        }
        else
        {
            // Scaling, cropping and centering match WriteUserPicture; the worked numbers there
            // apply here.
            Image source = Image.FromFile(path);

            Size scaledSize = PictureRenderer.ScaleToFill(source.Width, source.Height, size);

            Bitmap scaled = new Bitmap(scaledSize.Width, scaledSize.Height);
            Graphics scaleGraphics = Graphics.FromImage(scaled);
            scaleGraphics.Clear(Color.White);
            scaleGraphics.SmoothingMode = SmoothingMode.HighQuality;
            scaleGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            scaleGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            scaleGraphics.CompositingQuality = CompositingQuality.HighQuality;
            scaleGraphics.DrawImage(source, 0, 0, scaled.Width, scaled.Height);

            int sourceWidth = source.Width;
            int sourceHeight = source.Height;

            MemoryStream scaledStream = new MemoryStream();
            scaled.Save(scaledStream, encoder, encoderParameters);

            Image scaledImage = Image.FromStream(scaledStream);

            Rectangle cropArea = new Rectangle(new Point(isHalf ? size / 4 : 0, 0), new Size(size / (isHalf ? 2 : 1), size));
            Bitmap tile = new Bitmap(cropArea.Width, cropArea.Height);
            int offset = 0;
            double ratio = 0;
            double scaledWidth = 0;
            if (sourceWidth > sourceHeight)
            {
                ratio = (double)sourceHeight / (double)tile.Width;
                scaledWidth = (double)sourceWidth / ratio;
                offset = (int)(scaledWidth / 2) - (tile.Width / 2);
            }

            Graphics tileGraphics = Graphics.FromImage(tile);
            tileGraphics.Clear(Color.White);
            tileGraphics.SmoothingMode = SmoothingMode.HighQuality;
            tileGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            tileGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            tileGraphics.CompositingQuality = CompositingQuality.HighQuality;

            if (isHalf)
            {
                tileGraphics.DrawImage(scaledImage, new Rectangle(0, 0, tile.Width, tile.Height), cropArea, GraphicsUnit.Pixel);
            }
            else
            {
                tileGraphics.DrawImage(scaledImage, -offset, 0);
            }

            using (MemoryStream outputStream = new MemoryStream())
            {
                tile.Save(outputStream, encoder, encoderParameters);

                HttpContext.Current.Response.AddHeader("Content-Length", outputStream.Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
                outputStream.WriteTo(HttpContext.Current.Response.OutputStream);
            }

            // The tile is always cached, with no "(temp)" exception. Replace-then-add works as
            // elsewhere, and the cache then owns tile.
            lock (HttpContext.Current.Application["lock_hduserpictures"])
            {
                if (((Hashtable)HttpContext.Current.Application["hduserpictures"]).ContainsKey(cacheKey))
                {
                    ((Bitmap)((Hashtable)HttpContext.Current.Application["hduserpictures"])[cacheKey]).Dispose();
                    ((Hashtable)HttpContext.Current.Application["hduserpictures"]).Remove(cacheKey);
                }

                ((Hashtable)HttpContext.Current.Application["hduserpictures"]).Add(cacheKey, tile);
            }

            scaleGraphics.Dispose();
            tileGraphics.Dispose();
            scaledStream.Dispose();
            scaled.Dispose();
            scaledImage.Dispose();
            source.Dispose();
        }
    }

    /// <summary>
    /// Returns a new width-by-height Bitmap holding a rounded rectangle with corner size 6.
    /// fillColor and borderColor are hex strings without the leading #, which is added here. The
    /// caller owns the returned Bitmap.
    /// </summary>
    static internal Bitmap CreateRoundedBitmap(string fillColor, string borderColor, int width, int height)
    {
        var bitmap = new Bitmap(width, height);
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            // The pen keeps its default width of 1, so the shape is inset by one pixel on each
            // side.
            using (var pen = new Pen(ColorTranslator.FromHtml("#" + borderColor)))
                DrawRoundedRectangle(graphics, new Rectangle(0, 0, width, height),
                    6, pen,
                    ColorTranslator.FromHtml("#" + fillColor));
        }
        return bitmap;
    }
    /// <summary>
    /// Builds a closed path of four corner arcs, fills it with a vertical gradient and then
    /// outlines it with pen. Bounds shrink by the pen width rounded up, so a 100x30 rectangle with
    /// a 1-pixel pen becomes (1,1,98,28). The radius is passed as each arc's width and height, so
    /// it acts as the arc diameter. The caller's pen has its caps set to round.
    /// </summary>
    static void DrawRoundedRectangle(Graphics graphics, Rectangle bounds, int radius, Pen pen, Color fillColor)
    {
        var penWidth = Convert.ToInt32(Math.Ceiling((double)pen.Width));
        bounds = Rectangle.Inflate(bounds, -penWidth, -penWidth);
        pen.EndCap = pen.StartCap = LineCap.Round;

        var path = new GraphicsPath();
        // Arcs run clockwise from the top-left corner (180 to 270 degrees) through top-right,
        // bottom-right and bottom-left. Each arc is joined to the previous one by a straight edge,
        // and CloseAllFigures adds the final left edge.
        path.AddArc(bounds.X, bounds.Y, radius, radius,
            180, 90);

        path.AddArc(bounds.X + bounds.Width - radius, bounds.Y, radius, radius,
            270, 90);
        path.AddArc(bounds.X + bounds.Width - radius, bounds.Y + bounds.Height - radius, radius, radius,
            0, 90);
        path.AddArc(bounds.X, bounds.Y + bounds.Height - radius, radius, radius,
            90, 90);
        path.CloseAllFigures();

        // The 90-degree gradient runs from fillColor at the top to the border color at the bottom.
        // It spans a rectangle of the inset size placed at the origin.
        using (var brush = new LinearGradientBrush(new Rectangle(0, 0, bounds.Width, bounds.Height),
            fillColor, pen.Color, 90f))
            graphics.FillPath(brush, path);

        // The outline is drawn after the fill so it stays on top of it.
        graphics.DrawPath(pen, path);

    }
    static internal void ResetUserPictures(string domain, string userName, int userId)
    {
        HttpContext context = HttpContext.Current;

        // The version dictionary is created on first use, unlike the picture caches, which must
        // already exist.
        if (context.Application["UserThumbnailVersions"] == null)
        {
            context.Application["UserThumbnailVersions"] = new Dictionary<string, int>();
        }

        // The name key uses domain and userName exactly as passed, joined by a backslash and not
        // lowercased. The first reset of corp\ann stores 1, and the next one stores 2.
        if (!string.IsNullOrEmpty(domain) && !string.IsNullOrEmpty(userName))
        {
            if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(domain + "\\" + userName))
            {
                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[domain + "\\" + userName] =
                    ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[domain + "\\" + userName] + 1;
            }
            else
            {
                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(domain + "\\" + userName, 1);
            }
        }

        // Change id-based thumbnail version number
        if (userId != 0)
        {
            if (((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).ContainsKey(userId.ToString()))
            {
                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userId.ToString()] =
                    ((Dictionary<string, int>)context.Application["UserThumbnailVersions"])[userId.ToString()] + 1;
            }
            else
            {
                ((Dictionary<string, int>)context.Application["UserThumbnailVersions"]).Add(userId.ToString(), 1);
            }
        }

        // Clear metro pictures
        if (!string.IsNullOrEmpty(userName))
        {
            // Eviction needs userName plus either a domain or an id, mirroring how
            // WriteMetroPicture builds its key.
            if (!string.IsNullOrEmpty(domain) || userId != 0)
            {
                // Rebuilds the lowercased prefix of WriteMetroPicture's cache key, without size or
                // half marker, so every size and width is matched. Example: "ann" in "CORP" gives
                // "anncorp", which matches "anncorp-96" and "anncorp-48_|ishalf|".
                string key = userName.ToLower() +
                    (domain == "" && userId != 0 ? userId.ToString() : domain.ToLower());

                lock (HttpContext.Current.Application["lock_metropictures"])
                {
                    Hashtable pictures = (Hashtable)HttpContext.Current.Application["metropictures"];
                    var keysToRemove = new List<string>();
                    // Matching keys are collected first and removed afterwards, because a
                    // Hashtable cannot be modified while it is being enumerated. A key matches if
                    // it contains the prefix anywhere.
                    foreach (DictionaryEntry entry in pictures)
                    {
                        if (entry.Key.ToString().IndexOf(key) > -1)
                        {
                            keysToRemove.Add(entry.Key.ToString());
                        }
                    }
                    foreach (string keyToRemove in keysToRemove)
                    {
                        pictures.Remove(keyToRemove);
                    }
                    HttpContext.Current.Application["metropictures"] = pictures;
                }
            }
        }

        // Instead of being cleared in place, the ticketmozaiek cache is replaced by a new empty
        // dictionary while its own lock is held.
        lock (context.Application["lock_ticketmozaiek"])
        {
            // Clear ticket mozaiek cache
            context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();
        }
    }
}
