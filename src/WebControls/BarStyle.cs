namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// The skins that PririNia.Skin applies; None leaves the colours as they are set.
    /// </summary>
    public enum BarStyle
    {
        None,
        Violet,
        Outlook,
        Metal,
        Crystal,
        GrassLand,
        Sunflower,
        Rose,
        Mist,
        Tiger
    }
}
