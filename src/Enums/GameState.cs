namespace AngryChef.Enums
{
    /// <summary>
    /// The state of a round. None, the default, is the state before any round has begun.
    /// </summary>
    public enum GameState
    {
        None,
        Ready,
        Start,
        Playing,
        Pause,
        SaveMe,
        Revive,
        Finish
    }
}
