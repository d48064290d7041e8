/*
 * Maps each game asset (textures, audio, fonts and one config entry) to a fixed relative path
 * string, held in public static readonly fields of one class so any code can read them without an
 * instance. The class's static initializer sets the fields once, in declaration order, before the
 * class is first used. Single assets are plain strings. Families picked by position, such as
 * background layers, clouds, jellyfish frames, colour effects, debris, obstacle labels and bonus
 * numbers, are string arrays whose element order is their index. Each path is a
 * backslash-separated chain under Textures, Audio, Fonts or Config, ending in a name with no file
 * extension, and nothing here opens or checks the files. The readonly modifier stops a field from
 * being reassigned, but it does not cover the elements of the arrays.
 */
namespace AngryChef.Common  
{
    /// <summary>
    /// Defines the Path of all level assets like textures, fonts and other resources.
    /// </summary>
    public class Resources  //路径数据
	{

        /// <summary>
        /// string.Format given only a format string with no {0}-style items returns that text
        /// unchanged, and each doubled backslash in the literal is one backslash. So the stored
        /// value is Textures\Common\recommend_big, 29 characters. A literal { or } added to any
        /// path in this class would be read as a format item and make string.Format throw
        /// FormatException, so such braces would have to be doubled.
        /// </summary>
        public static readonly string T_COMMON_RECOMMEND_BIG = string.Format("Textures\\Common\\recommend_big");
        /// <summary>
        /// Shares the Textures\Common folder with the big variant above, and only the last segment
        /// differs. Neither string is built from a shared prefix, so moving the folder means
        /// editing both.
        /// </summary>
        public static readonly string T_COMMON_RECOMMEND_SMALL = string.Format("Textures\\Common\\recommend_small");
        /// <summary>
        /// These fields are static readonly rather than const, so other assemblies read the value
        /// at run time. They see a changed path after only this assembly is rebuilt.
        /// </summary>
        public static readonly string T_COMMON_MASK = string.Format("Textures\\Common\\mask");
        /// <summary>
        /// Ends in the segment icon74, matching the field name's suffix. The digits are part of the
        /// asset name and are not parsed or formatted anywhere in this class.
        /// </summary>
        public static readonly string T_COMMON_ICON74 = string.Format("Textures\\Common\\icon74");
        /// <summary>
        /// First audio entry. Audio paths sit under Audio\BGM, Audio\Menu, Audio\Play or
        /// Audio\Others, and that second segment is the only thing grouping them.
        /// </summary>
        public static readonly string A_BOSS_BGM = string.Format("Audio\\BGM\\boss_bgm");
        /// <summary>
        /// The static initializer sets fields in declaration order. None of them reads another
        /// field, so reordering lines is harmless as written, but a field built from one declared
        /// below it would see null.
        /// </summary>
        public static readonly string A_SPLASH_BGM = string.Format("Audio\\BGM\\splash_bgm");
        /// <summary>
        /// Also points into Audio\BGM, although its field name starts with S_ instead of the A_
        /// used by the other audio fields. A search by the A_ prefix will not find it.
        /// </summary>
        public static readonly string S_NON_BOSS_BGM = string.Format("Audio\\BGM\\non_boss_bgm");
        /// <summary>
        /// First of four paths under Audio\Menu, running through A_ROOF_FALL. All four share that
        /// folder and differ only in the file name.
        /// </summary>
        public static readonly string A_CHEF_AWAKED = string.Format("Audio\\Menu\\chef_awaked");
        /// <summary>
        /// Value is Audio\Menu\chef_grunt, 21 characters: 5 for Audio, 4 for Menu, 10 for
        /// chef_grunt and 2 separators.
        /// </summary>
        public static readonly string A_CHEF_GRUNT = string.Format("Audio\\Menu\\chef_grunt");
        /// <summary>
        /// Shortest audio name in the class. The field name A_PLAY does not show that the file
        /// lives under Audio\Menu and not Audio\Play, so check the path, not the name, when
        /// regrouping sounds.
        /// </summary>
        public static readonly string A_PLAY = string.Format("Audio\\Menu\\play");
        /// <summary>
        /// Last of the Audio\Menu group; the entries after it move to Audio\Play.
        /// </summary>
        public static readonly string A_ROOF_FALL = string.Format("Audio\\Menu\\roof_fall");
        /// <summary>
        /// First of six boss sound paths under Audio\Play, each named boss_ plus an action. The
        /// boss textures are separate fields under Textures\Play\Obstruction\Boss further down.
        /// </summary>
        public static readonly string A_BOSS_ARM_BOMB = string.Format("Audio\\Play\\boss_arm_bomb");
        /// <summary>
        /// Shares its name with the texture field T_PLAY_BOSS_BOMB_FIRE declared later. The two are
        /// independent strings, so renaming the asset means editing both.
        /// </summary>
        public static readonly string A_BOSS_BOMB_FIRE = string.Format("Audio\\Play\\boss_bomb_fire");
        /// <summary>
        /// Matches by name the T_PLAY_BOSS_BULLET texture further down, which sits in the boss
        /// texture folder.
        /// </summary>
        public static readonly string A_BOSS_BULLET = string.Format("Audio\\Play\\boss_bullet");
        /// <summary>
        /// Gear sound for the boss; its texture counterpart is T_PLAY_BOSS_GEAR.
        /// </summary>
        public static readonly string A_BOSS_GEAR = string.Format("Audio\\Play\\boss_gear");
        /// <summary>
        /// This path ends boss_throw_bomb, while the related texture T_PLAY_BOSS_THROWING_BOMB ends
        /// boss_throwing_bomb. Neither name is derived from the other.
        /// </summary>
        public static readonly string A_BOSS_THROW_BOMB = string.Format("Audio\\Play\\boss_throw_bomb");
        /// <summary>
        /// Last boss-prefixed sound. No texture field in the class carries a warning name to pair
        /// with it.
        /// </summary>
        public static readonly string A_BOSS_WARNING = string.Format("Audio\\Play\\boss_warning");
        /// <summary>
        /// First of eight chef sound paths, chef_death through chef_running, all in Audio\Play. The
        /// chef textures are under Textures\Play\Chef.
        /// </summary>
        public static readonly string A_CHEF_DEATH = string.Format("Audio\\Play\\chef_death");
        /// <summary>
        /// A separate file from chef_running six entries below. Both exist as distinct fields, so a
        /// caller chooses between them by field, not by any shared key.
        /// </summary>
        public static readonly string A_CHEF_FOOTSTEPS = string.Format("Audio\\Play\\chef_footsteps");	
        /// <summary>
        /// Shield pickup sound. The shield textures, T_PLAY_SHIELD_LIVE and its siblings, sit under
        /// Textures\Play\Effects.
        /// </summary>
        public static readonly string A_CHEF_GET_SHIELD = string.Format("Audio\\Play\\chef_get_shield");
        /// <summary>
        /// The field name and the final path segment match exactly, as chef_jump.
        /// </summary>
        public static readonly string A_CHEF_JUMP = string.Format("Audio\\Play\\chef_jump");
        /// <summary>
        /// The file name chef_jumpkill joins the two words without an underscore. A renamed asset
        /// must keep whatever spelling this string holds, since only the string reaches the code
        /// that uses it.
        /// </summary>
        public static readonly string A_CHEF_JUMPKILL = string.Format("Audio\\Play\\chef_jumpkill");
        /// <summary>
        /// Landing sound, a separate asset from the jump sound two fields above.
        /// </summary>
        public static readonly string A_CHEF_LANDING = string.Format("Audio\\Play\\chef_landing");
        /// <summary>
        /// Revive sound. The textures T_PLAY_SHIELD_REVIVE and T_PLAY_SHIELD_REVIVE_BREAK share the
        /// word revive but live under Textures\Play\Effects.
        /// </summary>
        public static readonly string A_CHEF_REVIVE = string.Format("Audio\\Play\\chef_revive");
        /// <summary>
        /// Last chef sound path; the running animation texture is T_PLAY_CHEF_RUNNING_LEFT.
        /// </summary>
        public static readonly string A_CHEF_RUNNING = string.Format("Audio\\Play\\chef_running");
        /// <summary>
        /// Creature sounds start here. Cockroach, flower, housefly and monkey each have an attack
        /// and a death path, spider has attach and death, and plunger, stone and stump have one
        /// path each.
        /// </summary>
        public static readonly string A_COCKROACH_ATTACK = string.Format("Audio\\Play\\cockroach_attack");
        /// <summary>
        /// Cockroach death sound; the matching sprite path is T_PLAY_COCKROACH_DEATH under
        /// Textures\Play\Obstruction\Death.
        /// </summary>
        public static readonly string A_COCKROACH_DEATH = string.Format("Audio\\Play\\cockroach_death");
        /// <summary>
        /// Flower attack sound, paired with A_FLOWER_DEATH on the next line.
        /// </summary>
        public static readonly string A_FLOWER_ATTACK = string.Format("Audio\\Play\\flower_attack");
        /// <summary>
        /// The living flower sprite is T_PLAY_FLOWER_LEFT and the dying one is T_PLAY_FLOWER_DEATH.
        /// </summary>
        public static readonly string A_FLOWER_DEATH = string.Format("Audio\\Play\\flower_death");
        /// <summary>
        /// Housefly attack sound. Its textures include T_PLAY_HOUSEFLY_LEFT and a field named
        /// T_PLAY_HOUSEFLY_ARMS whose path ends in plunger.
        /// </summary>
        public static readonly string A_HOUSEFLY_ATTACK = string.Format("Audio\\Play\\housefly_attack");
        /// <summary>
        /// Housefly death sound. Death textures reuse the creature name, as housefly_death in the
        /// Death folder.
        /// </summary>
        public static readonly string A_HOUSEFLY_DEATH = string.Format("Audio\\Play\\housefly_death");
        /// <summary>
        /// Monkey attack sound. LB_OBS holds lb_monkey at index 0, followed by cockroach, spider,
        /// housefly and boss_bullet at indexes 1 to 4.
        /// </summary>
        public static readonly string A_MONKEY_ATTACK = string.Format("Audio\\Play\\monkey_attack");
        /// <summary>
        /// The monkey texture fields use the _left suffix for the living sprite and none for the
        /// death sprite.
        /// </summary>
        public static readonly string A_MONKEY_DEATH = string.Format("Audio\\Play\\monkey_death");
        /// <summary>
        /// The only plunger sound, a death sound, whose texture counterpart is
        /// T_PLAY_PLUNGER_DEATH.
        /// </summary>
        public static readonly string A_PLUNGER_DEATH = string.Format("Audio\\Play\\plunger_death");
        /// <summary>
        /// Sound for the finish popup; the finish screen textures are the T_FINISH_ fields under
        /// Textures\Finish.
        /// </summary>
        public static readonly string A_POPUP_FINISH = string.Format("Audio\\Play\\popup_finish");
        /// <summary>
        /// The file segment spells saveme in lowercase, while the texture folder for the same popup
        /// is SaveMe. Casing is stored exactly as written, so a case-sensitive lookup must match
        /// each string as it stands.
        /// </summary>
        public static readonly string A_POPUP_SAVEME = string.Format("Audio\\Play\\popup_saveme");
        /// <summary>
        /// The path ends spider_attach, matching the field name as it stands. The spider textures
        /// are T_PLAY_SPIDER and T_PLAY_SPIDER_LINE.
        /// </summary>
        public static readonly string A_SPIDER_ATTACH = string.Format("Audio\\Play\\spider_attach");
        /// <summary>
        /// Spider death sound. The spider label texture is index 2 of LB_OBS.
        /// </summary>
        public static readonly string A_SPIDER_DEATH = string.Format("Audio\\Play\\spider_death");
        /// <summary>
        /// Stone has only an attack sound; its textures are T_PLAY_STONE and T_PLAY_STONE_DEATH.
        /// </summary>
        public static readonly string A_STONE_ATTACK = string.Format("Audio\\Play\\stone_attack");
        /// <summary>
        /// Stump has only a death sound, which lines up with T_PLAY_STUMP_DEATH.
        /// </summary>
        public static readonly string A_STUMP_DEATH = string.Format("Audio\\Play\\stump_death");
        /// <summary>
        /// The high score sound is kept under Audio\Play, while the new record sound two lines down
        /// sits under Audio\Others.
        /// </summary>
        public static readonly string A_HIGH_SCORE = string.Format("Audio\\Play\\high_score");
        /// <summary>
        /// Button click sound, one of two paths under Audio\Others.
        /// </summary>
        public static readonly string A_BUTTON_CLICK = string.Format("Audio\\Others\\button_click");
        /// <summary>
        /// The field name says NEW_RECORD but the file segment is newrecord, with no underscore. A
        /// renamed file must match this exact spelling.
        /// </summary>
        public static readonly string A_FINISH_NEW_RECORD = string.Format("Audio\\Others\\newrecord");
        /// <summary>
        /// First of six font paths, all directly under Fonts with no subfolder. main is lowercase
        /// while the others start with a capital, and the casing is stored as written.
        /// </summary>
        public static readonly string F_MAIN = string.Format("Fonts\\main");
        /// <summary>
        /// The digits in Cooper20 are part of the asset name and are kept as written.
        /// </summary>
        public static readonly string F_COOPER20 = string.Format("Fonts\\Cooper20");
        /// <summary>
        /// Rockwell20 and the Rockwell30 on the next line are separate assets. Code picks a size by
        /// choosing the field, not by formatting a number into the path.
        /// </summary>
        public static readonly string F_ROCKWELL20 = string.Format("Fonts\\Rockwell20");
        /// <summary>
        /// Sibling of F_ROCKWELL20 that differs only in the digits of the final segment.
        /// </summary>
        public static readonly string F_ROCKWELL30 = string.Format("Fonts\\Rockwell30");
        /// <summary>
        /// Value is Fonts\MT, 8 characters: 5 for Fonts, 1 separator and 2 for MT.
        /// </summary>
        public static readonly string F_MT = string.Format("Fonts\\MT");
        /// <summary>
        /// The field name F_MTBold is mixed case, unlike the upper-case names around it; the path
        /// segment MTBold matches it.
        /// </summary>
        public static readonly string F_MTBold = string.Format("Fonts\\MTBold");	
        /// <summary>
        /// The only path under Config and the only entry that is not a texture, sound or font. Its
        /// file segment EffectData differs from the field name E_EFFECTLIST, so search by the path
        /// when tracing its use.
        /// </summary>
        public static readonly string E_EFFECTLIST = string.Format("Config\\EffectData");
        
