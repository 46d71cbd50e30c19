namespace Zenleno.Web.UI.WebControls
{
    /// <summary>
    /// How the background picture repeats in the content cells.
    /// </summary>
    public enum RepeatStyles
    {
        Repeat,
        NoRepeat,
        X_Repeat,
        Y_Repeat
    }
}
