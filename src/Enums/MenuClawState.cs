namespace AngryChef.Enums
{
    /// <summary>
    /// The steps of the claw on the menu screen. None, the default, leaves the claw still.
    /// </summary>
    public enum MenuClawState
    {
        None,
        Start,
        Down,
        Up,
        LeftOrRight,
        Flee,
        FleeWithFruit
    }
}