        /// <summary>
        /// Plays textures.BG.
        /// </summary>
        public static readonly string[] T_PLAY_BG = new string[]
		{
			string.Format("Textures\\Play\\Background\\background0"),
			string.Format("Textures\\Play\\Background\\background1"),
			string.Format("Textures\\Play\\Background\\background2"),
			string.Format("Textures\\Play\\Background\\background3")
		};
		
		/// <summary>
        /// Plays textures.FRONT.
		/// </summary>
        public static readonly string T_PLAY_FRONT = string.Format("Textures\\Play\\Background\\front_background");
		
		/// <summary>
        /// Plays textures.BORDER.left.
		/// </summary>
        public static readonly string T_PLAY_BORDER_LEFT = string.Format("Textures\\Play\\Background\\border_left");
		
		/// <summary>
        /// Plays textures.BORDER.vines.
		/// </summary>
        public static readonly string T_PLAY_BORDER_VINES = string.Format("Textures\\Play\\Background\\border_vines");

		/// <summary>
        /// Plays textures.bg.star.
		/// </summary>
        public static readonly string T_PLAY_BG_STAR = string.Format("Textures\\Play\\Background\\Adornment\\star");
		
		/// <summary>
        /// Plays textures.Clouds.
		/// </summary>
        public static readonly string[] T_PLAY_BG_CLOUD = new string[]
		{
			string.Format("Textures\\Play\\Background\\Adornment\\cloud0"),
			string.Format("Textures\\Play\\Background\\Adornment\\cloud1"),
			string.Format("Textures\\Play\\Background\\Adornment\\cloud2")
		};
		
