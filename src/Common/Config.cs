using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace AngryChef.Common
{
    /// <summary>
    /// Tuning values for play on the 480x800 portrait screen. Positions are in screen pixels,
    /// directions are multiplied by a speed in pixels per second, and the *Pby tables are
    /// percentages compared with Random.Next(100).
    /// </summary>
    public static class Config
    {
        #region Screen

        public static readonly Vector2 ScreenCenter = new Vector2(240, 400);

        /// <summary>
        /// One border tile step: the border tiles are 800 high and follow each other straight
        /// down.
        /// </summary>
        public static readonly Vector2 OffsetPosition_800 = new Vector2(0, 800);

        #endregion Screen

        #region Scroll

        /// <summary>
        /// The scroll direction at full speed. Obstacles are made and hit only while its Y is 0 or
        /// more; its negative marks the chef's death and twice its value the unbeaten run.
        /// </summary>
        public static readonly Vector2 FirstPlayingDirection = new Vector2(0, 1);

        /// <summary>
        /// The direction at the start of a round, from which PlaySpeedUp climbs to
        /// FirstPlayingDirection by FirstPlayingDeltaDirection a step (20 steps).
        /// </summary>
        public static readonly Vector2 FirstPlayingMinDirection = new Vector2(0, 0);

        public static readonly Vector2 FirstPlayingDeltaDirection = new Vector2(0, 0.05f);

        #endregion Scroll

        #region Adornment

        /// <summary>
        /// The clouds drift sideways; the sign of X is flipped for the side they drift to.
        /// </summary>
        public static readonly Vector2 CloudDirection1 = new Vector2(1, 0);

        public static readonly Vector2 CloudDirection2 = new Vector2(1, 0);

        /// <summary>
        /// Each jellyfish takes a random direction between Min and Max, so Min must not exceed Max
        /// on either axis. The direction is subtracted from its position, so they rise.
        /// </summary>
        public static readonly Vector2 JellyfishMinDirection1 = new Vector2(0.3f, 0.5f);

        public static readonly Vector2 JellyfishMaxDirection1 = new Vector2(1, 1);

        public static readonly Vector2 JellyfishMinDirection2 = new Vector2(0.3f, 0.5f);

        public static readonly Vector2 JellyfishMaxDirection2 = new Vector2(1, 1);

        #endregion Adornment

        #region Setting Panel

        /// <summary>
        /// The path of the settings and rating panel as it slides in: from its start at (0, -580)
        /// down to rest at (0, 0), with a small overshoot.
        /// </summary>
        public static readonly List<Vector2> SettingExpansionVectors = new List<Vector2>
        {
            new Vector2(0, -580),
            new Vector2(0, 120),
            new Vector2(0, -40),
            new Vector2(0, 0)
        };

        /// <summary>
        /// The path as it slides out: from the rest point up past Y = -780, where the screen
        /// closes.
        /// </summary>
        public static readonly List<Vector2> SettingCloseVectors = new List<Vector2>
        {
            new Vector2(0, 0),
            new Vector2(0, 60),
            new Vector2(0, -900)
        };

        #endregion Setting Panel

        #region Chef

        /// <summary>
        /// The point the chef flies to when it dies, before it falls off the screen.
        /// </summary>
        public static readonly Vector2 ChefDeathPosition = new Vector2(240, 400);

        #endregion Chef

        #region Difficulty

        /// <summary>
        /// The score at which each difficulty level begins: level i runs from ScoreLevel[i] up to
        /// ScoreLevel[i + 1], and the last level has no end. Every *Pby table below has one entry
        /// per level.
        /// </summary>
        public static readonly int[] ScoreLevel = new int[] { 0, 1000, 3000, 6000, 10000, 15000, 21000, 28000 };

        /// <summary>
        /// The chance that the next obstacle is one to jump over or dodge (Flower, Housefly,
        /// Stump, Stone) rather than one to kill (Cockroach, Monkey, Spider).
        /// </summary>
        public static readonly int[] JumpDodgePby = new int[] { 50, 50, 50, 50, 50, 50, 50, 50 };

        /// <summary>
        /// The chance that the next obstacle is the same kind as the last one.
        /// </summary>
        public static readonly int[] MonkeySamePby = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

        public static readonly int[] CockroachSamePby = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

        public static readonly int[] SpiderSamePby = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

        public static readonly int[] HouseflySamePby = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

        public static readonly int[] FlowerSamePby = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

        public static readonly int[] StumpSamePby = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

        public static readonly int[] StoneSamePby = new int[] { 10, 10, 10, 10, 10, 10, 10, 10 };

        /// <summary>
        /// Rising thresholds for a new kind of obstacle: Flower up to FlowerProducePby, then
        /// Housefly, then Stump, and Stone above; Cockroach up to CockroachProducePby, then
        /// Monkey, and Spider above.
        /// </summary>
        public static readonly int[] FlowerProducePby = new int[] { 25, 25, 25, 25, 25, 25, 25, 25 };

        public static readonly int[] HouseflyProducePby = new int[] { 50, 50, 50, 50, 50, 50, 50, 50 };

        public static readonly int[] StumpProducePby = new int[] { 75, 75, 75, 75, 75, 75, 75, 75 };

        public static readonly int[] CockroachProducePby = new int[] { 33, 33, 33, 33, 33, 33, 33, 33 };

        public static readonly int[] MonkeyProducePby = new int[] { 66, 66, 66, 66, 66, 66, 66, 66 };

        /// <summary>
        /// Shares used after an obstacle of the same group: two of them are added together, so
        /// any two may not exceed 100.
        /// </summary>
        public static readonly int[] FlowerProducePbySim = new int[] { 33, 33, 33, 33, 33, 33, 33, 33 };

        public static readonly int[] HouseflyProducePbySim = new int[] { 33, 33, 33, 33, 33, 33, 33, 33 };

        public static readonly int[] StumpProducePbySim = new int[] { 33, 33, 33, 33, 33, 33, 33, 33 };

        public static readonly int[] CockroachProducePbySim = new int[] { 50, 50, 50, 50, 50, 50, 50, 50 };

        public static readonly int[] MonkeyProducePbySim = new int[] { 50, 50, 50, 50, 50, 50, 50, 50 };

        #endregion Difficulty

        #region Boss

        /// <summary>
        /// Where the boss's bomb starts, beside the throwing sprite; it falls to a Y from 500 to
        /// 840, so it starts above that.
        /// </summary>
        public static readonly Vector2 BombInisPosition = new Vector2(240, 200);

        public static readonly Vector2 LeftBulletPosition = new Vector2(188, 230);

        public static readonly Vector2 RightBulletPosition = new Vector2(341, 230);

        /// <summary>
        /// Where the bullets go back to after each volley, the start of their curves.
        /// </summary>
        public static readonly Vector2 LeftBulletBezierPosition = new Vector2(188, 230);

        public static readonly Vector2 RightBulletBezierPosition = new Vector2(341, 230);

        #endregion Boss

        #region Boss Arm

        /// <summary>
        /// The arm slides in from off the screen to its top pose, so the left start lies left of
        /// the left top and the right start right of the right top.
        /// </summary>
        public static readonly Vector2 LeftForelimbStartPos = new Vector2(-100, 185);

        public static readonly Vector2 RightForelimbStartPos = new Vector2(579, 185);

        public static readonly Vector2 LeftForelimbTopPos = new Vector2(105, 185);

        public static readonly Vector2 RightForelimbTopPos = new Vector2(374, 185);

        public static readonly Vector2 LeftForelimbDownPos = new Vector2(185, 380);

        public static readonly Vector2 RightForelimbDownPos = new Vector2(294, 380);

        /// <summary>
        /// The gear and the hand are placed at these offsets from the forearm.
        /// </summary>
        public static readonly Vector2 LeftGearSpriteOffsetPos = new Vector2(25, -24);

        public static readonly Vector2 RightGearSpriteOffsetPos = new Vector2(-25, -24);

        public static readonly Vector2 LeftHindlimbOffsetPos = new Vector2(60, 110);

        public static readonly Vector2 RightHindlimbOffsetPos = new Vector2(-60, 110);

        /// <summary>
        /// The arm hides once it has left the screen past these X values.
        /// </summary>
        public static readonly float LeftForelimbEndPosX = -120;

        public static readonly float RightForelimbEndPosX = 600;

        /// <summary>
        /// When the chef dies the arm rises until its Y is above this value, off the top.
        /// </summary>
        public static readonly float ForelimbToUpPosY = -250;

        #endregion Boss Arm
    }
}
