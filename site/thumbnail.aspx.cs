/*
 * Hands the whole thumbnail request to Thumbnailaspx.Load with the page's event arguments.
 */
using System;
using GARTATRO;

public partial class Thumbnail : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Thumbnailaspx.Load(sender, e);
    }
}
