namespace AngryChef.Enums
{
    /// <summary>
    /// The stages of the boss fight, from its entrance to its flight.
    /// </summary>
    public enum BossState
    {
        ToAppear,
        ToGears,
        ToArmToDown,
        ToArmToUp,
        ToArmToDrop,
        ToBomb,
        ToBombBoss,
        ToBodyToDrop,
        ToFlee,
        ToUpAsChefDeath
    }
}
