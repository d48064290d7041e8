/*
 * Wraps the shared AudioManager in one static method per game sound, so callers name an action
 * instead of passing key strings. Music goes through PlayMusic and StopMusic, and short effects go
 * through PlaySoundEffect with Stop, Pause and Resume counterparts. Each pair is linked only by
 * using the same key string, so renaming the key in one method but not its partner leaves the
 * partner acting on a different sound. No state is kept here; every call is forwarded to
 * AudioManager.Current at the moment it is made.
 */
using AEMobile.Android.GameFramework;
namespace AngryChef.Helpers
{
    public static class AudioHelper
	{
        #region Splash Audio
        /// <summary>
        /// Passes no loop argument, unlike the boss music, so looping is left to PlayMusic's
        /// default.
        /// </summary>
        public static void PlaySPLASHBGM()
        {
            AudioManager.Current.PlayMusic("SPLASH_BGM");
        }
        public static void StopSPLASHBGM()
        {
            AudioManager.Current.StopMusic("SPLASH_BGM");

        }

        #endregion


        #region BOSS BGM
        /// <summary>
        /// Passes loop: true, so the boss theme repeats until StopBOSSBGM is called with the same
        /// key.
        /// </summary>
        public static void PlayBOSSBGM()
        {
            AudioManager.Current.PlayMusic("BOSS_BGM", loop : true);
        }

        public static void StopBOSSBGM()
        {
            AudioManager.Current.StopMusic("BOSS_BGM");
        }
        #endregion

        /// <summary>
        /// Button presses and the back key both map to the BUTTON_CLICK key.
        /// </summary>
        public static void PlayBtnClickSound()
        {
            AudioManager.Current.PlaySoundEffect("BUTTON_CLICK");
        }

        /// <summary>
        /// Uses the same key as PlayBtnClickSound, so the back key sounds like a button. Giving it
        /// a sound of its own only needs this one key changed.
        /// </summary>
        public static void PlayBackKeySound()
        {
            AudioManager.Current.PlaySoundEffect("BUTTON_CLICK");
        }

        public static void PlayNewRecord()
        {
            AudioManager.Current.PlaySoundEffect("Finish_NewRecord");
        }

        #region Chef Sound
        public static void PlayChefAwaked()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_AWAKED");
        }

