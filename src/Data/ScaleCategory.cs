namespace AngryChef_Data
{
    /// <summary>
    /// How a particle's scale changes over its life, worked out from which of the Orignal and
    /// Middle scale ranges an effect sets.
    /// </summary>
    public enum ScaleCategory
    {
        None,
        OnlyIncrease,
        OnlyDecrease,
        Both
    }
}
