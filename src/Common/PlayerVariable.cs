using System.Collections.Generic;
using System.Runtime.Serialization;
using AngryChef.Enums;
using Microsoft.Xna.Framework;

namespace AngryChef.Common
{
    /// <summary>
    /// The state of the round in play, saved under "PlayerVariable" whenever the game is
    /// deactivated so PlayScreen can rebuild the round from it. Persisted via DataContract
    /// serialization, so only the fields marked DataMember survive a save and load.
    /// </summary>
    [DataContract]
    public class PlayerVariable
    {
        #region Round

        /// <summary>
        /// The round's score. Only ScoreSprite raises it, from the distance run.
        /// </summary>
        [DataMember]
        public long TotalScorePerRounds;

        /// <summary>
        /// Set by ScoreSprite while it shows that the best score has been passed.
        /// </summary>
        [DataMember]
        public bool IsNewHighestScore;

        /// <summary>
        /// The level of the score in Config.ScoreLevel, which picks the obstacle odds.
        /// </summary>
        [DataMember]
        public int DifficultLevel;

        /// <summary>
        /// The distance scrolled this frame and in the whole round.
        /// </summary>
        [DataMember]
        public float DeltaDistance;

        [DataMember]
        public float JourneyPerRounds;

        [DataMember]
        public float Speed;

        /// <summary>
        /// Speed as a share of the full speed of 600.
        /// </summary>
        [DataMember]
        public float SpeedPercent;

        [DataMember]
        public Vector2 SpriteDirection;

        [DataMember]
        public Vector2 MoveDistance;

        [DataMember]
        public float DelayTimeToState;

        [DataMember]
        public bool IsNewPlayerVariable;

        [DataMember]
        public bool IsNewMilestone;

        [DataMember]
        public bool IsStopBackgroundMove;

        [DataMember]
        public List<List<Vector2>> BackgroundSpritePostions;

        [DataMember]
        public bool IsShakeLeftBorder;

        [DataMember]
        public bool IsShakeRightBorder;

        [DataMember]
        public bool IsPlayBossMusic;

        [DataMember]
        public bool IsPlayObstacleMusic;

        [DataMember]
        public bool IsPlayRunningSound;

        #endregion Round

        #region Chef

        [DataMember]
        public ChefState ChefCurrentState;

        [DataMember]
        public bool ChefShieldEnabled;

        [DataMember]
        public bool IsUnbeaten;

        [DataMember]
        public bool IsResetRuningPos;

        [DataMember]
        public bool IsKnifeShow;

        /// <summary>
        /// The energy tank in use when the round was saved: the number of filled slots and the
        /// name of the first, whose first character is the obstacle index.
        /// </summary>
        [DataMember]
        public int EnergyTankCount;

        [DataMember]
        public string EnergyTankName;

        [DataMember]
        public Vector2 ShieldSpritePosition;

        [DataMember]
        public bool IsShowShieldInMinScore;

        [DataMember]
        public bool IsShowShieldInAvgScore;

        #endregion Chef

        #region Obstacle

        [DataMember]
        public bool IsObstructionAttack;

        [DataMember]
        public bool IsSetObstructionAttack;

        [DataMember]
        public bool IsKillObstruction;

        [DataMember]
        public bool IsClearLastObstacle;

        [DataMember]
        public int KillObstacleCount;

        [DataMember]
        public int KillSameObstacleCount;

        [DataMember]
        public string LatestKillObstacleString;

        #endregion Obstacle

        #region Boss

        [DataMember]
        public BossState BossCurrentState;

        [DataMember]
        public BossState BossLatestState;

        [DataMember]
        public int BossKillCount;

        [DataMember]
        public int BossResidualBlood;

        [DataMember]
        public bool IsBossAttack;

        [DataMember]
        public bool IsBossFlee;

        [DataMember]
        public bool IsKillBoss;

        [DataMember]
        public bool IsBossOnActivated;

        [DataMember]
        public bool IsShowBossOnActivated;

        [DataMember]
        public bool IsBossLeftArmMissing;

        [DataMember]
        public bool IsBossRightArmMissing;

        [DataMember]
        public bool IsBossArmAttack;

        [DataMember]
        public bool IsBossArmFlee;

        [DataMember]
        public bool IsKillBossArm;

        [DataMember]
        public bool IsShowBossArmOnActivated;

        [DataMember]
        public int KillBossArmCount;

        [DataMember]
        public int HitBossArmTimes;

        #endregion Boss
    }
}