        public static void PlayChefGrunt()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_GRUNT");
        }

        /// <summary>
        /// Stop, Pause and Resume all act on the CHEF_GRUNT key that PlayChefGrunt starts.
        /// </summary>
        public static void StopChefGrunt()
        {
            AudioManager.Current.StopSoundEffect("CHEF_GRUNT");
        }

        public static void PauseChefGrunt()
        {
            AudioManager.Current.PauseSoundEffect("CHEF_GRUNT");
        }

        public static void ResumeChefGrunt()
        {
            AudioManager.Current.ResumeSoundEffect("CHEF_GRUNT");
        }

        #endregion

        public static void PlayPlayButton()
        {
            AudioManager.Current.PlaySoundEffect("PLAY");
        }
        
        public static void PlayRoofFall()
        {
            AudioManager.Current.PlaySoundEffect("ROOF_FALL");
        }

        #region boss_Sound
        /// <summary>
        /// The boss effects are fired one-shot. Only BOSS_BOMB_FIRE has a stop counterpart.
        /// </summary>
        public static void PlayBOSS_ARM_BOMB()
        {
            AudioManager.Current.PlaySoundEffect("BOSS_ARM_BOMB");
        }

        public static void PlayBOSS_BOMB_FIRE()
        {
            AudioManager.Current.PlaySoundEffect("BOSS_BOMB_FIRE");
        }

        /// <summary>
        /// Stops the sound started by PlayBOSS_BOMB_FIRE; both methods use the key BOSS_BOMB_FIRE.
        /// </summary>
        public static void StopBOSS_BOMB_FIRE()
        {
            AudioManager.Current.StopSoundEffect("BOSS_BOMB_FIRE");
        }

        public static void PlayBOSS_BULLET()
        {
            AudioManager.Current.PlaySoundEffect("BOSS_BULLET");
        }

        public static void PlayBOSS_GEAR()
        {
            AudioManager.Current.PlaySoundEffect("BOSS_GEAR");
        }

        public static void PlayBOSS_THROW_BOMB()
        {
            AudioManager.Current.PlaySoundEffect("BOSS_THROW_BOMB");
        }

        public static void PlayBOSS_WARNING()
        {
            AudioManager.Current.PlaySoundEffect("BOSS_WARNING");
        }
        #endregion

        

        public static void PlayChefDeath()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_DEATH");
        }

        public static void PlayChefFootsteps()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_FOOTSTEPS");

        }

        public static void PlayChefGetShield()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_GET_SHIELD");
        }

        public static void PlayChefJump()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_JUMP");
        }

        public static void PlayChefJumpKill()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_JUMPKILL");
        }

        public static void PlayChefLanding()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_LANDING");
        }

        public static void PlayCHEF_REVIVE()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_REVIVE");
        }

        #region Running
        /// <summary>
        /// The running sound is started with loop: true, so it continues until StopChefRunning.
        /// Stop and Resume must use the identical key to reach it.
        /// </summary>
        public static void PlayChefRunning()
        {
            AudioManager.Current.PlaySoundEffect("CHEF_RUNNING" , loop : true);
        }
        public static void StopChefRunning()
        {
            AudioManager.Current.StopSoundEffect("CHEF_RUNNING");
        }
        public static void ResumeChefRunning()
        {
            AudioManager.Current.ResumeSoundEffect("CHEF_RUNNING");
        }
        #endregion

        #region Monster Sound
        /// <summary>
        /// Each monster has an attack key, which can also be stopped, and a death key, which is
        /// only played.
        /// </summary>
        public static void PlayCockroachAttack()
        {
            AudioManager.Current.PlaySoundEffect("COCKROACH_ATTACK");
        }

        public static void StopCockroachAttack()
        {
            AudioManager.Current.StopSoundEffect("COCKROACH_ATTACK");
        }

        public static void PlayCockroachDeath()
        {
            AudioManager.Current.PlaySoundEffect("COCKROACH_DEATH");
        }

        public static void PlayFlowerAttack()
        {
            AudioManager.Current.PlaySoundEffect("FLOWER_ATTACK");
        }

        public static void StopFlowerAttack()
        {
            AudioManager.Current.StopSoundEffect("FLOWER_ATTACK");
        }

        public static void PlayFlowerDeath()
        {
            AudioManager.Current.PlaySoundEffect("FLOWER_DEATH");
        }

        public static void PlayHouseflyAttack()
        {
            AudioManager.Current.PlaySoundEffect("HOUSEFLY_ATTACK");
        }

        public static void StopHouseflyAttack()
        {
            AudioManager.Current.StopSoundEffect("HOUSEFLY_ATTACK");
        }

        public static void PlayHouseflyDeath()
        {
            AudioManager.Current.PlaySoundEffect("HOUSEFLY_DEATH");
        }

        public static void PlayMonkeyAttack()
        {
            AudioManager.Current.PlaySoundEffect("MONKEY_ATTACK");
        }

        public static void StopMonkeyAttack()
        {
            AudioManager.Current.StopSoundEffect("MONKEY_ATTACK");
        }

        public static void PlayMonkeyDeath()
        {
            AudioManager.Current.PlaySoundEffect("MONKEY_DEATH");
        }

        /// <summary>
        /// The spider attack uses the key SPIDER_ATTACH in both the play and stop methods, so the
        /// two must stay identical.
        /// </summary>
        public static void PlaySpiderAttack()
        {
            AudioManager.Current.PlaySoundEffect("SPIDER_ATTACH");
        }

        public static void StopSpiderAttack()
        {
            AudioManager.Current.StopSoundEffect("SPIDER_ATTACH");
        }

        public static void PlaySpiderDeath()
        {
            AudioManager.Current.PlaySoundEffect("SPIDER_DEATH");
        }

        public static void PlayStumpAttack()
        {
            AudioManager.Current.PlaySoundEffect("STUMP_ATTACK");
        }

        public static void StopStumpAttack()
        {
            AudioManager.Current.StopSoundEffect("STUMP_ATTACK");
        }

        public static void PlayStumpDeath()
        {
            AudioManager.Current.PlaySoundEffect("STUMP_DEATH");
        }

        public static void PlayStoneAttack()
        {
            AudioManager.Current.PlaySoundEffect("STONE_ATTACK");
        }

        public static void StopStoneAttack()
        {
            AudioManager.Current.StopSoundEffect("STONE_ATTACK");
        }

        public static void PlayStoneDeath()
        {
            AudioManager.Current.PlaySoundEffect("STONE_DEATH");
        }
        #endregion


        #region Plunger
        /// <summary>
        /// Plunger death is a one-shot effect with no stop counterpart.
        /// </summary>
        public static void PlayPLUNGER_DEATH()
        {
            AudioManager.Current.PlaySoundEffect("PLUNGER_DEATH");
        }
        #endregion

        /// <summary>
        /// Popup sounds are one-shot effects with no stop counterparts.
        /// </summary>
        public static void PlayPOPUP_FINISH()
        {
            AudioManager.Current.PlaySoundEffect("POPUP_FINISH");
        }


        public static void PlayPOPUP_SAVEME()
        {
            AudioManager.Current.PlaySoundEffect("POPUP_SAVEME");
        }

        /// <summary>
        /// HIGH_SCORE is a separate key from the Finish_NewRecord key played by PlayNewRecord.
        /// </summary>
        public static void PlayHighScore()
        {
            AudioManager.Current.PlaySoundEffect("HIGH_SCORE");
        }
	}
}
