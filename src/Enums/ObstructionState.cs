namespace AngryChef.Enums
{
    /// <summary>
    /// The state of one obstacle.
    /// </summary>
    public enum ObstructionState
    {
        Normal,
        Attack,
        Death
    }
}
