/*
 * Loads and unloads the art and fonts each game screen needs. Screen-specific textures are loaded
 * through a ContentManager that this helper creates itself, and are returned to the caller as a
 * dictionary keyed by short names. Gameplay, boss and shared assets are instead registered on the
 * owning GameScreen by group name with LoadSync. The constructor that takes a GameScreen fixes the
 * ScreenCategory, and LoadResources uses it to choose one private loader. UnloadResources releases
 * everything the latest ContentManager loaded, and UnloadPlayResources drops the "Play" and "Boss"
 * groups from the GameScreen.
 */
using System.Collections.Generic;
using AngryChef.Enums;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using AngryChef_Data;
using AEMobile.Android.GameFramework.UI;
using AngryChef.Common;
using System;

namespace AngryChef.Helpers
{
    /// <summary>
    /// Holds a screen's identity (name, category, owning GameScreen) and the ContentManager behind
    /// its screen textures. One instance serves one screen, since ScreenCategory is set once in the
    /// constructor and decides what LoadResources returns.
    /// </summary>
    public class ResourcesHelper
    {
        /// <summary>
        /// Set by the GameScreen constructor from GameHelper.GetGameScreenName, and must match a
        /// ScreenCategory member name, ignoring case.
        /// </summary>
        public string ScreenName { get; set; }
        /// <summary>
        /// Chooses the branch taken in LoadResources. With the parameterless constructor it stays
        /// at the enum's default value unless a caller sets it.
        /// </summary>
        public ScreenCategory ScreenCategory { get; set; }
        /// <summary>
        /// Created anew by each LoadResources call and released by UnloadResources. It stays null
        /// until the first LoadResources call, which is why UnloadResources checks it. LoadScore
        /// does not use it and takes its own manager instead.
        /// </summary>
        public ContentManager contentManager { get; set; }
        /// <summary>
        /// Target of LoadSync and UnLoad in the play and shared loaders. It is null after the
        /// parameterless constructor, so LoadPlayResources and LoadSharedResources need it set
        /// first, while UnloadPlayResources checks it.
        /// </summary>
        public GameScreen GameScreen { get; set; }

        /// <summary>
        /// Leaves every property unset. A caller must assign ScreenCategory before LoadResources,
        /// and GameScreen before the play or shared loaders.
        /// </summary>
        public ResourcesHelper()
        {
        }

        /// <summary>
        /// Derives everything from the screen in order. The name must exist before it is written
        /// back to the screen and parsed into a category.
        /// </summary>
        public ResourcesHelper(GameScreen gameScreen)
        {
            GameScreen = gameScreen;
            // The helper works out the name, so GameScreen.Name is not read here.
            ScreenName = GameHelper.GetGameScreenName(gameScreen);
            // Writes the derived name back, so the screen and this helper agree on one name.
            gameScreen.Name = ScreenName;
            // Enum.Parse is case-insensitive here, so a name such as "menuscreen" yields
            // ScreenCategory.MenuScreen. A name that matches no member throws ArgumentException,
            // and construction fails.
            ScreenCategory = (ScreenCategory)System.Enum.Parse(typeof(ScreenCategory), ScreenName, true);
        }

        /// <summary>
        /// Unloading a ContentManager disposes every asset it loaded. Textures in a dictionary
        /// returned by LoadResources must not be drawn after this call. It does nothing before the
        /// first LoadResources.
        /// </summary>
        public void UnloadResources()
        {
            if (contentManager != null)
                contentManager.Unload();
        }