		/// <summary>
        /// Plays textures.jellyfish.
		/// </summary>
        public static readonly string[] T_PLAY_BG_JELLYFISH = new string[]
		{
			string.Format("Textures\\Play\\Background\\Adornment\\jellyfish0"),
			string.Format("Textures\\Play\\Background\\Adornment\\jellyfish1"),
			string.Format("Textures\\Play\\Background\\Adornment\\jellyfish2"),
			string.Format("Textures\\Play\\Background\\Adornment\\jellyfish3"),
			string.Format("Textures\\Play\\Background\\Adornment\\jellyfish4"),
			string.Format("Textures\\Play\\Background\\Adornment\\jellyfish5")
		};

        /// <summary>
        /// Plays textures.Chef.attackleft.
        /// </summary>
        public static readonly string T_PLAY_CHEF_ATTACK_LEFT = string.Format("Textures\\Play\\Chef\\chef_attack_left");
		
		/// <summary>
        /// Plays textures.Chef.fly.
		/// </summary>
        public static readonly string T_PLAY_CHEF_FLY = string.Format("Textures\\Play\\Chef\\chef_fly");
		
		/// <summary>
        /// Plays textures.Chef.greenleft.
		/// </summary>
        public static readonly string T_PLAY_CHEF_GREEN_LEFT = string.Format("Textures\\Play\\Chef\\chef_green_left");
		
		/// <summary>
        /// Plays textures.Chef.Rocket.
		/// </summary>
        public static readonly string T_PLAY_CHEF_ROCKET = string.Format("Textures\\Play\\Chef\\chef_rocket");
		
		/// <summary>
        /// Plays textures.Chef.Death.
		/// </summary>
        public static readonly string T_PLAY_CHEF_DEATH_LEFT = string.Format("Textures\\Play\\Chef\\death_left");
		
		/// <summary>
        /// Plays textures.Chef.jump.
		/// </summary>
        public static readonly string T_PLAY_CHEF_JUMPING_LEFT = string.Format("Textures\\Play\\Chef\\jumping_left");
		
		/// <summary>
        /// Plays textures.Chef.run.
		/// </summary>
        public static readonly string T_PLAY_CHEF_RUNNING_LEFT = string.Format("Textures\\Play\\Chef\\running_left");
		
		/// <summary>
        /// Plays textures.Chef.run.dust.
		/// </summary>
        public static readonly string T_PLAY_CHEF_RUNNING_LEFT_DUST = string.Format("Textures\\Play\\Chef\\running_left_dust");
		
		/// <summary>
        /// Plays textures.ghost.
		/// </summary>
        public static readonly string T_PLAY_CHEF_GHOST = string.Format("Textures\\Play\\Chef\\chef_ghost");

