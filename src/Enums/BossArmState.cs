namespace AngryChef.Enums
{
    /// <summary>
    /// Where the boss arm is heading.
    /// </summary>
    public enum BossArmState
    {
        ToRight,
        ToLeft,
        ToDown,
        ToUp,
        ToCollision,
        ToUpSinceChefDeath
    }
}