        /// <summary>
        /// Builds a fresh ContentManager rooted at "Content" and returns the textures for this
        /// screen's category, keyed by the names each loader chooses. The field is overwritten on
        /// every call, so UnloadResources can only reach the most recent manager. Call it once per
        /// load and pair it with UnloadResources.
        /// </summary>
        public Dictionary<string, Texture2D> LoadResources(object context)
        {
            // context must be the AngryChefGame. With any other object, the as cast gives null and
            // reading Services throws NullReferenceException.
            contentManager = new ContentManager((context as AngryChefGame).Services, "Content");
            // This empty dictionary is what gets returned when the category matches none of the
            // cases below.
            var resources = new Dictionary<string, Texture2D>();
            // Each case calls one private loader. The loaders all use the contentManager just
            // created, so it must be assigned before this switch.
            switch (ScreenCategory)
            {
                case ScreenCategory.FinishScreen:
                    resources = LoadFinish();
                    break;
                case ScreenCategory.HelpScreen:
                    resources = LoadHelp();
                    break;
                case ScreenCategory.LoadingScreen:
                    resources = LoadLoading();
                    break;
                case ScreenCategory.MenuScreen:
                    resources = LoadMenu();
                    break;
                case ScreenCategory.PauseScreen:
                    resources = LoadPause();
                    break;
                case ScreenCategory.QuitScreen:
                    resources = LoadQuit();
                    break;
                case ScreenCategory.RatingScreen:
                    resources = LoadRating();
                    break;
                case ScreenCategory.SettingScreen:
                    resources = LoadSetting();
                    break;
                case ScreenCategory.SplashScreen:
                    resources = LoadSplash();
                    break;
                case ScreenCategory.SaveMeScreen:
                    resources = LoadSaveMe();
                    break;
                case ScreenCategory.FullADScreen:
                    resources = LoadFullAD();
                    break;
                case ScreenCategory.GetShieldScreen:
                    resources = LoadGetShield();
                    break;
            }
            return resources;
        }