        /// <summary>
        /// Plays textures.Effects.shield.live.
        /// </summary>
        public static readonly string T_PLAY_SHIELD_LIVE = string.Format("Textures\\Play\\Effects\\shield_live");
		
		/// <summary>
        /// Plays textures.shield.revive.
		/// </summary>
        public static readonly string T_PLAY_SHIELD_REVIVE = string.Format("Textures\\Play\\Effects\\shield_revive");
		
		/// <summary>
        /// Plays textures.shield.break..
		/// </summary>
        public static readonly string T_PLAY_SHIELD_BREAK = string.Format("Textures\\Play\\Effects\\shield_break");
		
		/// <summary>
        /// Plays textures.shield.revivebreak.
		/// </summary>
        public static readonly string T_PLAY_SHIELD_REVIVE_BREAK = string.Format("Textures\\Play\\Effects\\shield_revive_break");
		
		/// <summary>
        /// Plays textures.Color.Effect.
		/// </summary>
        public static readonly string[] T_PLAY_COLOREFFECTS = new string[]
		{
			string.Format("Textures\\Play\\Effects\\green"),
			string.Format("Textures\\Play\\Effects\\red"),
			string.Format("Textures\\Play\\Effects\\yellow"),
			string.Format("Textures\\Play\\Effects\\brown"),
			string.Format("Textures\\Play\\Effects\\pink"),
		};
		
		/// <summary>
        /// Plays textures.Debris.effect.
		/// </summary>
        public static readonly string[] T_PLAY_EFFECT_DEBRIS = new string[]
		{
            string.Format("Textures\\Play\\Effects\\debris_green"),
            string.Format("Textures\\Play\\Effects\\debris_orange"),
            string.Format("Textures\\Play\\Effects\\debris_red"),
            string.Format("Textures\\Play\\Effects\\debris_yellow"),
            string.Format("Textures\\Play\\Effects\\debris_blue")
		};

        /// <summary>
        /// Plays textures.branch.
        /// </summary>
        public static readonly string T_PLAY_BRANCH = string.Format("Textures\\Play\\Obstruction\\Alive\\branch");
		
		/// <summary>
        /// Plays textures.cockroach.left.
		/// </summary>
        public static readonly string T_PLAY_COCKROACH_LEFT = string.Format("Textures\\Play\\Obstruction\\Alive\\cockroach_left");
		
		/// <summary>
        /// Plays textures.flower.left.
		/// </summary>
        public static readonly string T_PLAY_FLOWER_LEFT = string.Format("Textures\\Play\\Obstruction\\Alive\\flower_left");
		
		/// <summary>
        /// Plays textures.plunger.
		/// </summary>
        public static readonly string T_PLAY_HOUSEFLY_ARMS = string.Format("Textures\\Play\\Obstruction\\Alive\\plunger");
		
		/// <summary>
        /// Plays textures.housefly.left.
		/// </summary>
        public static readonly string T_PLAY_HOUSEFLY_LEFT = string.Format("Textures\\Play\\Obstruction\\Alive\\housefly_left");
		
		/// <summary>
        /// Plays textures.monkey.left.
		/// </summary>
        public static readonly string T_PLAY_MONKEY_LEFT = string.Format("Textures\\Play\\Obstruction\\Alive\\monkey_left");
		
		/// <summary>
        /// Plays textures.spider.
		/// </summary>
        public static readonly string T_PLAY_SPIDER = string.Format("Textures\\Play\\Obstruction\\Alive\\spider");
		
		/// <summary>
        /// Plays textures.spiderline.
		/// </summary>
        public static readonly string T_PLAY_SPIDER_LINE = string.Format("Textures\\Play\\Obstruction\\Alive\\spider_line");
		
		/// <summary>
        /// Plays textures.stone.
		/// </summary>
        public static readonly string T_PLAY_STONE = string.Format("Textures\\Play\\Obstruction\\Alive\\stone");
		
		/// <summary>
        /// Plays textures.stump.
		/// </summary>
        public static readonly string T_PLAY_STUMP = string.Format("Textures\\Play\\Obstruction\\Alive\\stump");

        /// <summary>
        /// Plays textures.boss.Angryhead.
        /// </summary>
        public static readonly string T_PLAY_BOSS_ANGRY_HEAD = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_angry_head");
		
		/// <summary>
        /// Plays textures.boss body.
		/// </summary>
        public static readonly string T_PLAY_BOSS_BODY = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_body");

        /// <summary>
        /// Plays textures.boss.bomb.
        /// </summary>
        public static readonly string T_PLAY_BOSS_BOMB = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_bomb");

		/// <summary>
        /// Plays textures.bomb.fire.
		/// </summary>
        public static readonly string T_PLAY_BOSS_BOMB_FIRE = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_bomb_fire");
		
		/// <summary>
        /// Plays textures.boss.bottom.
		/// </summary>
        public static readonly string T_PLAY_BOSS_BOTTOM = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_bottom");
		
		/// <summary>
        /// Plays textures.boss.bullet.
		/// </summary>
        public static readonly string T_PLAY_BOSS_BULLET = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_bullet");
		
		/// <summary>
        /// Plays textures.boss.bullet.effect.
		/// </summary>
        public static readonly string T_PLAY_BOSS_BULLET_EFFECT = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_bullet_effect");
		
		/// <summary>
        /// Plays textures.boss.chimney.
		/// </summary>
        public static readonly string T_PLAY_BOSS_CHIMNEY = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_chimney");
		
		/// <summary>
        /// Plays textures.boss.explosion.
		/// </summary>
        public static readonly string T_PLAY_BOSS_EXPLOSION = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_explosion");
		
		/// <summary>
        /// Plays textures.boss.bomb.explosion.
		/// </summary>
        public static readonly string T_PLAY_BOSS_BOMB_EXPLOSION = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_bomb_explosion");
		
		/// <summary>
        /// Plays textures.boss.flee.
		/// </summary>
        public static readonly string T_PLAY_BOSS_FLEE = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_flee");
		
		/// <summary>
        /// Plays textures.boss.gear.
		/// </summary>
        public static readonly string T_PLAY_BOSS_GEAR = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_gear");
		
		/// <summary>
        /// Plays textures.boss.kill.knife.
		/// </summary>
        public static readonly string T_PLAY_BOSS_KILL_KNIFE = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_kill_knife");
		
