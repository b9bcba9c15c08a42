using System.Drawing;

namespace GARTATRO
{
    /// <summary>
    /// Pictures of users: hands on to PictureRenderer (App_Code/PictureRenderer.cs).
    /// </summary>
    public static class UserPictureHelper
    {
        /// <summary>
        /// A rounded tile filled with fillColor fading to borderColor (hex colors without '#'), e.g. the
        /// background of a user's initials.
        /// </summary>
        public static Bitmap CreateInitiales(string fillColor, string borderColor, int width, int height)
        {
            return PictureRenderer.CreateRoundedBitmap(fillColor, borderColor, width, height);
        }
    }
}
