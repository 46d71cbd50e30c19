namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// Where the background picture stands in the content cells.
    /// </summary>
    public enum BackGroundPositions
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