		/// <summary>
        /// Plays textures.boss.left.
		/// </summary>
        public static readonly string T_PLAY_BOSS_LEFT = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_left");
		
		/// <summary>
        /// Plays textures.boss.left.forelimb.
		/// </summary>
        public static readonly string T_PLAY_BOSS_LEFT_FORELIMB = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_left_forelimb");
		
		/// <summary>
        /// Plays textures.boss.left.hindlimb.
		/// </summary>
        public static readonly string T_PLAY_BOSS_LEFT_HINDLIMB = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_left_hindlimb");
		
		/// <summary>
        /// Plays textures.boss.right.
		/// </summary>
        public static readonly string T_PLAY_BOSS_RIGHT = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_right");
		
		/// <summary>
        /// Plays textures.boss.right.hindlimb.
		/// </summary>
        public static readonly string T_PLAY_BOSS_RIGHT_HINDLIMB = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_right_hindlimb");
		
		/// <summary>
        /// Plays textures.boss.smoking.head.
		/// </summary>
        public static readonly string T_PLAY_BOSS_SMOKING_HEAD = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_smoking_head");
		
		/// <summary>
		/// Plays textures.boss.throwing.bomb.
		/// </summary>
        public static readonly string T_PLAY_BOSS_THROWING_BOMB = string.Format("Textures\\Play\\Obstruction\\Boss\\boss_throwing_bomb");

        /// <summary>
        /// Plays textures.cockroach.death.
        /// </summary>
        public static readonly string T_PLAY_COCKROACH_DEATH = string.Format("Textures\\Play\\Obstruction\\Death\\cockroach_death");
		
		/// <summary>
        /// Plays textures.flower.death.
		/// </summary>
        public static readonly string T_PLAY_FLOWER_DEATH = string.Format("Textures\\Play\\Obstruction\\Death\\flower_death");
		
		/// <summary>
        /// Plays textures.housefly.death.
		/// </summary>
        public static readonly string T_PLAY_HOUSEFLY_DEATH = string.Format("Textures\\Play\\Obstruction\\Death\\housefly_death");
		
		/// <summary>
        /// Plays textures.monkey.death.
		/// </summary>
        public static readonly string T_PLAY_MONKEY_DEATH = string.Format("Textures\\Play\\Obstruction\\Death\\monkey_death");
		
		/// <summary>
        /// Plays textures.plunger.death.
		/// </summary>
        public static readonly string T_PLAY_PLUNGER_DEATH = string.Format("Textures\\Play\\Obstruction\\Death\\plunger_death");
		
		/// <summary>
        /// Plays textures.spider.death.
		/// </summary>
        public static readonly string T_PLAY_SPIDER_DEATH = string.Format("Textures\\Play\\Obstruction\\Death\\spider_death");
		
		/// <summary>
        /// Plays textures.stone.death.
		/// </summary>
        public static readonly string T_PLAY_STONE_DEATH = string.Format("Textures\\Play\\Obstruction\\Death\\stone_death");
		
		/// <summary>
        /// Plays textures.stump.death.
		/// </summary>
        public static readonly string T_PLAY_STUMP_DEATH = string.Format("Textures\\Play\\Obstruction\\Death\\stump_death");
		
		/// <summary>
        /// Plays textures.lb.
		/// </summary>
        public static readonly string[] LB_OBS = new string[]
		{
            string.Format("Textures\\Play\\Others\\Obs\\lb_monkey"),  
            string.Format("Textures\\Play\\Others\\Obs\\lb_cockroach"),
            string.Format("Textures\\Play\\Others\\Obs\\lb_spider"),
            string.Format("Textures\\Play\\Others\\Obs\\lb_housefly"),
            string.Format("Textures\\Play\\Others\\Obs\\lb_boss_bullet")
		};
		
		/// <summary>
        /// Plays textures.score numbers.
		/// </summary>
        public static readonly string T_PLAY_SCORE_NUMBER = string.Format("Textures\\Play\\Others\\score_number");
		
		/// <summary>
        /// Plays textures.btn.pause.
		/// </summary>
        public static readonly string T_PLAY_BTN_PAUSE = string.Format("Textures\\Play\\Others\\btn_pause");
		
		/// <summary>
        /// Plays textures.btn.pause.press.
		/// </summary>
        public static readonly string T_PLAY_BTN_PAUSE_PRESS = string.Format("Textures\\Play\\Others\\btn_pause_press");
		
		/// <summary>
        /// Plays textures.btn.protect.
		/// </summary>
        public static readonly string T_PLAY_BTN_PROTECT = string.Format("Textures\\Play\\Others\\btn_protect");
		
		/// <summary>
        /// Plays textures.new.highscore.word.
		/// </summary>
        public static readonly string T_PLAY_NEW_HIGH_SCORE = string.Format("Textures\\Play\\Others\\new_high_score");
		
		/// <summary>
        /// Plays textures.bouns.
		/// </summary>
        public static readonly string T_PLAY_BOUNS = string.Format("Textures\\Play\\Others\\bouns");
		
		/// <summary>
        /// Plays textures.shine.
		/// </summary>
        public static readonly string T_PLAY_SHINE = string.Format("Textures\\Play\\Others\\shine");
		
		/// <summary>
        /// Plays textures.bouns.num.x.
		/// </summary>
        public static readonly string[] T_PLAY_BOUNS_NUM = new string[]
		{
			string.Format("Textures\\Play\\Others\\bouns_1"),
			string.Format("Textures\\Play\\Others\\bouns_2"),
			string.Format("Textures\\Play\\Others\\bouns_3"),
			string.Format("Textures\\Play\\Others\\bouns_4"),
			string.Format("Textures\\Play\\Others\\bouns_5")
		};
		
		/// <summary>
		/// Commons textures.high score.
		/// </summary>
        public static readonly string T_COM_HIGHSCORE = string.Format("Textures\\Common\\Button\\btn_highscore");
		
		/// <summary>
        /// Commons textures.highscore.press.
		/// </summary>
        public static readonly string T_COM_HIGHSCORE_PRESS = string.Format("Textures\\Common\\Button\\btn_highscore_press");
		
		/// <summary>
        /// Commons textures.menu.
		/// </summary>
        public static readonly string T_COM_MENU = string.Format("Textures\\Common\\Button\\btn_menu");
		
		/// <summary>
        /// Commons textures.menu.press.
		/// </summary>
        public static readonly string T_COM_MENU_PRESS = string.Format("Textures\\Common\\Button\\btn_menu_press");
		
