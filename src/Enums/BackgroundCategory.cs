namespace AngryChef.Enums
{
    /// <summary>
    /// The kinds of scrolling background sprite. PlayScreen asks for Sand and Instrument, which
    /// BackgroundSprite knows as Double and Normal, so each pair shares one value.
    /// </summary>
    public enum BackgroundCategory
    {
        Normal,
        Double,
        BorderLeft,
        BorderRight,
        Front,
        Sand = Double,
        Instrument = Normal
    }
}
