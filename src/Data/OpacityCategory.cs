namespace AngryChef_Data
{
    /// <summary>
    /// How a particle's opacity changes over its life, worked out from which of the Orignal and
    /// Middle opacity ranges an effect sets.
    /// </summary>
    public enum OpacityCategory
    {
        None,
        OnlyIncrease,
        OnlyDecrease,
        Both
    }
}
