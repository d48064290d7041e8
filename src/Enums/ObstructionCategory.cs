namespace AngryChef.Enums
{
    /// <summary>
    /// The kinds of obstacle. The first five, 0 to 4, index the chef's kill counts, the energy
    /// tank labels and the colour effects, and UnbeatenCategory lines up with them; the rest
    /// must stay at 5 or above.
    /// </summary>
    public enum ObstructionCategory
    {
        Monkey = 0,
        Cockroach = 1,
        Spider = 2,
        Housefly = 3,
        BossBullet = 4,
        Flower = 5,
        Stump = 6,
        Stone = 7,
        Plunger = 8,
        None = 9
    }
}