        /// <summary>
        /// Registers gameplay textures on the GameScreen under group "Play", and boss parts under
        /// group "Boss". Each call gives the group, the key the screen later looks the asset up by,
        /// and the asset path. UnloadPlayResources removes both groups by these same names.
        /// </summary>
        public void LoadPlayResources()
        {
            // Chef animation frames and shield states come first. Each key is bound to one path
            // constant from Resources.
            GameScreen.LoadSync<Texture2D>("Play", "chef_fly", Resources.T_PLAY_CHEF_FLY);
            GameScreen.LoadSync<Texture2D>("Play", "chef_green_left", Resources.T_PLAY_CHEF_GREEN_LEFT);
            GameScreen.LoadSync<Texture2D>("Play", "chef_rocket", Resources.T_PLAY_CHEF_ROCKET);
            GameScreen.LoadSync<Texture2D>("Play", "death_left", Resources.T_PLAY_CHEF_DEATH_LEFT);
            GameScreen.LoadSync<Texture2D>("Play", "jumping_left", Resources.T_PLAY_CHEF_JUMPING_LEFT);
            GameScreen.LoadSync<Texture2D>("Play", "running_left", Resources.T_PLAY_CHEF_RUNNING_LEFT);
            GameScreen.LoadSync<Texture2D>("Play", "running_left_dust", Resources.T_PLAY_CHEF_RUNNING_LEFT_DUST);
            GameScreen.LoadSync<Texture2D>("Play", "chef_ghost", Resources.T_PLAY_CHEF_GHOST);
            GameScreen.LoadSync<Texture2D>("Play", "shield_live", Resources.T_PLAY_SHIELD_LIVE);
            GameScreen.LoadSync<Texture2D>("Play", "shield_revive", Resources.T_PLAY_SHIELD_REVIVE);
            GameScreen.LoadSync<Texture2D>("Play", "shield_break", Resources.T_PLAY_SHIELD_BREAK);
            GameScreen.LoadSync<Texture2D>("Play", "shield_revive_break", Resources.T_PLAY_SHIELD_REVIVE_BREAK);
            // Numbered keys follow array order. A three-element T_PLAY_COLOREFFECTS gives
            // color_effect_0, color_effect_1 and color_effect_2, and an empty array adds none.
            for (int i = 0; i < Resources.T_PLAY_COLOREFFECTS.Length; i++)
            {
                GameScreen.LoadSync<Texture2D>("Play", "color_effect_" + i, Resources.T_PLAY_COLOREFFECTS[i]);
            }

            // Obstacle and enemy sprites, followed below by their matching death frames. The key
            // names pair them up, for example cockroach_left with cockroach_death.
            GameScreen.LoadSync<Texture2D>("Play", "branch", Resources.T_PLAY_BRANCH);
            GameScreen.LoadSync<Texture2D>("Play", "cockroach_left", Resources.T_PLAY_COCKROACH_LEFT);
            GameScreen.LoadSync<Texture2D>("Play", "flower_left", Resources.T_PLAY_FLOWER_LEFT);
            GameScreen.LoadSync<Texture2D>("Play", "plunger", Resources.T_PLAY_HOUSEFLY_ARMS);
            GameScreen.LoadSync<Texture2D>("Play", "housefly_left", Resources.T_PLAY_HOUSEFLY_LEFT);
            GameScreen.LoadSync<Texture2D>("Play", "monkey_left", Resources.T_PLAY_MONKEY_LEFT);
            GameScreen.LoadSync<Texture2D>("Play", "spider", Resources.T_PLAY_SPIDER);
            GameScreen.LoadSync<Texture2D>("Play", "spider_line", Resources.T_PLAY_SPIDER_LINE);
            GameScreen.LoadSync<Texture2D>("Play", "stone", Resources.T_PLAY_STONE);
            GameScreen.LoadSync<Texture2D>("Play", "stump", Resources.T_PLAY_STUMP);

            GameScreen.LoadSync<Texture2D>("Play", "cockroach_death", Resources.T_PLAY_COCKROACH_DEATH);
            GameScreen.LoadSync<Texture2D>("Play", "flower_death", Resources.T_PLAY_FLOWER_DEATH);
            GameScreen.LoadSync<Texture2D>("Play", "housefly_death", Resources.T_PLAY_HOUSEFLY_DEATH);
            GameScreen.LoadSync<Texture2D>("Play", "monkey_death", Resources.T_PLAY_MONKEY_DEATH);
            GameScreen.LoadSync<Texture2D>("Play", "plunger_death", Resources.T_PLAY_PLUNGER_DEATH);
            GameScreen.LoadSync<Texture2D>("Play", "spider_death", Resources.T_PLAY_SPIDER_DEATH);
            GameScreen.LoadSync<Texture2D>("Play", "stone_death", Resources.T_PLAY_STONE_DEATH);
            GameScreen.LoadSync<Texture2D>("Play", "stump_death", Resources.T_PLAY_STUMP_DEATH);

            // Same numbering scheme as the colour effects, with keys lb_obs_0 up to the array
            // length minus one.
            for (int i = 0; i < Resources.LB_OBS.Length; i++)
            {
                GameScreen.LoadSync<Texture2D>("Play", "lb_obs_" + i, Resources.LB_OBS[i]);
            }

            // A single texture registered under score_number.
            GameScreen.LoadSync<Texture2D>("Play", "score_number", Resources.T_PLAY_SCORE_NUMBER);

            // Pause and protect button images, including the pressed state of the pause button.
            GameScreen.LoadSync<Texture2D>("Play", "btn_pause", Resources.T_PLAY_BTN_PAUSE);
            GameScreen.LoadSync<Texture2D>("Play", "btn_pause_press", Resources.T_PLAY_BTN_PAUSE_PRESS);
            GameScreen.LoadSync<Texture2D>("Play", "btn_protect", Resources.T_PLAY_BTN_PROTECT);


            // Boss assets go into their own "Boss" group so they can be unloaded on their own.
            // UnloadPlayResources removes it together with "Play".
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_KILL_KNIFE", Resources.T_PLAY_BOSS_KILL_KNIFE);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_SMOKING_HEAD", Resources.T_PLAY_BOSS_SMOKING_HEAD);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_RIGHT_HINDLIMB", Resources.T_PLAY_BOSS_RIGHT_HINDLIMB);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_LEFT_FORELIMB", Resources.T_PLAY_BOSS_LEFT_FORELIMB);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_GEAR", Resources.T_PLAY_BOSS_GEAR);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_BODY", Resources.T_PLAY_BOSS_BODY);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_LEFT", Resources.T_PLAY_BOSS_LEFT);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_RIGHT", Resources.T_PLAY_BOSS_RIGHT);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_BOTTOM", Resources.T_PLAY_BOSS_BOTTOM);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_CHIMNEY", Resources.T_PLAY_BOSS_CHIMNEY);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_BULLET", Resources.T_PLAY_BOSS_BULLET);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_ANGRY_HEAD", Resources.T_PLAY_BOSS_ANGRY_HEAD);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_THROWING_BOMB", Resources.T_PLAY_BOSS_THROWING_BOMB);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_BOMB", Resources.T_PLAY_BOSS_BOMB);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_EXPLOSION", Resources.T_PLAY_BOSS_EXPLOSION);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_BOMB_FIRE", Resources.T_PLAY_BOSS_BOMB_FIRE);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_BOMB_EXPLOSION", Resources.T_PLAY_BOSS_BOMB_EXPLOSION);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_FLEE", Resources.T_PLAY_BOSS_FLEE);
            GameScreen.LoadSync<Texture2D>("Boss", "BOSS_BULLET_EFFECT", Resources.T_PLAY_BOSS_BULLET_EFFECT);
        }

        /// <summary>
        /// Removes both groups registered by LoadPlayResources. The "Shared" group and this
        /// helper's contentManager are left alone. It does nothing when no GameScreen was supplied.
        /// </summary>
        public void UnloadPlayResources()
        {
            if (GameScreen != null)
            {
                // The group names must match the ones used in LoadPlayResources exactly, or those
                // assets stay loaded.
                GameScreen.UnLoad("Play");
                GameScreen.UnLoad("Boss");
            }
        }

        /// <summary>
        /// Registers fonts, the effect list and one texture under group "Shared". Nothing in this
        /// class unloads that group.
        /// </summary>
        public void LoadSharedResources()
        {
            GameScreen.LoadSync<SpriteFont>("Shared", "f_main", Resources.F_MAIN);
            GameScreen.LoadSync<SpriteFont>("Shared", "Cooper20", Resources.F_COOPER20);
            GameScreen.LoadSync<SpriteFont>("Shared", "Rockwell20", Resources.F_ROCKWELL20);
            GameScreen.LoadSync<SpriteFont>("Shared", "Rockwell30", Resources.F_ROCKWELL30);
            GameScreen.LoadSync<SpriteFont>("Shared", "MTBold", Resources.F_MTBold);
            // Uses GameScreen.Load rather than LoadSync, and the asset type is EffectList instead
            // of a texture or font.
            GameScreen.Load<EffectList>("Shared", "e_effectdata", Resources.E_EFFECTLIST);
            GameScreen.LoadSync<Texture2D>("Shared", "loading_white", Resources.T_SPLASH_WHITE);
        }

        /// <summary>
        /// Each private loader below builds a new dictionary from contentManager. Because
        /// Dictionary.Add throws ArgumentException on a repeated key, every key within one loader
        /// must be unique.
        /// </summary>
        private Dictionary<string, Texture2D> LoadSplash()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("splash_bg", contentManager.Load<Texture2D>(Resources.T_SPLASH_BACKGROUND));
            resources.Add("splash_logo", contentManager.Load<Texture2D>(Resources.T_SPLASH_LOGO));
            resources.Add("splash_url", contentManager.Load<Texture2D>(Resources.T_SPLASH_URL));
            return resources;
        }

        /// <summary>
        /// Two help backgrounds, plus the contact button in its normal and _on state.
        /// </summary>
        private Dictionary<string, Texture2D> LoadHelp()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("help_bg1", contentManager.Load<Texture2D>(Resources.T_HELP_BG1));
            resources.Add("help_bg2", contentManager.Load<Texture2D>(Resources.T_HELP_BG2));
            resources.Add("btn_contactus", contentManager.Load<Texture2D>(Resources.T_HELP_CONTACTUS));
            resources.Add("btn_contactus_on", contentManager.Load<Texture2D>(Resources.T_HELP_CONTACTUS_ON));
            return resources;
        }

        /// <summary>
        /// Button textures come in pairs, with a _press variant for the pressed state. The mask
        /// texture is also loaded by the pause, finish, setting, save-me and get-shield loaders,
        /// each time through that screen's own manager.
        /// </summary>
        private Dictionary<string, Texture2D> LoadRating()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("btn_cancel", contentManager.Load<Texture2D>(Resources.T_RATE_CANCEL));
            resources.Add("btn_cancel_press", contentManager.Load<Texture2D>(Resources.T_RATE_CANCEL_PRESS));
            resources.Add("btn_ok", contentManager.Load<Texture2D>(Resources.T_RATE_OK));
            resources.Add("btn_ok_press", contentManager.Load<Texture2D>(Resources.T_RATE_OK_PRESS));
            resources.Add("rating_bg", contentManager.Load<Texture2D>(Resources.T_RATE_BG));
            resources.Add("lb_rating", contentManager.Load<Texture2D>(Resources.T_RATE_LABEL));
            resources.Add("lb_rating_star", contentManager.Load<Texture2D>(Resources.T_RATE_STAR_LABEL));
            resources.Add("btn_chips", contentManager.Load<Texture2D>(Resources.T_RATE_CHIPS));
            resources.Add("mask", contentManager.Load<Texture2D>(Resources.T_COMMON_MASK));
            return resources;
        }

        /// <summary>
        /// Quit screen buttons use an _on suffix for their alternate state, where most other
        /// screens use _press.
        /// </summary>
        private Dictionary<string, Texture2D> LoadQuit()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("recommend_big", contentManager.Load<Texture2D>(Resources.T_COMMON_RECOMMEND_BIG));
            resources.Add("bg_quit", contentManager.Load<Texture2D>(Resources.T_QUIT_BG));
            resources.Add("button_cancel", contentManager.Load<Texture2D>(Resources.T_QUIT_BUTTON_CANCEL));
            resources.Add("button_cancel_on", contentManager.Load<Texture2D>(Resources.T_QUIT_BUTTON_CANCEL_ON));
            resources.Add("button_exit", contentManager.Load<Texture2D>(Resources.T_QUIT_BUTTON_EXIT));
            resources.Add("button_exit_on", contentManager.Load<Texture2D>(Resources.T_QUIT_BUTTON_EXIT_ON));
            resources.Add("button_try", contentManager.Load<Texture2D>(Resources.T_QUIT_BUTTON_TRY));
            resources.Add("button_try_on", contentManager.Load<Texture2D>(Resources.T_QUIT_BUTTON_TRY_ON));
            return resources;
        }

        /// <summary>
        /// The largest set, covering menu background layers, chef poses, decorations and buttons.
        /// icon74 and recommend_small use T_COMMON_ paths that the finish screen loads as well.
        /// </summary>
        private Dictionary<string, Texture2D> LoadMenu()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("btn_play", contentManager.Load<Texture2D>(Resources.T_MENU_PLAY));
            resources.Add("btn_setting", contentManager.Load<Texture2D>(Resources.T_MENU_SETTING));
            resources.Add("btn_setting_press", contentManager.Load<Texture2D>(Resources.T_MENU_SETTING_PRESS));
            resources.Add("candle", contentManager.Load<Texture2D>(Resources.T_MENU_CANDLE));
            resources.Add("chair", contentManager.Load<Texture2D>(Resources.T_MENU_CHAIR));

            resources.Add("chef_angry", contentManager.Load<Texture2D>(Resources.T_MENU_CHEF_ANGRY));
            resources.Add("chef_shadow", contentManager.Load<Texture2D>(Resources.T_MENU_CHEF_SHADOW));
            resources.Add("chef_sleep", contentManager.Load<Texture2D>(Resources.T_MENU_CHEF_SLEEP));
            resources.Add("claw", contentManager.Load<Texture2D>(Resources.T_MENU_CLAW));
            resources.Add("fireplace", contentManager.Load<Texture2D>(Resources.T_MENU_FIREPLACE));

            resources.Add("line", contentManager.Load<Texture2D>(Resources.T_MENU_LINE));
            resources.Add("logo", contentManager.Load<Texture2D>(Resources.T_MENU_LOGO));
            resources.Add("menu_bg", contentManager.Load<Texture2D>(Resources.T_MENU_MENU_BG));
            resources.Add("menu_bg_light", contentManager.Load<Texture2D>(Resources.T_MENU_MENU_BG_LIGHT));
            resources.Add("menu_bg_right_side", contentManager.Load<Texture2D>(Resources.T_MENU_BG_RIGHT_SIDE));
            resources.Add("menu_bg_bottom_side", contentManager.Load<Texture2D>(Resources.T_MENU_BG_BOTTOM_SIDE));
            resources.Add("smoke", contentManager.Load<Texture2D>(Resources.T_MENU_SMOKE));

            resources.Add("chain", contentManager.Load<Texture2D>(Resources.T_MENU_CHAIN));
            resources.Add("fork", contentManager.Load<Texture2D>(Resources.T_MENU_FORK));
            resources.Add("fork_fix", contentManager.Load<Texture2D>(Resources.T_MENU_FORK_FIX));
            resources.Add("basket", contentManager.Load<Texture2D>(Resources.T_MENU_BASKET));
            resources.Add("board_0", contentManager.Load<Texture2D>(Resources.T_MENU_BOARD_0));
            resources.Add("board_1", contentManager.Load<Texture2D>(Resources.T_MENU_BOARD_1));
            resources.Add("board_2", contentManager.Load<Texture2D>(Resources.T_MENU_BOARD_2));
            resources.Add("fruit", contentManager.Load<Texture2D>(Resources.T_MENU_FRUIT));
            resources.Add("btn_highscore", contentManager.Load<Texture2D>(Resources.T_MENU_HIGHSCORE));
            resources.Add("btn_highscore_press", contentManager.Load<Texture2D>(Resources.T_MENU_HIGHSCORE_PRESS));
            resources.Add("shine", contentManager.Load<Texture2D>(Resources.T_MENU_SHINE));
            resources.Add("icon74", contentManager.Load<Texture2D>(Resources.T_COMMON_ICON74));
            resources.Add("recommend_small", contentManager.Load<Texture2D>(Resources.T_COMMON_RECOMMEND_SMALL));
            return resources;
        }

        /// <summary>
        /// Key names such as btn_setting and lb_title are reused across screens with different
        /// assets. Here btn_setting comes from T_COM_SETTING, while the menu loads it from
        /// T_MENU_SETTING. Each screen reads only its own dictionary, so the names do not clash.
        /// </summary>
        private Dictionary<string, Texture2D> LoadPause()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("mask", contentManager.Load<Texture2D>(Resources.T_COMMON_MASK));
            resources.Add("btn_goon", contentManager.Load<Texture2D>(Resources.T_PAUSE_GOON));
            resources.Add("btn_goon_press", contentManager.Load<Texture2D>(Resources.T_PAUSE_GOON_PRESS));
            resources.Add("lb_title", contentManager.Load<Texture2D>(Resources.T_PAUSE_TITLE));
            resources.Add("pause_bg", contentManager.Load<Texture2D>(Resources.T_PAUSE_BG));
            resources.Add("btn_shop", contentManager.Load<Texture2D>(Resources.T_COM_SHOP));
            resources.Add("btn_shop_press", contentManager.Load<Texture2D>(Resources.T_COM_SHOP_PRESS));
            resources.Add("btn_setting", contentManager.Load<Texture2D>(Resources.T_COM_SETTING));
            resources.Add("btn_setting_press", contentManager.Load<Texture2D>(Resources.T_COM_SETTING_PRESS));
            resources.Add("btn_menu", contentManager.Load<Texture2D>(Resources.T_COM_MENU));
            resources.Add("btn_menu_press", contentManager.Load<Texture2D>(Resources.T_COM_MENU_PRESS));
            resources.Add("recommend_small", contentManager.Load<Texture2D>(Resources.T_COMMON_RECOMMEND_SMALL));
            return resources;
        }

        /// <summary>
        /// Combines finish-screen art with the common shop and menu buttons, the mask and the
        /// recommend assets shared with other screens.
        /// </summary>
        private Dictionary<string, Texture2D> LoadFinish()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("btn_restart", contentManager.Load<Texture2D>(Resources.T_FINISH_RESTART));
            resources.Add("btn_restart_press", contentManager.Load<Texture2D>(Resources.T_FINISH_RESTART_PRESS));
            resources.Add("btn_submit", contentManager.Load<Texture2D>(Resources.T_FINISH_SUBMIT));
            resources.Add("btn_submit_press", contentManager.Load<Texture2D>(Resources.T_FINISH_SUBMIT_PRESS));
            resources.Add("finish_bg", contentManager.Load<Texture2D>(Resources.T_FINISH_BG));
            resources.Add("input_bg", contentManager.Load<Texture2D>(Resources.T_FINISH_INPUT_BG));
            resources.Add("lb_best", contentManager.Load<Texture2D>(Resources.T_FINISH_BEST));
            resources.Add("lb_score", contentManager.Load<Texture2D>(Resources.T_FINISH_SCORE));
            resources.Add("lb_newrecord", contentManager.Load<Texture2D>(Resources.T_FINISH_NEWRECORD));
            resources.Add("lb_shine", contentManager.Load<Texture2D>(Resources.T_FINISH_SHINE));
            resources.Add("lb_title", contentManager.Load<Texture2D>(Resources.T_FINISH_TITLE));
            resources.Add("effect_star", contentManager.Load<Texture2D>(Resources.T_FINISH_EFFECT_STAR));
            resources.Add("btn_shop", contentManager.Load<Texture2D>(Resources.T_COM_SHOP));
            resources.Add("btn_shop_press", contentManager.Load<Texture2D>(Resources.T_COM_SHOP_PRESS));
            resources.Add("btn_menu", contentManager.Load<Texture2D>(Resources.T_COM_MENU));
            resources.Add("btn_menu_press", contentManager.Load<Texture2D>(Resources.T_COM_MENU_PRESS));
            resources.Add("mask", contentManager.Load<Texture2D>(Resources.T_COMMON_MASK));
            resources.Add("icon74", contentManager.Load<Texture2D>(Resources.T_COMMON_ICON74));
            resources.Add("recommend_small", contentManager.Load<Texture2D>(Resources.T_COMMON_RECOMMEND_SMALL));
            return resources;
        }

        /// <summary>
        /// Music and sound buttons each have three textures (normal, _off and _press), so a toggle
        /// can draw either state and its pressed look.
        /// </summary>
        private Dictionary<string, Texture2D> LoadSetting()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("btn_close", contentManager.Load<Texture2D>(Resources.T_SETTING_CLOSE));
            resources.Add("btn_close_press", contentManager.Load<Texture2D>(Resources.T_SETTING_CLOSE_PRESS));
            resources.Add("btn_help", contentManager.Load<Texture2D>(Resources.T_SETTING_HELP));
            resources.Add("btn_help_press", contentManager.Load<Texture2D>(Resources.T_SETTING_HELP_PRESS));
            resources.Add("btn_moregame", contentManager.Load<Texture2D>(Resources.T_SETTING_MOREGAME));
            resources.Add("btn_moregame_press", contentManager.Load<Texture2D>(Resources.T_SETTING_MOREGAME_PRESS));
            resources.Add("btn_music", contentManager.Load<Texture2D>(Resources.T_SETTING_MUSIC));
            resources.Add("btn_music_off", contentManager.Load<Texture2D>(Resources.T_SETTING_MUSIC_OFF));
            resources.Add("btn_music_press", contentManager.Load<Texture2D>(Resources.T_SETTING_MUSIC_PRESS));
            resources.Add("btn_rateus", contentManager.Load<Texture2D>(Resources.T_SETTING_RATEUS));
            resources.Add("btn_rateus_press", contentManager.Load<Texture2D>(Resources.T_SETTING_RATEUS_PRESS));
            resources.Add("btn_sound", contentManager.Load<Texture2D>(Resources.T_SETTING_SOUND));
            resources.Add("btn_sound_off", contentManager.Load<Texture2D>(Resources.T_SETTING_SOUND_OFF));
            resources.Add("btn_sound_press", contentManager.Load<Texture2D>(Resources.T_SETTING_SOUND_PRESS));
            resources.Add("lb_title", contentManager.Load<Texture2D>(Resources.T_SETTING_TITLE));
            resources.Add("setting_bg", contentManager.Load<Texture2D>(Resources.T_SETTING_BG));
            resources.Add("mask", contentManager.Load<Texture2D>(Resources.T_COMMON_MASK));
            return resources;
        }

        /// <summary>
        /// Loads the loading bar and reuses the chef running frames from the play assets. Because
        /// it uses this helper's own manager, these copies are separate from the ones registered in
        /// the "Play" group.
        /// </summary>
        private Dictionary<string, Texture2D> LoadLoading()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("loading_bg", contentManager.Load<Texture2D>(Resources.T_LOADING_BG));
            resources.Add("loading_bar", contentManager.Load<Texture2D>(Resources.T_LOADING_BAR));
            resources.Add("loading_bar_bg", contentManager.Load<Texture2D>(Resources.T_LOADING_BAR_BG));
            resources.Add("running_left", contentManager.Load<Texture2D>(Resources.T_PLAY_CHEF_RUNNING_LEFT));
            resources.Add("running_left_dust", contentManager.Load<Texture2D>(Resources.T_PLAY_CHEF_RUNNING_LEFT_DUST));
            return resources;

        }

        /// <summary>
        /// Static and tied to no instance state. It loads through the caller's ContentManager, so
        /// that manager's owner decides when these textures are unloaded. The dictionary holds only
        /// new_high_score, and the debris textures come back through _debris.
        /// </summary>
        public static Dictionary<string, Texture2D> LoadScore(ContentManager _contentManager, out List<Texture2D> _debris)
        {
            var resources = new Dictionary<string, Texture2D>();
            // The out list is created before any load, so it is empty when T_PLAY_EFFECT_DEBRIS is
            // empty.
            _debris = new List<Texture2D>();
            resources.Add("new_high_score",
                            _contentManager.Load<Texture2D>(Resources.T_PLAY_NEW_HIGH_SCORE));
            // _debris keeps the order of T_PLAY_EFFECT_DEBRIS, so index i in the list is the
            // texture for path i.
            for (int i = 0; i < Resources.T_PLAY_EFFECT_DEBRIS.Length; i++)
            {
                _debris.Add(_contentManager.Load<Texture2D>(Resources.T_PLAY_EFFECT_DEBRIS[i]));
            }
            return resources;
        }

        /// <summary>
        /// Reuses the setting screen's close button paths under the same keys, btn_close and
        /// btn_close_press.
        /// </summary>
        private Dictionary<string, Texture2D> LoadSaveMe()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("btn_getmore",contentManager.Load<Texture2D>(Resources.T_SAVE_BTN_GETMORE));
            resources.Add("btn_getmore_on",contentManager.Load<Texture2D>(Resources.T_SAVE_BTN_GETMORE_ON));
            resources.Add("lb_getmore",contentManager.Load<Texture2D>(Resources.T_SAVE_LB_GETMORE));
            resources.Add("lb_progressbar",contentManager.Load<Texture2D>(Resources.T_SAVE_LB_PROGRESSBAR));
            resources.Add("lb_saveme",contentManager.Load<Texture2D>(Resources.T_SAVE_LB_SAVEME));
            resources.Add("btn_close",contentManager.Load<Texture2D>(Resources.T_SETTING_CLOSE));
            resources.Add("btn_close_press",contentManager.Load<Texture2D>(Resources.T_SETTING_CLOSE_PRESS));
            resources.Add("mask",contentManager.Load<Texture2D>(Resources.T_COMMON_MASK));
            return resources;
        }

        /// <summary>
        /// Loads the same five keys from the same paths as LoadLoading.
        /// </summary>
        private Dictionary<string, Texture2D> LoadFullAD()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("loading_bg", contentManager.Load<Texture2D>(Resources.T_LOADING_BG));
            resources.Add("loading_bar", contentManager.Load<Texture2D>(Resources.T_LOADING_BAR));
            resources.Add("loading_bar_bg", contentManager.Load<Texture2D>(Resources.T_LOADING_BAR_BG));
            resources.Add("running_left", contentManager.Load<Texture2D>(Resources.T_PLAY_CHEF_RUNNING_LEFT));
            resources.Add("running_left_dust", contentManager.Load<Texture2D>(Resources.T_PLAY_CHEF_RUNNING_LEFT_DUST));
            return resources;
        }

        /// <summary>
        /// Loads a subset of the save-me set under the same keys, leaving out lb_progressbar and
        /// lb_saveme.
        /// </summary>
        private Dictionary<string, Texture2D> LoadGetShield()
        {
            var resources = new Dictionary<string, Texture2D>();
            resources.Add("mask", contentManager.Load<Texture2D>(Resources.T_COMMON_MASK));
            resources.Add("lb_getmore", contentManager.Load<Texture2D>(Resources.T_SAVE_LB_GETMORE));
            resources.Add("btn_close", contentManager.Load<Texture2D>(Resources.T_SETTING_CLOSE));
            resources.Add("btn_close_press", contentManager.Load<Texture2D>(Resources.T_SETTING_CLOSE_PRESS));
            resources.Add("btn_getmore", contentManager.Load<Texture2D>(Resources.T_SAVE_BTN_GETMORE));
            resources.Add("btn_getmore_on", contentManager.Load<Texture2D>(Resources.T_SAVE_BTN_GETMORE_ON));
            return resources;
        }
    }
}
