namespace AngryChef.Enums
{
    /// <summary>
    /// What the chef is doing. Run is the name PlayScreen tests before a jump and Running the
    /// name the rest of the game sets, so the two share one value.
    /// </summary>
    public enum ChefState
    {
        Running,
        Jumping,
        Unbeaten,
        Death,
        Revive,
        Run = Running
    }
}
