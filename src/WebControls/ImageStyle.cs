namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// Which picture an item shows: the big one above its text, the small one beside it, or none.
    /// </summary>
    public enum ImageStyle
    {
        Big,
        Small,
        None
    }
}