		/// <summary>
        /// Commons textures.setting.
		/// </summary>
        public static readonly string T_COM_SETTING = string.Format("Textures\\Common\\Button\\btn_setting");
		
		/// <summary>
        /// Commons.setting.press.
		/// </summary>
        public static readonly string T_COM_SETTING_PRESS = string.Format("Textures\\Common\\Button\\btn_setting_press");
		
		/// <summary>
        /// Commons.shop.
		/// </summary>
        public static readonly string T_COM_SHOP = string.Format("Textures\\Common\\Button\\btn_shop");
		
		/// <summary>
        /// Commons.shop.press.
		/// </summary>
        public static readonly string T_COM_SHOP_PRESS = string.Format("Textures\\Common\\Button\\btn_shop_press");

        /// <summary>
        /// Finishs.restart.
        /// </summary>
        public static readonly string T_FINISH_RESTART = string.Format("Textures\\Finish\\btn_restart");
		
		/// <summary>
        /// Finishs.restart.press
		/// </summary>
        public static readonly string T_FINISH_RESTART_PRESS = string.Format("Textures\\Finish\\btn_restart_press");
		
		/// <summary>
        /// Finishs.submit
		/// </summary>
        public static readonly string T_FINISH_SUBMIT = string.Format("Textures\\Finish\\btn_submit");
		
		/// <summary>
        /// Finishs.submit.press.
		/// </summary>
        public static readonly string T_FINISH_SUBMIT_PRESS = string.Format("Textures\\Finish\\btn_submit_press");
		
		/// <summary>
        /// Finish.bg.
		/// </summary>
        public static readonly string T_FINISH_BG = string.Format("Textures\\Finish\\finish_bg");
		
		/// <summary>
        /// Finishs.inputtext.
		/// </summary>
        public static readonly string T_FINISH_INPUT_BG = string.Format("Textures\\Finish\\input_bg");
		
		/// <summary>
        /// Finish.History.Best.
		/// </summary>
        public static readonly string T_FINISH_BEST = string.Format("Textures\\Finish\\lb_best");
		
		/// <summary>
        /// Finish.score.
		/// </summary>
        public static readonly string T_FINISH_SCORE = string.Format("Textures\\Finish\\lb_score");
		
		/// <summary>
        /// Finish.new.record.
		/// </summary>
        public static readonly string T_FINISH_NEWRECORD = string.Format("Textures\\Finish\\lb_newrecord");
		
		/// <summary>
        /// Finishs.Shine.
		/// </summary>
        public static readonly string T_FINISH_SHINE = string.Format("Textures\\Finish\\lb_shine");
		
		/// <summary>
        /// Finishs.title.
		/// </summary>
        public static readonly string T_FINISH_TITLE = string.Format("Textures\\Finish\\lb_title");
		
		/// <summary>
        /// Finishs.Effect.Star.
		/// </summary>
        public static readonly string T_FINISH_EFFECT_STAR = string.Format("Textures\\Finish\\effect_star");

        /// <summary>
        /// Helps.Textures.background.1.
        /// </summary>
        public static readonly string T_HELP_BG1 = string.Format("Textures\\Help\\help_bg1");
		
		/// <summary>
        /// Helps.Textures.background.2.
		/// </summary>
        public static readonly string T_HELP_BG2 = string.Format("Textures\\Help\\help_bg2");
		
		/// <summary>
        /// Helps.Textures.Contactus.
		/// </summary>
        public static readonly string T_HELP_CONTACTUS = string.Format("Textures\\Help\\btn_contactus");
		
		/// <summary>
        /// helps.textures.Contactus.On.
		/// </summary>
        public static readonly string T_HELP_CONTACTUS_ON = string.Format("Textures\\Help\\btn_contactus_on");
		
		/// <summary>
        /// helps.Help.next.
		/// </summary>
        public static readonly string T_HELP_BUTTON_NEXT = string.Format("Textures\\Help\\btn_next");

		/// <summary>
        /// helps.Help.Next.on.
		/// </summary>
        public static readonly string T_HELP_BUTTON_NEXT_ON = string.Format("Textures\\Help\\btn_next_on");
		
		/// <summary>
        /// helps.Help.back.
		/// </summary>
        public static readonly string T_HELP_BUTTON_BACK = string.Format("Textures\\Help\\btn_back");
		
		/// <summary>
        /// helps.help.back.on.
		/// </summary>
        public static readonly string T_HELP_BUTTON_BACK_ON = string.Format("Textures\\Help\\btn_back_on");
		
		/// <summary>
        /// helps.help.menu.
		/// </summary>
        public static readonly string T_HELP_BUTTON_MENU = string.Format("Textures\\Help\\btn_menu");
		
		/// <summary>
        /// helps.textures.help.menu.on.
		/// </summary>
        public static readonly string T_HELP_BUTTON_MENU_ON = string.Format("Textures\\Help\\btn_menu_on");

        /// <summary>
        /// Loading.bg.
        /// </summary>
        public static readonly string T_LOADING_BG = string.Format("Textures\\Loading\\loading_bg");
		
		/// <summary>
        /// Loading.bar.
		/// </summary>
        public static readonly string T_LOADING_BAR = string.Format("Textures\\Loading\\loading_bar");
		
		/// <summary>
        /// Loading.bar.background..
		/// </summary>
        public static readonly string T_LOADING_BAR_BG = string.Format("Textures\\Loading\\loading_bar_bg");

        /// <summary>
        /// Menu.Play.
        /// </summary>
        public static readonly string T_MENU_PLAY = string.Format("Textures\\Menu\\btn_play");
		
		/// <summary>
        /// Menu.setting.
		/// </summary>
        public static readonly string T_MENU_SETTING = string.Format("Textures\\Menu\\btn_setting");
		
		/// <summary>
        /// Menu.setting.press..
		/// </summary>
        public static readonly string T_MENU_SETTING_PRESS = string.Format("Textures\\Menu\\btn_setting_press");
		
		/// <summary>
        /// Menu.candle.
		/// </summary>
        public static readonly string T_MENU_CANDLE = string.Format("Textures\\Menu\\candle");
		
		/// <summary>
        /// Menus.chair.
		/// </summary>
        public static readonly string T_MENU_CHAIR = string.Format("Textures\\Menu\\chair");
		
