namespace AngryChef.Enums
{
    /// <summary>
    /// The decorations drifting over the play background: two cloud sets, two jellyfish sets and
    /// two star sets, each made once when the run has climbed far enough.
    /// </summary>
    public enum AdornmentCategory
    {
        Cloud1,
        Cloud2,
        Jellyfish1,
        Jellyfish2,
        Star1,
        Star2
    }
}
