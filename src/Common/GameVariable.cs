using System.Runtime.Serialization;
using AngryChef.Enums;

namespace AngryChef.Common
{
    /// <summary>
    /// The state of the game between screens, saved under "GameVariable" whenever the game is
    /// deactivated and read back when it starts, so an interrupted round can be restored.
    /// Persisted via DataContract serialization, so only the fields marked DataMember survive a
    /// save and load.
    /// </summary>
    [DataContract]
    public class GameVariable
    {
        [DataMember]
        public GameState CurrentState;

        [DataMember]
        public GameState LatestState;

        /// <summary>
        /// Popup requests raised during play: PlayScreen opens the matching screen on its next
        /// update and clears the flag.
        /// </summary>
        [DataMember]
        public bool Finish;

        [DataMember]
        public bool Pause;

        [DataMember]
        public bool SaveMe;

        [DataMember]
        public bool Restart;

        /// <summary>
        /// Raised before the shop opens; the screen that opened it clears it on the return.
        /// </summary>
        [DataMember]
        public bool IsGoToStore;

        /// <summary>
        /// True while a round is under way, so a restart of the game restores it.
        /// </summary>
        [DataMember]
        public bool IsNeedStoreData;

        [DataMember]
        public bool IsNewGameVariable;

        /// <summary>
        /// Raised when the game comes back to the front over a popup that handles its own return.
        /// </summary>
        [DataMember]
        public bool IsWP7Activated;

        /// <summary>
        /// Raised when the player comes back from the shop.
        /// </summary>
        [DataMember]
        public bool IsWP8Activated;

        /// <summary>
        /// The type name of the screen that had the focus when the game was deactivated.
        /// </summary>
        [DataMember]
        public string FocusScreen;

        [DataMember]
        public int UseShieldCountPerRound;
    }
}