		/// <summary>
        /// Menu.Chef.Angry..
		/// </summary>
        public static readonly string T_MENU_CHEF_ANGRY = string.Format("Textures\\Menu\\chef_angry");
		
		/// <summary>
        /// Menu.Chef.shadow..
		/// </summary>
        public static readonly string T_MENU_CHEF_SHADOW = string.Format("Textures\\Menu\\chef_shadow");

		/// <summary>
        /// Menu.Chef.sleep..
		/// </summary>
        public static readonly string T_MENU_CHEF_SLEEP = string.Format("Textures\\Menu\\chef_sleep");
		
		/// <summary>
        /// Menu.claw.
		/// </summary>
        public static readonly string T_MENU_CLAW = string.Format("Textures\\Menu\\claw");
		
		/// <summary>
        /// Menu.fireplace.
		/// </summary>
        public static readonly string T_MENU_FIREPLACE = string.Format("Textures\\Menu\\fireplace");
		
		/// <summary>
        /// Menu.line.
		/// </summary>
        public static readonly string T_MENU_LINE = string.Format("Textures\\Menu\\line");
		
		/// <summary>
        /// Menu.Logo.
		/// </summary>
        public static readonly string T_MENU_LOGO = string.Format("Textures\\Menu\\logo");
		
		/// <summary>
        /// Menu.menu.bg.
		/// </summary>
        public static readonly string T_MENU_MENU_BG = string.Format("Textures\\Menu\\menu_bg");
		
		/// <summary>
        /// Menu.menu.bg.light.
		/// </summary>
        public static readonly string T_MENU_MENU_BG_LIGHT = string.Format("Textures\\Menu\\menu_bg_light");
		
		/// <summary>
        /// Menu.menu.bg.right.side.
		/// </summary>
        public static readonly string T_MENU_BG_RIGHT_SIDE = string.Format("Textures\\Menu\\menu_bg_right_side");
		
		/// <summary>
        /// Menu.Menu.bg.bottom.side.
		/// </summary>
        public static readonly string T_MENU_BG_BOTTOM_SIDE = string.Format("Textures\\Menu\\menu_bg_bottom_side");
		
		/// <summary>
        /// Menu.smoke.
		/// </summary>
        public static readonly string T_MENU_SMOKE = string.Format("Textures\\Menu\\smoke");
		
		/// <summary>
        /// Menu.Chain.
		/// </summary>
        public static readonly string T_MENU_CHAIN = string.Format("Textures\\Menu\\chain");
		
		/// <summary>
        /// menu.Fork.
		/// </summary>
        public static readonly string T_MENU_FORK = string.Format("Textures\\Menu\\fork");
		
		/// <summary>
        /// Menu.fork.fix..
		/// </summary>
        public static readonly string T_MENU_FORK_FIX = string.Format("Textures\\Menu\\fork_fix");
		
		/// <summary>
        /// Menu.Basket.
		/// </summary>
        public static readonly string T_MENU_BASKET = string.Format("Textures\\Menu\\basket");
		
		/// <summary>
        /// Menu.Board.0.
		/// </summary>
        public static readonly string T_MENU_BOARD_0 = string.Format("Textures\\Menu\\board_0");
		
		/// <summary>
        /// Menu.Board.1.
		/// </summary>
        public static readonly string T_MENU_BOARD_1 = string.Format("Textures\\Menu\\board_1");
		
		/// <summary>
        /// Menu.board.2.
		/// </summary>
        public static readonly string T_MENU_BOARD_2 = string.Format("Textures\\Menu\\board_2");
		
		/// <summary>
        /// Menu.fruits.
		/// </summary>
        public static readonly string T_MENU_FRUIT = string.Format("Textures\\Menu\\fruit");
		
		/// <summary>
        /// Menu.shine.
		/// </summary>
        public static readonly string T_MENU_SHINE = string.Format("Textures\\Menu\\shine");
		
		/// <summary>
        /// Menu.High.score.
		/// </summary>
        public static readonly string T_MENU_HIGHSCORE = string.Format("Textures\\Menu\\btn_highscore");
		
		/// <summary>
        /// Menu.High.score.press.
		/// </summary>
        public static readonly string T_MENU_HIGHSCORE_PRESS = string.Format("Textures\\Menu\\btn_highscore_on");

        /// <summary>
        /// Pauses.GOON.
        /// </summary>
        public static readonly string T_PAUSE_GOON = string.Format("Textures\\Pause\\btn_goon");

        /// <summary>
        /// Pause.goon.press.
        /// </summary>
        public static readonly string T_PAUSE_GOON_PRESS = string.Format("Textures\\Pause\\btn_goon_press");

        /// <summary>
        /// Pause.title.
        /// </summary>
        public static readonly string T_PAUSE_TITLE = string.Format("Textures\\Pause\\lb_title");

        /// <summary>
        /// Pauses.bg.
        /// </summary>
        public static readonly string T_PAUSE_BG = string.Format("Textures\\Pause\\pause_bg");

        /// <summary>
        /// Rates.Cancel.
        /// </summary>
        public static readonly string T_RATE_CANCEL = string.Format("Textures\\Rate\\btn_cancel");

        /// <summary>
        /// Rate.cancel.press.
        /// </summary>
        public static readonly string T_RATE_CANCEL_PRESS = string.Format("Textures\\Rate\\btn_cancel_press");

        /// <summary>
        /// Rate.ok.
        /// </summary>
        public static readonly string T_RATE_OK = string.Format("Textures\\Rate\\btn_ok");

        /// <summary>
        /// Rate.OK.press.
        /// </summary>
        public static readonly string T_RATE_OK_PRESS = string.Format("Textures\\Rate\\btn_ok_press");

        /// <summary>
        /// Rate.background.
        /// </summary>
        public static readonly string T_RATE_BG = string.Format("Textures\\Rate\\rating_bg");

        /// <summary>
        /// Rate.label.
        /// </summary>
        public static readonly string T_RATE_LABEL = string.Format("Textures\\Rate\\lb_rating");

        /// <summary>
        /// Rate.Star.
        /// </summary>
        public static readonly string T_RATE_STAR_LABEL = string.Format("Textures\\Rate\\lb_rating_star");
        
        /// <summary>
        /// Rate.chip.icon.
        /// </summary>
        public static readonly string T_RATE_CHIPS = string.Format("Textures\\Rate\\btn_chips");

