namespace AngryChef.Enums
{
    /// <summary>
    /// The unbeaten mode earned by three kills of one obstacle kind. ChefSprite casts the
    /// obstacle index straight to this type, so 0 to 4 line up with ObstructionCategory:
    /// BossBullet (4) gives BeatBoss. None must stay at 5 or above.
    /// </summary>
    public enum UnbeatenCategory
    {
        Green = 0,
        Ghost = 1,
        Propeller = 2,
        Plunger = 3,
        BeatBoss = 4,
        None = 5
    }
}
