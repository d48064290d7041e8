/*
 * Holds the player's saved preferences, counters and shield totals for data-contract
 * serialization; every field is a DataMember.
 */
using AEMobile.Android.GameFramework;
using System.Runtime.Serialization;

namespace AngryChef.Common
{
    [DataContract]
    public class Settings
    {
        /// <summary>
        /// Defaults for a newly constructed instance: music, sound, vibration and both help screens
        /// on, and five shields. Fields not set here, such as IsParticleOpen, RateScreenShown,
        /// IsRateUs and BuyShieldCount, start at false or 0.
        /// </summary>
        public Settings()
        {
            IsMusicOpen = true;
            IsSoundEffectOpen = true;
            IsVibrateOpen = true;
            IsFirstPlayShowHelp0 = true;
            IsFirstPlayShowHelp1 = true;
            LaunchCount = 0;
            TotalShieldCount = 5;
            GameMode = GameMode.Default;
        }

        [DataMember]
		public bool IsMusicOpen;

        [DataMember]
		public bool IsSoundEffectOpen;

        [DataMember]
		public bool IsVibrateOpen;

        [DataMember]
		public bool IsParticleOpen;

        [DataMember]
		public bool IsFirstPlayShowHelp0;

        [DataMember]
		public bool IsFirstPlayShowHelp1;

		[DataMember]
		public int LaunchCount;
		[DataMember]
		public bool RateScreenShown;
		[DataMember]
		public bool IsRateUs;
        
        [DataMember]
        public GameMode GameMode;

        [DataMember]
        public int BuyShieldCount;
        
        [DataMember]
        public int TotalShieldCount;
    }

}