        /// <summary>
        /// Settings.Close.
        /// </summary>
        public static readonly string T_SETTING_CLOSE = string.Format("Textures\\Setting\\btn_close");
		
		/// <summary>
        /// Settings.Close.press.
		/// </summary>
        public static readonly string T_SETTING_CLOSE_PRESS = string.Format("Textures\\Setting\\btn_close_press");
		
		/// <summary>
        /// Setting.Help.
		/// </summary>
        public static readonly string T_SETTING_HELP = string.Format("Textures\\Setting\\btn_help");
		
		/// <summary>
        /// Setting.Help.press.
		/// </summary>
        public static readonly string T_SETTING_HELP_PRESS = string.Format("Textures\\Setting\\btn_help_press");
		
		/// <summary>
        /// Setting.More.Game.
		/// </summary>
        public static readonly string T_SETTING_MOREGAME = string.Format("Textures\\Setting\\btn_moregame");
		
		/// <summary>
        /// Setting.More.Game.press..
		/// </summary>
        public static readonly string T_SETTING_MOREGAME_PRESS = string.Format("Textures\\Setting\\btn_moregame_press");
		
		/// <summary>
        /// Setting.music.
		/// </summary>
        public static readonly string T_SETTING_MUSIC = string.Format("Textures\\Setting\\btn_music");
		
		/// <summary>
        /// Setting.music.off..
		/// </summary>
        public static readonly string T_SETTING_MUSIC_OFF = string.Format("Textures\\Setting\\btn_music_off");
		
		/// <summary>
        /// Setting.Music.press..
		/// </summary>
        public static readonly string T_SETTING_MUSIC_PRESS = string.Format("Textures\\Setting\\btn_music_press");

		/// <summary>
        /// Settings.RateApp.
		/// </summary>
        public static readonly string T_SETTING_RATEUS = string.Format("Textures\\Setting\\btn_rateus");

        /// <summary>
        /// Pressed-state path for the rate button, the counterpart of T_SETTING_RATEUS above, like
        /// the other _PRESS fields in Textures\Setting. It differs from that field only by the
        /// _press suffix on the last segment.
        /// </summary>
        public static readonly string T_SETTING_RATEUS_PRESS = string.Format("Textures\\Setting\\btn_rateus_press");	
		/// <summary>
        /// Setting.sound.
		/// </summary>
        public static readonly string T_SETTING_SOUND = string.Format("Textures\\Setting\\btn_sound");
		
		/// <summary>
        /// Setting.sound.off..
		/// </summary>
        public static readonly string T_SETTING_SOUND_OFF = string.Format("Textures\\Setting\\btn_sound_off");
		
		/// <summary>
        /// Setting.Sound.Press..
		/// </summary>
        public static readonly string T_SETTING_SOUND_PRESS = string.Format("Textures\\Setting\\btn_sound_press");
		
		/// <summary>
        /// Setting.title.
		/// </summary>
        public static readonly string T_SETTING_TITLE = string.Format("Textures\\Setting\\lb_title");
		
		/// <summary>
        /// Setting.Background.
		/// </summary>
        public static readonly string T_SETTING_BG = string.Format("Textures\\Setting\\setting_bg");

        /// <summary>
        /// Splash.background.
        /// </summary>
        public static readonly string T_SPLASH_BACKGROUND = string.Format("Textures\\Splash\\background");
		
		/// <summary>
        /// Splash.logo.
		/// </summary>
        public static readonly string T_SPLASH_LOGO = string.Format("Textures\\Splash\\logo");
		
		/// <summary>
        /// Splash.url.
		/// </summary>
        public static readonly string T_SPLASH_URL = string.Format("Textures\\Splash\\url");
		
		/// <summary>
        /// Splash.white.
		/// </summary>
        public static readonly string T_SPLASH_WHITE = string.Format("Textures\\Splash\\white");
		
		/// <summary>
        /// Splash.gray.
		/// </summary>
        public static readonly string T_SPLASH_GRAY = string.Format("Textures\\Splash\\gray");

        /// <summary>
        /// Quits.bg.
        /// </summary>
        public static readonly string T_QUIT_BG = string.Format("Textures\\Quit\\bg_quit");
		
		/// <summary>
        /// Quit.button.cancel.
		/// </summary>
        public static readonly string T_QUIT_BUTTON_CANCEL = string.Format("Textures\\Quit\\button_cancel");

		/// <summary>
        /// Quits.Button.cancel.on.
		/// </summary>
        public static readonly string T_QUIT_BUTTON_CANCEL_ON = string.Format("Textures\\Quit\\button_cancel_on");
		
		/// <summary>
        /// Quit.button.exit
		/// </summary>
        public static readonly string T_QUIT_BUTTON_EXIT = string.Format("Textures\\Quit\\button_exit");
		
		/// <summary>
        /// Quit.button.exit.on..
		/// </summary>
        public static readonly string T_QUIT_BUTTON_EXIT_ON = string.Format("Textures\\Quit\\button_exit_on");
		
		/// <summary>
        /// Quits.button.try.
		/// </summary>
        public static readonly string T_QUIT_BUTTON_TRY = string.Format("Textures\\Quit\\button_try");
		
		/// <summary>
        /// Quit.Button.try.on.
		/// </summary>
        public static readonly string T_QUIT_BUTTON_TRY_ON = string.Format("Textures\\Quit\\button_try_on");

        /// <summary>
        /// Save.btn.getmore.
        /// </summary>
        public static readonly string T_SAVE_BTN_GETMORE = string.Format("Textures\\SaveMe\\btn_getmore");

        /// <summary>
        /// Save.btn.getmore.on.
        /// </summary>
        public static readonly string T_SAVE_BTN_GETMORE_ON = string.Format("Textures\\SaveMe\\btn_getmore_on");

        /// <summary>
        /// Save.lb.getmore.
        /// </summary>
        public static readonly string T_SAVE_LB_GETMORE = string.Format("Textures\\SaveMe\\lb_getmore");

        /// <summary>
        /// Save.lb.progressbar.
        /// </summary>
        public static readonly string T_SAVE_LB_PROGRESSBAR = string.Format("Textures\\SaveMe\\lb_progressbar");

        /// <summary>
        /// Save.lb.save.me.
        /// </summary>
        public static readonly string T_SAVE_LB_SAVEME = string.Format("Textures\\SaveMe\\lb_saveme");
        
	}
}
