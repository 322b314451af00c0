/*
 * Runs one play of a stage as a per-frame state machine. Start builds the player, the sound lists
 * and the map; each Update runs the current scene's loop, then the init of any scene requested
 * through nextScene, then spawns ground tiles up to seven positions ahead and advances the one
 * shared wait timer. Spawned characters queue in list_c. APPEAR takes the front one as the target,
 * BUTTONWAIT waits for a button or an empty limit gauge, and the AC_* scenes apply damage, score,
 * combo and item effects before TOFRONT walks on. OVER and CLEAR build and save a ResultData, may
 * post rankings, and then END loads the home scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Game
{
	public class GameCtr : MonoBehaviour {

		
		//有効化----------------
		public static int SCOREMAX = 9999999;
		/// <summary>
		/// Category of the current target, derived by getCharaType from the component type on the
		/// character. It decides which AC_* scene a button press or an empty gauge leads to.
		/// </summary>
		public enum CharaType
		{
			NONE,
			ENEMY,
			EVENT,
			BOX,
			BOARD
		}

		/// <summary>
		/// The ordinal of each stage is used directly as an index into STAGE_NAME, the limit table
		/// in getLimit, the meat table in makeResult, gd.sd.results, stageClearNum, stageUnlock and
		/// the ranking index, so members must keep this order. NONE at 0 matches the empty first
		/// slot of those arrays. Comparisons such as (int)stage &gt;= PLAIN + 2 also rely on CAVE
		/// and the later stages coming after PLAIN and FOREST.
		/// </summary>
		public enum StageType
		{
			NONE,
			PLAIN,
            FOREST,
            CAVE,
            DEVIL_EASY,
            DEVIL_NORMAL,
            DEVIL_HARD,
            AORYU
		}
		/// <summary>
		/// Selects the player's poison state in setPoison. While it is active, poisonLoop deals 1
		/// damage per tick for NORMAL and a tenth of max HP for BIG.
		/// </summary>
		public enum PoisonType
		{
			NONE,
			NORMAL,
			BIG
		}

        /// <summary>
        /// ZAN, TUKI and MAGIC have ordinals 0, 1 and 2, the same as the three action button
        /// indices and the first three button icons. This lets ac_enemy_init cast the tapped index
        /// straight to Weak, and lets autoRunLoop turn a weakness back into a button index.
        /// </summary>
        public enum Weak
        {
            ZAN,
            TUKI,
            MAGIC,
            QUESTION,
            RANDOM,
            NONE
        }

        //prefabs番号
        public enum EVENT_PREFABSID
        {
            /// <summary>
            /// Prefab numbers of non-enemy characters. map_chara stores them beside enemy prefab
            /// IDs, and makeChara loads "Prefabs/main/chara/chara" plus the number for both kinds,
            /// so a number shared with an enemy PREFAB_ID would load the same prefab.
            /// </summary>
            BOX = 500,
            FAKE = 501,
            MIMIC = 502,
            BOARD = 503,
            MERCHANT = 504,
            PRIEST = 505,
            VILLAGER_MAN = 506,
            VILLAGER_GIRL = 507,
            FAIRY = 508,
            MERCHANT_Z = 509,
            PRIEST_Z = 510,
            VILLAGER_MAN_Z = 511,
            VILLAGER_GIRL_Z = 512
        }

        /// <summary>
        /// Indexed by the StageType ordinal. getStageName picks this array or the English one
        /// according to SaveData.english.
        /// </summary>
        public static string[] STAGE_NAME = { "", "ﾄﾞｺｶﾉ平原", "ﾄﾞｺｶﾉ森", "ﾄﾞｺｶﾉ洞窟", "魔王討伐", "魔王討伐改", "魔王討伐真", "青い異空間" };
        public static string[] STAGE_NAME_EN = { "", "Plain", "Forest", "Cave", "DevilLord", "DevilLord2", "DevilLord3", "BlueSpace" };

        public static float POISON_AUTORECOVER_TIME = 10;

        /// <summary>
        /// Names for ranking indices 0 to 2, the totals that getRankingIndex returns when the stage
        /// is NONE. getRankingName reads them only for indices below 3.
        /// </summary>
        public static string[] RANKING_NAME = { "総合ﾗﾝｸ", "累計ｽｺｱﾗﾝｸ", "累計ﾀｲﾑﾗﾝｸ" };
        public static string[] RANKING_NAME_EN = { "Total Rank", "Total Score Rank", "Total Time Rank" };

        //制限時間
        public static float getLimit(StageType stage)
        {
            // Base seconds per stage, indexed by the StageType ordinal and then raised by 0.5:
            // PLAIN gives 1 + 0.5 = 1.5 and AORYU gives 0.75 + 0.5 = 1.25. For enemies,
            // appear_loop adds the player's own limit on top of this. isUltraComboOK divides the
            // time used on a hit by the same sum.
            float[] limits = { 0, 1, 0.95F, 0.9F, 0.88F, 0.85F, 0.8F, 0.75F };
            return limits[(int)stage] + 0.5F;
        }

        //制限時間（イベント）
        public static float getLimitEvent(StageType stage)
        {
            // Event characters get three times the enemy base, clamped to the range 1.8 to 2.3.
            // For every stage from PLAIN to AORYU the product is at least 1.25 × 3 = 3.75, so the
            // upper clamp applies and the result is 2.3. The 1.8 floor is reached only for NONE,
            // where 0.5 × 3 = 1.5.
            float limit = getLimit(stage);
            limit *= 3;
            if (limit > 2.3F)
            {
                limit = 2.3F;
            }
            if (limit < 1.8F)
            {
                limit = 1.8F;
            }
            return limit;
        }

        //ステージ名
        public static string getStageName(StageType stage)
        {
            // NONE returns the empty first entry in either language.
            if (!SaveData.english)
            {
                return STAGE_NAME[(int)stage];
            }
            return STAGE_NAME_EN[(int)stage];
        }
        //--------------------



        //入力項目  ..
        //----------------------

        public bool autoRun = false;
        /// <summary>
        /// Seconds between simulated presses in autoRunLoop. Whether auto-run is on at all is
        /// copied from gd.autoRun in Start.
        /// </summary>
        public float autoRunWaitTime =0.15F;

        /// <summary>
        /// Default stage, replaced in Start whenever gd.selectStage is above NONE. Start reads this
        /// field to choose the data libraries, music, skybox and map.
        /// </summary>
        public StageType stage = StageType.PLAIN;

        //----------------------

        private MyWork w;
		private GameData gd;
		/// <summary>
		/// Static, so code that holds no GameCtr instance can reach it. It is created and filled in
		/// Start.
		/// </summary>
		public static MySound so;

        public CameraMain cameramain;
        public ActionButton actionButton;
        public LimitGauge limitGauge;
        public ScoreBar scoreBar;
        public TimeBar timeBar;
        public WalkBar walkBar;
        public ParaBar paraBar;
        public ComboBar comboBar;
        public ComboEfCtr comboEf;
        
        /// <summary>
        /// textw receives narration lines. serifw receives a character's speech and is placed over
        /// the target with setPos.
        /// </summary>
        public TextWindow textw;
        public TextWindow serifw;
        public GameObject warningBoss;
        public WarningLastbossCtr warningLastboss;
		public ResultWindow resultW;
		public RetryButtonSet retryButtonSet;

		public GameObject ob_loading;
		/// <summary>
		/// Template objects for the enemy hit effect. enemyAttack clones one and parents the clone
		/// to the template's own parent, so the templates must stay in the scene.
		/// </summary>
		public GameObject attackEf_enemy;
		public GameObject attackEf_enemy_hard;
        /// <summary>
        /// Indexed by the skybox number chosen in Start: 0 to 2 for PLAIN to CAVE, 3 for all three
        /// devil stages and 4 for AORYU. At least five materials are therefore needed.
        /// </summary>
        public Material[] skyboxs;

        //ゲーム進行-------------------------------------
        public bool comboSysOn = false;
		/// <summary>
		/// Both combo flags are copied from save data in Start. With comboSysOn false, addCombo
		/// returns at once and nothing is counted; with only this flag false, just the ultra part
		/// is skipped.
		/// </summary>
		public bool ultraComboSysOn = false;
		/// <summary>
		/// Raw score before bonuses, kept between 0 and SCOREMAX by addScore. makeResult adds the
		/// clear bonuses on top of it.
		/// </summary>
		private int score;
		private int bestScore;
		/// <summary>
		/// Base score multiplier. It starts at 1 and is raised only by the fairy's multiplier
		/// choice. addScore multiplies by this value plus both combo rates.
		/// </summary>
		private float scorePer = 1;

        //コンボ
        private int combo;
		/// <summary>
		/// combomax keeps the best run of correct hits for the result. combo_per is the score rate
		/// built up by addCombo, and combo_power is the extra attack that calcDamage adds to player
		/// hits.
		/// </summary>
		private int combomax;
		private float combo_per;
		private int combo_power;

		//ウルトラコンボ
		private int comboultra;
		/// <summary>
		/// Ultra counterparts of the combo fields. They grow only on hits fast enough for
		/// isUltraComboOK, and their rate and power add to the normal ones.
		/// </summary>
		private int comboultramax;
		private float combo_ultra_per;
        private int combo_ultra_power;

		//商人での増加
		private MerchantDataLib.Type[] merchant_type_now = new MerchantDataLib.Type[2];
		/// <summary>
		/// merchant_type_now holds the item types in the two merchant buttons, filled in
		/// appear_loop. The totals here are credited by merchants whether an item was bought or
		/// skipped. setEnemyPara adds half of merchant_power to the strength of boss, event and
		/// mimic enemies, and uses half of merchant_guard as extra enemy attack.
		/// </summary>
		private int merchant_power;
		private int merchant_guard;
		private int merchant_onigiri;
		private int merchant_grass;

        //ボーナス条件
        private int bonus_mistakes_count;      //ミスカウント
        /// <summary>
        /// bonus_mistakes_count counts only wrong-weakness hits. This perfect count also grows on
        /// timeouts against non-box targets, on cursed purchases from a normal merchant, and on
        /// killing a non-zombie event character. makeResult pays bonus1 and bonus2 only when the
        /// matching count is still 0 at a clear.
        /// </summary>
        private int bonus_mistakes_count_perfect;
        /// <summary>
        /// Set in makeMap when the alternate AORYU last boss 111 is chosen. Clearing AORYU with it
        /// set unlocks ango[3].
        /// </summary>
        private bool oaryu;
        /// <summary>
        /// Copied from save data. It doubles score gains and meat, and setEnemyPara calls
        /// weakIconOff on every enemy it sets up while it is on.
        /// </summary>
        private bool syuraMode;

        //csv関係
        private EnemyDataLib lib_e;
        /// <summary>
        /// Created in Start only for the stages that need them: lib_board and lib_devil for the
        /// three devil stages, lib_m from CAVE on, and lib_v from DEVIL_EASY on. On other stages
        /// they stay null, so code that reads them must run only on those stages.
        /// </summary>
        private BoardDataLib lib_board;
        private MerchantDataLib lib_m;
        private VillagerDataLib lib_v;
        private StageDataDevilLordLib lib_devil;
        private AbilityDataLib lib_a;

        //マップ---------------
        private List<CharacterCtr> list_c = new List<CharacterCtr>();
		/// <summary>
		/// Index of the last ground tile built. It starts at -1, so the first makeJimenSetLoop call
		/// builds tile 0.
		/// </summary>
		private int jimenPos = -1;

		//マップ作成並び-----
		private List<int> map_jimen = new List<int>();
		/// <summary>
		/// Parallel lists indexed by map position: ground ID, character prefab ID, enemy data ID (0
		/// when not an enemy) and board data ID. setCharaID appends to the last three together and
		/// changeCharaID overwrites all three at one index, so the same index always means the same
		/// position.
		/// </summary>
		private List<int> map_chara = new List<int>();
        private List<int> map_enemy = new List<int>();
        private List<int> map_board = new List<int>();

        //キャラデータ---------
        public Player player;
		/// <summary>
		/// Counter used only to give each spawned character a distinct object name.
		/// </summary>
		private int charaNumber = 0;
		
		//len-------
		private int allsindo;
		
		//選択状態
		private CharacterCtr targetChara;
		/// <summary>
		/// targetChara is the character currently being faced, and this field is its category.
		/// appear_loop sets both together.
		/// </summary>
		private CharaType targetType = CharaType.NONE;
		
		//バトル処理------
		private int tapIndex =-1;

        //--------------

        //ゲームシーン
        private Scene scene = Scene.NONE, nextScene = Scene.NONE;

        //ラストボス演出
        private bool lastboss = false, lastboss_appear = false;
        /// <summary>
        /// Phase of the last boss entrance: 0 while the boss descends to lastbossappear_p, 1 while
        /// the rest of the 3-second wait runs.
        /// </summary>
        private int lastbossappear_s = 0;
        private CharacterCtr lastbossappear_c;
        private Vector3 lastbossappear_p;


        /// <summary>
        /// Set by buttonwait_loop when the gauge empties. The AC_* init methods and enemyAttack
        /// read it to choose the timeout outcome, and each init clears it after acting.
        /// </summary>
        private bool gauge_end = false;
        private int[] button_value = new int[2];
        private int[] button_valueMax = new int[2];

        //---------------
        public enum Scene
        {
            /// <summary>
            /// initScene compares values, so requesting the scene that is already running does not
            /// run its init a second time.
            /// </summary>
            NONE = 0,
            IN,
            LASTBOSSAPPEAR,
            APPEAR,          //登場演出
            WARNING,         //登場警告演出（ボス）
            BUTTONWAIT,      //選択待ち
            AC_ENEMY,        //行動演出（敵）
            AC_BOX,          //行動演出（宝箱）
            AC_BOARD,        //行動演出（看板）
            AC_EVENT,        //行動演出（イベント）
            AC_EVENT_MERCHANT,        //行動演出（イベント→商人）
            AC_EVENT_PLIEST,        //行動演出（イベント→ピリート）
            AC_EVENT_VILLAGER,        //行動演出（イベント→村人）
            AC_EVENT_FAIRY,        //行動演出（イベント→妖精）
            TOFRONT,          //前へすすむ
            OVER,            //やられた
            CLEAR,            //クリアした
            END             //終わり（ホームへ）
        };


        //イベント進行--------------

        //オートラン------- 
        private float autoRunLoop_c;
        private float autoRunLoop_startwait;

        //BOX----
        private bool box_openwait = false;
        /// <summary>
        /// Each flag marks which step inside ac_box_loop the shared wait timer is currently timing:
        /// box_openwait for the opening, box_bomwait for the explosion.
        /// </summary>
        private bool box_bomwait = false;
        private Box box_box;

        //看板----
        private bool board_wait = false;
        /// <summary>
        /// board_wait times the pause before the board strikes, and board_wait2 times the pause
        /// before it is removed. Both use the shared wait timer.
        /// </summary>
        private bool board_wait2 = false;

        //行動演出（イベント）
        private bool ac_event_limit = false;
        /// <summary>
        /// These flags tell each event scene's loop that its own wait is running. Without them, a
        /// wait that has already ended (isWaitEnd is true) would be acted on at once.
        /// </summary>
        private bool ac_event_priest_wait = false;
        private bool ac_event_priest_wait2 = false;
        private bool ac_event_villager_nextwait = false;
        private bool ac_event_fairy_wait = false;

        //うごく
        private bool move_on = false;
        /// <summary>
        /// Units per second for the step forward in moveLoop. One step is 1 unit along z, so it
        /// takes about 1/20 of a second.
        /// </summary>
        private float move_speed = 20.0F;
        private Vector3 move_pos;

        //----
        private int over_s = 0;

        //リザルト--
        private ResultData resultData;
        /// <summary>
        /// over_s and clear_s are phase counters for the OVER and CLEAR sequences: 0 waits for the
        /// first pause, 1 waits for ranking posts and the wait, 2 waits for the result window to
        /// finish.
        /// </summary>
        private int clear_s = 0;

        //ねっとｐｐ
        private SimpleRanking[] entry_cgi = new SimpleRanking[2];
        /// <summary>
        /// Slot 0 posts the score ranking and slot 1 posts the time ranking; a slot returns to null
        /// once its request ends. entryscore_on stays true until both slots are null, and
        /// entryscore_error records that any post failed.
        /// </summary>
        private bool entryscore_on = false;
        private bool entryscore_error = false;

        //待ち------
        private float wait_time;
        /// <summary>
        /// The one wait timer shared by every scene. setWait arms it, waitLoop adds deltaTime to
        /// wait_c each frame, and isWaitEnd reports when it has run out. Starting a new wait
        /// discards any wait still running.
        /// </summary>
        private float wait_c;
        private bool wait_on;

        //オブジェクト配置
        private List<GameObject> list_chara_res = new List<GameObject>();
        /// <summary>
        /// Every decoration position used so far in the run. makeJimenSet redraws a position until
        /// it is not in this list.
        /// </summary>
        private List<Vector3> makeJimenSet_pos = new List<Vector3>();

        /// <summary>
        /// The list_*_res lists hold prefabs loaded so far, found by the object name given when
        /// they were loaded, so each prefab is loaded once per run.
        /// </summary>
        private List<GameObject> list_jimen_res = new List<GameObject>();
        private List<GameObject> list_jimenSub_res = new List<GameObject>();
        //END-----
        ////////////////////////////////////





        void Start() {
			
			// MyWork is added as a component and kept in w. Its helpers are called throughout
			// Start, the map builders and the button code.
			w = gameObject.AddComponent<MyWork> ();

			// Requires a scene object named GameData that carries a GameData component. The
			// selected stage, options, save data and ability table all come from it.
			gd = GameObject.Find ("GameData").GetComponent<GameData>();

            // A selectStage above NONE replaces the inspector default.
            if (gd.selectStage > 0)
            {
                stage = gd.selectStage;
            }

            this.autoRun = gd.autoRun;
            this.comboSysOn = gd.sd.combo;
			this.ultraComboSysOn = gd.sd.comboUltra;
			this.syuraMode = gd.sd.syuraOn;

            //csv
            lib_e = new EnemyDataLib();
            // The devil library takes a level of 1 to 3 from the stage ordinal: DEVIL_EASY (4)
            // gives 4 - 4 + 1 = 1 and DEVIL_HARD gives 3. It also receives lib_e, which is created
            // just above.
            if (stage == StageType.DEVIL_EASY || stage == StageType.DEVIL_NORMAL || stage == StageType.DEVIL_HARD)
            {
                lib_board = new BoardDataLib();
                lib_devil = new StageDataDevilLordLib((int)stage - (int)StageType.DEVIL_EASY + 1, lib_e);
            }
            // PLAIN + 2 is CAVE, the first stage whose map can hold merchants; PLAIN + 3 below is
            // DEVIL_EASY.
            if ((int)stage >= (int)StageType.PLAIN + 2)
            {
                lib_m = new MerchantDataLib();
            }
            if ((int)stage >= (int)StageType.PLAIN + 3)
            {
                lib_v = new VillagerDataLib();
            }
            lib_a = gd.lib_a;

            //

            CharacterBase usingChara = gd.getCharacterUsing();

            // The character ID selects the player prefab file and, further down, the group of
            // attack sounds.
            int playerPrefabs = usingChara.ID;
            
            GameObject playerObj = (GameObject)Instantiate(w.loadR("Prefabs/main/player/player"+playerPrefabs));
			playerObj.transform.SetParent (this.transform);
			playerObj.transform.localScale = Vector3.one;
            playerObj.transform.localPosition = new Vector3(0, 2 , 0);
            playerObj.SetActive(true);
            playerObj.name = "Player";
			
			player = playerObj.GetComponent<Player> ();
            player.setID(usingChara.ID);
            if (!SaveData.english)
            {
                player.setName(usingChara.name);
            }
            else
            {
                player.setName(usingChara.nameEn);
            }
            // Calling recoverPer(100) after setHpMax starts the player at full HP.
            player.setHpMax (usingChara.hp);
			player.recoverPer (100);
			player.setPower (usingChara.power);
			player.setGuard (usingChara.guard);
            player.setLimit(usingChara.limit);

            //-------

            for(int i=0; i<usingChara.ability.Length; i++)
            {

                // Empty ability slots are skipped.
                CharacterBase.Ability ca = usingChara.ability[i];
                if (ca == null)
                {
                    continue;
                }
                // Type 1 sets the heal multiplier as a percentage on top of 1: with a default of
                // 10, a step of 5 and level 2 it is (10 + 5 × 2) / 100 + 1 = 1.2. Type 2 sets the
                // score factor straight from the float columns as default plus step × level,
                // without that scaling.
                int typeid = lib_a.get(ca.id, AbilityDataLib.Para.TYPE_ID);
                if (typeid == 1)
                {
                    player.setAbilityRecoverPer((lib_a.get(ca.id, AbilityDataLib.Para.DEFAULT_VALUE) + lib_a.get(ca.id, AbilityDataLib.Para.UP_VALUE) * ca.lv) / 100.0F + 1);
                }
                else if (typeid == 2)
                {
                    player.setAbilityScorePer(lib_a.getF(ca.id, (int)AbilityDataLib.Para.DEFAULT_VALUE) + lib_a.getF(ca.id, (int)AbilityDataLib.Para.UP_VALUE) * ca.lv);
                }
            }

            //------

            so = gameObject.AddComponent<MySound>();
			so.init ();

			// The numbers passed to so.se later in this class line up with positions in this list:
			// for example 14 is "miss", 21 is "warning1" and 23 is "huttobi". Empty names still
			// get the folder prefix, so each one keeps its slot.
			string[] seList = {
			"hit",//0
			"hitbig",//1
			"bom1",//2
			"bom2",//3
			"bom3",//4
			"box_open",//5
			"box_bom",//6
			"enemy_appear",//7
			"villager_fight",//8
			"merchant_buy",//9
			"curse",//10
			"heal1",//11
			"heal2",//12
			"score_get",//13
			"miss",//14
			"escape",//15
			"board",//16
			"over",//17
			"clear1",//18
			"clear2",//19
			"",//20
			"warning1",//21
			"warning2",//22
			"huttobi",//23
			"result_line",//24
			"result_new",//25
			"",//26
			"",
			"",//28
			""
			};
			for (int i = 0; i < seList.Length; i++) {
				seList [i] = "sound/se/game/" + seList [i];
			}
			so.seLoad (seList);

			string[] playerSeList = { 
				"zan1","tuki1","magic1",
				"zan1","tuki1","magic2",
				"zan1","tuki1","magic3",
				"zan1","tuki1","magic4"
			};
			// Only the first three slots are rewritten with a path. They take the three names
			// found at offset (ID − 1) × 3, so ID 2 gives zan1, tuki1 and magic2, and IDs 1 to 4
			// keep the offset inside the twelve names. The tapped button index 0 to 2 is later
			// passed to so.groupSePlay with group 0.
			for(int i=0; i<3; i++){
				playerSeList [i] = "sound/se/game/player/" + playerSeList [i + (playerPrefabs - 1) * 3];
			}
			so.groupSeLoad (0, playerSeList);

            // Indexed by ordinal minus 1, so PLAIN reads "plain" and all three devil stages read
            // "mao".
            string[] bgmList = { "plain", "forest", "cave", "mao", "mao", "mao", "aoryu" };
            so.bgm ("sound/bgm/game/" + bgmList[((int)stage - 1)]);

            scoreBar.init(bestScore, scorePer);
            paraBar.init(player.getHp(), player.getHpMax(), player.getName(), player.getFaceIndex(), player.getPower(), player.getEquipPower(), player.getGuard(), player.getEquipGuard());
			// A stage with no saved result starts both the time bar and the score bar from 0.
			if (gd.sd.results [(int)stage] == null) {
				timeBar.init (0);
			} else {
				timeBar.init (gd.sd.results [(int)stage].time);
			}
			if (gd.sd.results [(int)stage] == null) {
				scoreBar.init (0, 1.0F);
			} else {
				scoreBar.init (gd.sd.results [(int)stage].score, 1.0F);
			}
			// Buttons stay disabled until appear_loop and buttonwait_init enable them for the
			// first target.
			actionButton.disable();



            int skyboxNum = 0;
            if ((int)stage >= (int)StageType.DEVIL_EASY && (int)stage <= (int)StageType.DEVIL_HARD)
            {
                skyboxNum = 3;
            }
            else if(stage == StageType.AORYU)
            {
                skyboxNum = 4;
            }
            else
            {
                skyboxNum = (int)stage - 1;
            }
            RenderSettings.skybox = skyboxs[skyboxNum];

            // makeMap must run before the first Update, because makeJimenSetLoop reads the map
            // lists from the first frame on. changeScene only queues IN, and its init runs during
            // that first Update.
            makeMap(this.stage);
            
            changeScene(Scene.IN);



            // The camera side and the gauge bubble side are chosen together from one
            // w.kakuritu(50) result, so they always match.
            if (w.kakuritu(50))
            {
                cameramain.setLR(MyWork.Direction.RIGHT);
                limitGauge.setHukidasiR();
            }else
            {
                cameramain.setLR(MyWork.Direction.LEFT);
                limitGauge.setHukidasiL();
            }
        }

        /// <summary>
        /// Order per frame: the current scene's loop runs first, so a change it requests has its
        /// init run later in the same frame, while a change requested from inside an init waits for
        /// the next frame. Tile spawning and the wait timer come last, so a wait set this frame
        /// already counts this frame's deltaTime.
        /// </summary>
        void Update ()
        {
            loopScene();
            initScene();
            makeJimenSetLoop();

			waitLoop ();
        }

        //=========================
        // public I/Oメソッド
        //=========================
        public void init(StageType type)
        {
            // Only sets the field; Start may still replace it with gd.selectStage.
            this.stage = type;
        }


        //ゲーム処理----------------
        //=========================
        // ゲーム進行状態初期化
        //=========================
        private void initScene()
        {
        	
        	//前回とおなじなら
        	if (scene == nextScene) {
            	return;
            }
            // scene takes the new value before the init runs. If that init calls changeScene,
            // nextScene differs again and the requested scene's init runs on the next frame.
            scene = nextScene;
            
            //各状態ごと
            switch(scene)
            {
            
                case Scene.IN:   //開始
                	in_init();                	
                    break;
                     
                case Scene.LASTBOSSAPPEAR:   //ラストボス登場
                    lastbossappear_init();
                    break;

                case Scene.APPEAR:   //敵出現
                	appear_init();                	
                	break;
                	
                case Scene.WARNING:   //ラストボス出現警告
                    warning_init();
                    break;

                case Scene.BUTTONWAIT:   //ボタン待ち
                    buttonwait_init();
                	break;

                case Scene.AC_ENEMY:   //行動（敵）
                	ac_enemy_init();
                	break;

                case Scene.AC_BOX:   //行動（宝箱）
                    ac_box_init();
                    break;

                case Scene.AC_BOARD:   //行動（看板）
                    ac_board_init();
                    break;

                case Scene.AC_EVENT:   //行動（イベント）
                    ac_event_init();
                    break;

                case Scene.AC_EVENT_MERCHANT:   //行動（イベント→商人）
                    ac_event_merchant_init();
                    break;

                case Scene.AC_EVENT_PLIEST:   //行動（イベント→ピリート）
                    ac_event_pliest_init();
                    break;

                case Scene.AC_EVENT_VILLAGER:   //行動（イベント→村人）
                    ac_event_villager_init();
                    break;

                case Scene.AC_EVENT_FAIRY:   //行動（イベント→妖精）
                    ac_event_fairy_init();
                    break;

                case Scene.TOFRONT:   //進む
                    tofront_init();
                    break;

                case Scene.OVER:   //やられた
                    over_init();
                    break;

                case Scene.CLEAR:   //クリア
                    clear_init();
                    break;

                case Scene.END:   //終わり
                	end_init();                	
                	break;
                	
                default:
                	
                	break;
            }
        }

        //=========================
        // ゲーム進行状態更新
        //=========================
        private void loopScene()
        {
            // Runs the per-frame part of the current scene. NONE, the value before the first
            // Update, does nothing.
            switch(scene)
            {
            
                case Scene.IN:   //開始
                        in_loop();
                    break;

                case Scene.LASTBOSSAPPEAR:   //ラストボス登場
                    lastbossappear_loop();
                    break;

                case Scene.APPEAR:   //敵出現
                        appear_loop();
                    break;
                    
                case Scene.WARNING:   //ラストボス出現警告
                        warning_loop();
                    break;

                case Scene.BUTTONWAIT:   //ボタン待ち
                        buttonwait_loop();
                    break;

                case Scene.AC_ENEMY:   //行動（敵）
                        ac_enemy_loop();
                    break;
                    
               	case Scene.AC_BOX:   //行動（宝箱）
                        ac_box_loop();
                    break;

                case Scene.AC_BOARD:   //行動（看板）
                    ac_board_loop();
                    break;

                case Scene.AC_EVENT:   //行動（イベント）
                    ac_event_loop();
                    break;

                case Scene.AC_EVENT_MERCHANT:   //行動（イベント→商人）
                    ac_event_merchant_loop();
                    break;

                case Scene.AC_EVENT_PLIEST:   //行動（イベント→ピリート）
                    ac_event_pliest_loop();
                    break;

                case Scene.AC_EVENT_VILLAGER:   //行動（イベント→村人）
                    ac_event_villager_loop();
                    break;

                case Scene.AC_EVENT_FAIRY:   //行動（イベント→妖精）
                    ac_event_fairy_loop();
                    break;

                case Scene.TOFRONT:   //次へすすむ
                        tofront_loop();
                    break;

                case Scene.OVER:   //やられた
                        over_loop();
                    break;

                case Scene.CLEAR:   //クリア
                    clear_loop();
                    break;

                case Scene.END:   //終わり
                    end_loop();
                    break;
                    
                default:
                    break;
            }
        }

        //--------------
        private void changeScene(Scene next)
        {
            // Only records the request; initScene applies it the next time it is called.
            this.nextScene = next;
        }

        //==ゲームシーン：　開始
        private void in_init()
        {
            // Play starts at position 0 with the timer running. During the 1.5-second wait,
            // makeJimenSetLoop keeps building one tile per frame, so list_c already has entries
            // when APPEAR starts.
            player.pos = 0;
            timeBar.timeStart();          //timebar
            
            setWait (1.5F);
        }
        private void in_loop()
        {
        	if (isWaitEnd ()) {
        		changeScene(Scene.APPEAR);
				
        	}
        }

        //==ゲームシーン：ラストボス登場
        private void lastbossappear_init()
        {
            // Entered from moveLoop when the player reaches allsindo on a stage with a last boss.
            // lastboss_appear makes the next moveStart go to CLEAR instead of walking on, so
            // defeating this character ends the stage.
            lastbossappear_s = 0;
            lastboss_appear = true;
            so.bgmStop();
            so.se(22);
            warningLastboss.play();

            // The last boss is the entry that makeMap appends after allsindo. makeJimenSetLoop
            // never spawns it because it stops at the end of map_jimen, so it is created here: 5
            // units up at z = allsindo + 2.5, with a landing point that keeps x and z and sets y
            // to 1 plus its offset.
            CharacterCtr c = makeChara(map_chara[player.pos + 1]);
            c.gameObject.transform.SetParent(gameObject.transform);
            c.gameObject.transform.position = new Vector3(0, 5, allsindo + 1 + 1.5F);
            lastbossappear_p = c.transform.position;
            lastbossappear_p.y = 1.0F + c.posOffsetY;
            c.gameObject.SetActive(true);
            lastbossappear_c = c;

            setEnemyPara(c, map_enemy[player.pos + 1]);
        
            // Added to list_c so that APPEAR takes it as the next target.
            list_c.Add(c);

            // The 3-second wait runs while the boss descends, so phase 1 only waits for whatever
            // time remains.
            setWait(3);
        }
        private void lastbossappear_loop()
        {
            if (lastbossappear_s == 0)
            {
                // Moves 10 units per second toward the landing point and counts as landed once
                // within 0.01.
                lastbossappear_c.gameObject.transform.position = Vector3.MoveTowards(lastbossappear_c.gameObject.transform.position, lastbossappear_p, 10.0F * Time.deltaTime);
                if (Vector3.Distance(lastbossappear_c.transform.position, lastbossappear_p) < 0.01F)
                {
                    lastbossappear_s++;
                }
            }else if (lastbossappear_s == 1) {
                if (isWaitEnd())
                {
                    // Indexed by ordinal minus CAVE: CAVE reads index 0 and AORYU index 4. Only
                    // CAVE and later stages, the ones makeMap gives a last boss, may reach this
                    // line.
                    string[] bgmList = { "firedragon", "mao", "mao", "mao3" , "aoryu" };
                    so.bgm("sound/bgm/game/lastboss_" + bgmList[(int)stage-(int)StageType.CAVE]);
                    changeScene(Scene.APPEAR);
                }
            }
        }

        //==ゲームシーン：敵・イベント等 登場
        private void appear_init()
        {

        }
        /// <summary>
        /// Waits until list_c has an entry, then makes its front the target and sets up the three
        /// buttons, the limit gauge and any speech for it. Bosses go through WARNING before
        /// BUTTONWAIT; every other target goes straight to BUTTONWAIT.
        /// </summary>
        private void appear_loop()
        {
        if ( list_c.Count > 0) {

			targetChara = list_c[0];
			targetType = getCharaType(targetChara);
			list_c.RemoveAt(0);


                actionButton.resetButtonValue();
                actionButton.setLimitGauge(limitGauge);

                //行動選択ボタンデータ
                if (targetType == CharaType.ENEMY || targetType == CharaType.BOX)
                {
                    // Enemies and boxes use the three attack buttons, in the same order as Weak.
                    string[] n = {"斬","突","魔"};
                    string[] n_en = { "Slash", "Prod", "Magic" };
                    if (!SaveData.english)
                    {
                        actionButton.setTexts(n);
                    }
                    else
                    {
                        actionButton.setTexts(n_en);
                    }
                    ActionButton.Icon []icon = {ActionButton.Icon.ZAN ,ActionButton.Icon.TUKI ,ActionButton.Icon.MAGIC};
					actionButton.setIcons (icon);

                }else if (targetType == CharaType.EVENT)
                {
                    // Events fill up to two offer buttons below. Button 2 is then always reset to
                    // the magic button, which ac_event_init treats as attacking the character.
                    string[] n = { "", "", "" };
                    string[] n_en = { "", "", "" };
                    ActionButton.Icon[] icon = new ActionButton.Icon[3];
                    if (((EventChara)targetChara).type == EventChara.Type.MERCHANT)
                    {
                        // One button is set per returned ID, and merchant_type_now has two slots,
                        // so at most two IDs fit. The icon is the item type plus 2 cast to
                        // ActionButton.Icon, so type values must line up with that enum. Only
                        // sword and shield offers carry a PLUS value, which ac_event_merchant_init
                        // later reads as the points gained.
                        int[] mIDs = lib_m.getIDRandom(stage, gd.sd.stageClearNum, gd.sd.stageUnlock);
                        for (int i=0; i<mIDs.Length; i++)
                        {
                            int mid = mIDs[i];
                            string itemName = "";
                            if (!SaveData.english)
                            {
                                itemName = lib_m.getS(mid, MerchantDataLib.Para.ITEM);
                            }
                            else
                            {
                                itemName = lib_m.getS(mid, MerchantDataLib.Para.ITEM_EN);
                            }
                            MerchantDataLib.Type mtype = (MerchantDataLib.Type)lib_m.get(mid, MerchantDataLib.Para.TYPE);
                            merchant_type_now[i] = mtype;
                            if (mtype == MerchantDataLib.Type.SWORD || mtype == MerchantDataLib.Type.SHIELD)
                            {
                                actionButton.setButtonValue(i, mid, ActionButton.ButtonValueType.PLUS, lib_m.get(mid, MerchantDataLib.Para.ITEM_P), 0, itemName, (ActionButton.Icon)(lib_m.get(mid, MerchantDataLib.Para.TYPE) + 3 - 1));
                            }
                            else
                            {
                                actionButton.setButtonValue(i, mid, ActionButton.ButtonValueType.NONE, 0, 0, itemName, (ActionButton.Icon)(lib_m.get(mid, MerchantDataLib.Para.TYPE) + 3 - 1));
                            }
                        }


                    }else if (((EventChara)targetChara).type == EventChara.Type.PRIEST)
                    {
                        // These values are read back in ac_event_pliest_init: button 0 heals by
                        // its value in percent, and button 1 passes its value to w.kakuritu for
                        // the miracle.
                        actionButton.setButtonValue(0, 0, ActionButton.ButtonValueType.PER, 100, 0, "回復", ActionButton.Icon.RECOVER);
                        actionButton.setButtonValue(1, 0, ActionButton.ButtonValueType.PER, 50, 0, "奇跡", ActionButton.Icon.RECOVER);
                    }else if (((EventChara)targetChara).type == EventChara.Type.VILLAGER)
                    {
                        EventChara e = (EventChara)targetChara;

                        // EXPLORE quests carry a PER value that ac_event_villager_init passes to
                        // w.kakuritu. EXTERMINATION and BATTLE carry an UP value with UPMAX.
                        int[] vIDs = lib_v.getIDRandom(stage, gd.sd.stageClearNum, gd.sd.stageUnlock, e.villagerType);
                        for (int i = 0; i < vIDs.Length; i++)
                        {
                            int vid = vIDs[i];
                            string quest = "";
                            if (!SaveData.english)
                            {
                                quest = lib_v.getS(vid, VillagerDataLib.Para.QUEST);
                            }
                            else
                            {
                                quest = lib_v.getS(vid, VillagerDataLib.Para.QUEST_EN);
                            }
                            VillagerDataLib.Type vtype = (VillagerDataLib.Type)lib_v.get(vid, VillagerDataLib.Para.TYPE);
                            if (vtype == VillagerDataLib.Type.EXPLORE)
                            {
                                actionButton.setButtonValue(i, vid, ActionButton.ButtonValueType.PER, lib_v.get(vid, VillagerDataLib.Para.PER), 0, quest, ActionButton.Icon.QUEST);
                            }else if (vtype == VillagerDataLib.Type.EXTERMINATION || vtype == VillagerDataLib.Type.BATTLE)
                            {
                                actionButton.setButtonValue(i, vid, ActionButton.ButtonValueType.UP, lib_v.get(vid, VillagerDataLib.Para.UPMAX), 0, quest, ActionButton.Icon.QUEST);
                            }
                        }
                    }else if (((EventChara)targetChara).type == EventChara.Type.FAIRY)
                    {
                        //１００,２００、300
                        int[] setData = { 0, 1, 2 };
                        // Draws IDs until two different ones are placed. The first draw fills slot
                        // 0 and is remembered in haveOne, draws equal to it are skipped, and the
                        // next different draw fills slot 1 and ends the loop. ID 0 heals 150
                        // percent, ID 1 gives score and ID 2 adds to the score multiplier.
                        int haveOne = -1;
                        int now = 0;
                        while (true)
                        {
                            int fairyID = setData[w.random(setData.Length)];
                            if (fairyID != haveOne)
                            {

                                if (fairyID == 0)
                                {
                                    actionButton.setButtonValue(now, fairyID, ActionButton.ButtonValueType.PER, 150, 0, "回復", ActionButton.Icon.RECOVER);
                                }
                                else if(fairyID == 1)
                                {
                                    // 3000 plus 500 for each stage after DEVIL_EASY: DEVIL_HARD
                                    // gives 3000 + 500 × 2 = 4000 and AORYU gives 4500.
                                    int score = 3000 + 500 * ((int)stage - (int)StageType.DEVIL_EASY);
                                    actionButton.setButtonValue(now, fairyID, ActionButton.ButtonValueType.VALUE, score, 0, "スコア", ActionButton.Icon.SCORE);
                                }else if(fairyID == 2)
                                {
                                    // 1 plus 0.5 for each stage after DEVIL_EASY, so picking it
                                    // adds 1.0 to scorePer on DEVIL_EASY and 2.5 on AORYU.
                                    float per = 1 + (0.5f * ((int)stage - (int)StageType.DEVIL_EASY));
                                    actionButton.setButtonValue(now, fairyID, ActionButton.ButtonValueType.FLOAT, 0, per, "ｽｺｱ倍率", ActionButton.Icon.SCORE);
                                }
                                now++;

                                if (haveOne != -1)
                                {
                                    break;
                                }

                                haveOne = fairyID;

                            }
                        }
                    }

                    if (!SaveData.english)
                    {
                        actionButton.setText(2, "魔");
                    }
                    else
                    {
                        actionButton.setText(2, "Magic");
                    }
                    actionButton.setIcon(2, ActionButton.Icon.MAGIC);
                }

                //制限時間
                if (targetType == CharaType.ENEMY)
                {
                    // Enemy time is the stage base plus the player's limit. Bosses, last bosses,
                    // event enemies and mimics get (KILLNUM + MISSOKNUM) × limit × 0.6 for the
                    // whole fight: with 10 and 2 and a limit of 1.5 that is 12 × 1.5 × 0.6 = 10.8
                    // seconds. A gold slime gets six times the base. The casts to Enemy are valid
                    // because targetType is ENEMY here.
                    float limit = getLimit(this.stage) + player.getLimit();
                    int eid = targetChara.getID();
                    if (targetChara.boss || targetChara.lastboss || targetChara.eventEnemy || ((Enemy)targetChara).mimic)
                    {
                        limit = (lib_e.get(eid, EnemyDataLib.Para.KILLNUM) + lib_e.get(eid, EnemyDataLib.Para.MISSOKNUM)) * limit * 0.6F;
                    }
                    else if (((Enemy)targetChara).goldslime)
                    {
                        limit *= 6;
                    }
                    limitGauge.setLimitAndHp(targetChara.getHp(), limit, targetChara.gameObject, ((Enemy)targetChara).getWeak(), syuraMode);
                }
                else
                {
                    // Boxes, boards and events all get the fixed event time and no weakness.
                    limitGauge.setLimitAndHp(targetChara.getHp(), getLimitEvent(this.stage), targetChara.gameObject, Weak.NONE, syuraMode);
                }
				limitGauge.startGauge();
				limitGauge.gameObject.SetActive(true);

				actionButton.showEnable ();
                actionButton.enable();

				serifw.clear ();

                //看板のセリフ
                if (targetType == CharaType.BOARD)
                {
                    // The language is already chosen through the FIRST or FIRST_EN column, so both
                    // branches of the loop below add the same line.
                    string[] ss;
                    if (!SaveData.english)
                    {
                        ss = lib_board.getText(((Board)targetChara).getDataID(), BoardDataLib.Para.FIRST);
                    }
                    else
                    {
                        ss = lib_board.getText(((Board)targetChara).getDataID(), BoardDataLib.Para.FIRST_EN);
                    }
                    for (int i = 0; i < ss.Length; i++)
                    {
                        if (!SaveData.english)
                        {
                            serifw.addText(ss[i]);
                        }
                        else
                        {
                            serifw.addText(ss[i]);
                        }
                    }
                    serifw.setPos(targetChara.gameObject, 0, 100);
                }

                //イベントキャラのセリフ
                if (targetType == CharaType.EVENT)
                {
                    // Merchants and villagers draw their lines from their tables, while priests
                    // and fairies pick one of five fixed lines. The English arrays have the same
                    // length as the Japanese ones, so indexing by the Japanese array's length
                    // stays in range.
                    string[] serif = null;
                    EventChara ev = (EventChara)targetChara;
                    if (ev.type == EventChara.Type.MERCHANT)
                    {
                        serif = lib_m.getSerifRandom(stage, gd.sd.stageClearNum, gd.sd.stageUnlock);
                    }
                    if (ev.type == EventChara.Type.PRIEST)
                    {
                        string[] ss = { "神父です", "ごきげんよう", "良い天気ですね", "お怪我ですか", "ハロー" };
                        string[] ss_en = { "I'm Priest", "Good day", "Sunny", "Are you okay", "Hello" };
                        serif = new string[1];
                        if (!SaveData.english)
                        {
                            serif[0] = ss[w.random(ss.Length)];
                        }
                        else
                        {
                            serif[0] = ss_en[w.random(ss.Length)];
                        }
                    }
                    if (ev.type == EventChara.Type.VILLAGER)
                    {
                        serif = lib_v.getSerifRandom(stage, gd.sd.stageClearNum, gd.sd.stageUnlock, ev.villagerType);
                    }
                    if (ev.type == EventChara.Type.FAIRY)
                    {
                        string[] ss = { "妖精だよ", "やっほー", "眠いぃ", "調子はどう？", "退屈ぅ" };
                        string[] ss_en = { "I'm Fairy", "Hello", "Sleepy", "Are you okay", "I'm bored" };
                        serif = new string[1];
                        if (!SaveData.english)
                        {
                            serif[0] = ss[w.random(ss.Length)];
                        }
                        else
                        {
                            serif[0] = ss_en[w.random(ss.Length)];
                        }
                    }
                    for (int i = 0; i < serif.Length; i++)
                    {
                        serifw.addText(serif[i]);
                    }
                    serifw.setPos(targetChara.gameObject, 0, 100);
                }


                //警告
                if (targetChara.boss)
                {

					// The gauge is stopped during the warning and restarted by warning_loop, so
					// the warning does not use up the boss's time. setEnemyPara flags last bosses
					// as lastboss rather than boss, so they skip this warning.
					limitGauge.stopGauge ();

                    changeScene(Scene.WARNING);
					
				}else{
					
					//ボタン待ちへ
					changeScene(Scene.BUTTONWAIT);
				}
			}
		}


        //==ゲームシーン：ラストボス出現警告
        private void warning_init()
        {
            // Index 21 is "warning1" in seList. The buttons stay disabled for the 0.7-second
            // warning.
            so.se(21);

            warningBoss.SetActive(true);

            setWait(0.7F);

            actionButton.disable();
        }
        private void warning_loop()
        {
            if (isWaitEnd())
            {
                warningBoss.SetActive(false);
                changeScene(Scene.BUTTONWAIT);

                actionButton.enable();

                limitGauge.reStartGauge();
            }
        }

        //==ゲームシーン：ボタン待ち
        private void buttonwait_init()
        {
            // Runs on every entry, including the return from AC_ENEMY after a hit that did not
            // kill, so the buttons come back on for the next choice.
            actionButton.enable();
        }
        private void buttonwait_loop()
        { 
            // An empty gauge counts as a timeout: the buttons lock, gauge_end is set for the AC_*
            // init to read, and unless the target is a box the combo ends and the perfect-run
            // count grows. For a box, running out the gauge is what opens it in ac_box_init.
            if (limitGauge.getGaugeNow() <= 0)
            {
                actionButton.disable();
                gauge_end = true;

                if (targetType != CharaType.BOX)
                {
                    endCombo();
                    bonus_mistakes_count_perfect++;
                }
                if (targetType == CharaType.ENEMY)
                {
                    changeScene(Scene.AC_ENEMY);

                }
                else if (targetType == CharaType.EVENT)
                {
					changeScene(Scene.AC_EVENT);

				}else if(targetType == CharaType.BOX)
                {
                    changeScene(Scene.AC_BOX);

                }else if(targetType == CharaType.BOARD)
                {
                    changeScene(Scene.AC_BOARD);
                }

            }else{
                
                //tap
                int tapIndex = actionButton.getTapIndex();
                // Keys 1 to 3 on the main row or keypad override a button tap in the same frame.
                // The local tapIndex hides the field; only a choice of 0 or above is copied into
                // the field for the AC_* init to read.
                if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1)) {
					tapIndex = 0;
				}else if(Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2)) {
					tapIndex = 1;
				}else if(Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3)) {
					tapIndex = 2;
				}
                // When no choice is made this frame, button values, poison, the rice ball check
                // and auto-run advance. None of them tick during the AC_* scenes or once the gauge
                // has emptied.
                if (tapIndex >= 0)
                {
                    actionButton.disable();
                    this.tapIndex = tapIndex;

                    if (targetType == CharaType.ENEMY)
                    {
                            changeScene(Scene.AC_ENEMY);

                    }else if(targetType == CharaType.EVENT)
                    {
						changeScene(Scene.AC_EVENT);

					}
                    else if (targetType == CharaType.BOX)
                    {
                        changeScene(Scene.AC_BOX);

                    }else if (targetType == CharaType.BOARD)
                    {
                        changeScene(Scene.AC_BOARD);
                    }

                }else{
                    //ボタン値
                    actionButton.upButtonValue();
                    //毒
                    poisonLoop();
                    //おにぎり
                    onigiriLoop();

                    //おーとらん-
                    autoRunLoop();
                }

            }
        }
        //オートラン
        private void autoRunLoop()
        {
            // Presses a button once every autoRunWaitTime seconds while auto-run is on. A known
            // weakness presses its button directly, and a QUESTION weakness presses the first of
            // ZAN, TUKI and MAGIC that isWeak accepts. Events press a w.random(3) button. Boxes
            // and boards press only when a w.kakuritu check returns true; otherwise their gauge
            // keeps running.
            if (autoRun)
            {
                if (autoRunLoop_startwait > 0)
                {
                    autoRunLoop_startwait -= Time.deltaTime;
                    return;
                }
                // The counter resets each time it passes the wait time, so at 0.15 seconds and 60
                // frames per second a press comes about every tenth frame.
                autoRunLoop_c += Time.deltaTime;
                if (autoRunLoop_c > autoRunWaitTime)
                {
                    autoRunLoop_c = 0;
                }
                else
                {
                    return;
                }

                if (targetChara is Enemy)
                {
                    Enemy e = (Enemy)targetChara;
                    if (e.weakType != Weak.QUESTION)
                    {
                        actionButton.buttons((int)e.weak);
                    }
                    else if (e.isWeak(Weak.ZAN))
                    {
                        actionButton.buttons(0);
                    }
                    else if (e.isWeak(Weak.TUKI))
                    {
                        actionButton.buttons(1);
                    }
                    else if (e.isWeak(Weak.MAGIC))
                    {
                        actionButton.buttons(2);
                    }
                }else if(targetChara is EventChara)
                {
                    actionButton.buttons(w.random(3));
                }else if (targetChara is Box)
                {
                    if (w.kakuritu(10))
                    {
                        actionButton.buttons(2);
                    }
                }else if (targetChara is Board)
                {
                    if (w.kakuritu(30))
                    {
                        actionButton.buttons(w.random(3));
                    }
                }
                
            }
        }
        //おにぎり
        private void onigiriLoop()
        {
            // Checked on every waiting frame. While a rice ball is held and HP is at or below half
            // of max by integer division (max 25 gives 12), it uses one and heals 50 percent,
            // scaled by the heal ability.
            if (isHaveOnigiri() && player.getHp() <= player.getHpMax()/2)
            {
                useOnigiri(1);
                recover(50 , player);
                if (!SaveData.english)
                {
                    textw.addText(player.getName() + "はオニギリを使った！");
                }
                else
                {
                    textw.addText(player.getName() + " used a rice ball!");
                }
            }
        }

        //==ゲームシーン：行動（敵）
        private void ac_enemy_init()
        {
            Enemy c = (Enemy)targetChara;

            // A timeout makes the enemy hit for 10 times its normal damage. gauge_end is cleared
            // only after enemyAttack, because that method reads it to pick the harder effect and
            // to let a gold slime escape.
            if (gauge_end)
            {
                enemyAttack(c ,10);
                gauge_end = false;
            }else{
                // A correct button is one whose index, cast to Weak, the enemy accepts.
                if (c.isWeak((Weak)tapIndex))
                {

                    so.groupSePlay(0, tapIndex);

                    player.motionAttack(tapIndex);

                    // calcDamage never returns less than 1 except when a gold slime's
                    // w.kakuritu(50) check sets it to 0, so index 14 ("miss") marks that case.
                    int damageNum = calcDamage(player, c);

                    if (damageNum < 1)
                    {
                        so.se(14);
                    }
                    c.damage(damageNum);
                    showDamage(damageNum, c);
                    
                    // addCombo runs before the death check and reads the time used on this hit for
                    // the ultra combo test. The gauge then takes the new HP and weakness, since
                    // the weakness may change after a hit.
                    addCombo();
                    limitGauge.setHp(c.getHp());
                    limitGauge.setWeak(c.getWeak());

                    if (targetChara.isDead())
                    {
                        so.se(23);

                        limitGauge.gameObject.SetActive(false);

						c.weakIconOff();
                        if (c.lastboss == false)
                        {
                            c.motionHuttobi();
                        }
                        else
                        {
                            c.lastbossBom(c.lastBossBomID);
                        }


                        // Outside red mode a kill scores through calcScore. In red mode, which
                        // enemyAttack turns on after a timeout the enemy survives, the kill scores
                        // passTime × 10 × −2000 before addScore's multipliers, so 0.5 seconds past
                        // costs 10000.
                        if (!limitGauge.isRedMode())
                        {
                            addScore(calcScore(targetChara));
                        }else
                        {
                            addScore((int)(-limitGauge.getPassTime() * 10 * 2000));
                        }

                        changeScene(Scene.TOFRONT);

                    }else{
                        // A surviving enemy shakes, and BUTTONWAIT runs its init again, enabling
                        // the buttons for the next hit against the same gauge.
                        c.shake();
                        changeScene(Scene.BUTTONWAIT);

                    }

                }else{
					
					// A wrong button counts for both bonus checks and brings a normal hit (five
					// times as strong in red mode). It costs 500 before the combo ends, so the
					// current combo rate still scales the penalty inside addScore.
					bonus_mistakes_count++;
					bonus_mistakes_count_perfect++;

                    if (!limitGauge.isRedMode())
                    {
                        enemyAttack(c);
                    }else
                    {
                        enemyAttack(c, 5);
                    }
                    addScore(-500);
					endCombo();
                }
            }
        }
        private void ac_enemy_loop()
        {

        }

        //ダメージ計算
        private int calcDamage(CharacterCtr attack , CharacterCtr guard)
        {
            return calcDamage(attack, guard, 1);
        }
        private int calcDamage(CharacterCtr attack, CharacterCtr guard , float damagePer)
        {

            // Player hits add the combo power: attack 3, combo power 2 and guard 0 give 5. Enemy
            // hits are scaled by damagePer: attack 5, damagePer 10 and player guard 3 give 50 − 3
            // = 47. The result is raised to at least 1, then a gold slime defender drops it to 0
            // whenever w.kakuritu(50) returns true.
            int damage = 0;
            if(attack is Player)
            {
                damage = (int)(attack.getAttack() * damagePer) + getComboPower() - guard.getDiffence();
            }
            else
            {
                damage = (int)(attack.getAttack() * damagePer) - guard.getDiffence();
            }

            if (damage < 1)
            {
                damage = 1;
            }

            if(guard is Enemy)
            {
                Enemy e = (Enemy)guard;
                if (e.goldslime)
                {
                    if (w.kakuritu(50))
                    {
                        damage = 0;
                    }

                }
            }

            return damage;
        }

        private void showDamage(int damage , CharacterCtr target)
        {

            DamagePoint dp;
            // Damage to the player uses the red number prefab. Bosses and last bosses pass an
            // extra true flag to init.
            if(target is Player)
            {
                dp = ((GameObject)Instantiate(w.loadR("Prefabs/main/etc/num_damage_red"))).GetComponent<DamagePoint>();
            }
            else
            {
                dp = ((GameObject)Instantiate(w.loadR("Prefabs/main/etc/num_damage"))).GetComponent<DamagePoint>();
            }
            
            if(target is Enemy)
            {
                if (target.boss || target.lastboss)
                {
                    dp.init(damage, target.transform.position ,true);
                    return;
                }
            }

            dp.init(damage, target.transform.position);
        }

        //敵の攻撃
        private void enemyAttack(CharacterCtr e)
        {
            enemyAttack(e, 1, false);
        }
        private void enemyAttack(CharacterCtr e, float damagePer)
        {
            enemyAttack(e, damagePer, false);
        }
        /// <summary>
        /// Shared by enemies and events. A gold slime on timeout escapes without dealing damage and
        /// the scene goes to TOFRONT. Otherwise the player is hit: a death goes to OVER, and a
        /// survivor goes back to BUTTONWAIT, first switching the gauge to red mode if it has ended.
        /// aliveNoScene lets ac_event_init keep control after a hit that does not kill.
        /// </summary>
        private void enemyAttack(CharacterCtr e, float damagePer, bool aliveNoScene)
        {
            //ゴールドスライムは逃げる
            if (e is Enemy && ((Enemy)e).goldslime && gauge_end)
            {
                so.se(15);
                if (!SaveData.english)
                {
                    textw.addText(e.name + "は逃げ出した！");
                }
                else
                {
                    textw.addText(e.name + " escaped!");
                }
                limitGauge.gameObject.SetActive(false);
                // Destroys targetChara rather than e; every call in this class passes the current
                // target, so both are the same object.
                Destroy(targetChara.gameObject);
                changeScene(Scene.TOFRONT);
                return;
            }

            // Timeouts use index 1 ("hitbig") and the hard effect; normal hits use index 0
            // ("hit").
            if (!gauge_end)
            {
                so.se(0);
            }
            else
            {
                so.se(1);
            }
            e.motionAttack();

            GameObject ef = null;
            if (!gauge_end)
            {
                ef = Instantiate(attackEf_enemy);
            }
            else
            {
                ef = Instantiate(attackEf_enemy_hard);
            }
            // The clone is placed 0.5 above the player at triple scale, under the same parent as
            // the template.
            ef.transform.SetParent(attackEf_enemy.transform.parent);
            ef.transform.localScale = Vector3.one * 3;
            Vector3 efPos = player.transform.position;
            efPos.y += 0.5F;
            ef.transform.position = efPos;
            ef.SetActive(true);

            int damage = calcDamage(e, player, damagePer);
            playerDamage(damage);

            if (player.isDead())
            {
                changeScene(Scene.OVER);
            }
            else
            {
                if (aliveNoScene)
                {
                    return;
                }
                // isEnd is checked only when the player survives. Once the gauge is red, later
                // kills in ac_enemy_init cost score and wrong hits deal five times the damage.
                if (limitGauge.isEnd())
                {
                    limitGauge.setRedMode();
                }
                changeScene(Scene.BUTTONWAIT);
            }
        }

        //プレイヤーへのダメージ
        private void playerDamage(int damage)
        {
            // A lethal hit is undone on the spot if a revival grass is held: one is used and HP
            // returns to 100 percent, scaled by the heal ability. Callers that check isDead
            // afterwards therefore see a living player.
            player.shake();
            paraBar.onFaceBlink();
            player.damage(damage);
            paraBar.setHp(player.getHp());
            showDamage(damage, player);

            //復活草
            if (player.isDead() && isHaveGrass())
            {
                useGrass(1);
                recover(100, player);
                if (!SaveData.english)
                {
                    textw.addText(player.getName() + "は復活草を使った！");
                }
                else
                {
                    textw.addText(player.getName() + " used a Red grass!");
                }
            }
        }

        //ふっとばす
        private void huttobiEvent()
        {
            // Used when a box, board or event is hit with a button before its gauge runs out. It
            // uses tapIndex for the attack sound and motion, sends the target flying and moves on,
            // with no further effect here.
            so.se(23);
            so.groupSePlay(0, tapIndex);
            player.motionAttack(tapIndex);
            limitGauge.gameObject.SetActive(false);
            targetChara.motionHuttobi();
            changeScene(Scene.TOFRONT);
        }

        //==ゲームシーン：行動（看板）
        private void ac_board_init()
        {
            // A board punishes waiting. On a timeout its WAIT text shows, and after 1 second it
            // strikes for half the player's max HP. Any button press instead knocks it away at no
            // cost.
            if (gauge_end)
            {
                gauge_end = false;

                limitGauge.gameObject.SetActive(false);

                string[] ss;
                if (!SaveData.english)
                {
                    ss = lib_board.getText(((Board)targetChara).getDataID(), BoardDataLib.Para.WAIT);
                }
                else
                {
                    ss = lib_board.getText(((Board)targetChara).getDataID(), BoardDataLib.Para.WAIT_EN);
                }
                for (int i=0; i<ss.Length; i++)
                {
                    if (!SaveData.english)
                    {
                        serifw.addText(ss[i]);
                    }
                    else
                    {
                        serifw.addText(ss[i]);
                    }
                }
                serifw.setWaitOnce(3);

                board_wait = true;
                setWait(1.0F);
            }else
            {
                huttobiEvent();
            }

        }
        private void ac_board_loop()
        {
            if (board_wait)
            {
                if (isWaitEnd())
                {
                    board_wait = false;

                    so.se(16);
                    targetChara.motionAttack();
                    // Half of max HP by integer division, at least 1: max 25 gives 12 and max 1
                    // gives 1. Revival grass in playerDamage can still save the player.
                    int damage = player.getHpMax() / 2;
                    if (damage < 1) { damage = 1; }
                    playerDamage(damage);
                    board_wait2 = true;

                    setWait(1.0F);
                }
            }

            if (board_wait2)
            {
                if (isWaitEnd())
                {
                    board_wait2 = false;

                    // The board is removed only after the second 1-second wait; whether the player
                    // survived then decides between OVER and TOFRONT.
                    Destroy(targetChara.gameObject);

                    if (player.isDead())
                    {
                        changeScene(Scene.OVER);
                    }
                    else
                    {
                        changeScene(Scene.TOFRONT);
                    }
                }
            }
        }


        //==ゲームシーン：行動（Box）
        private void ac_box_init()
        {
            // Boxes reverse the usual rule: letting the gauge run out opens them, while a button
            // press knocks them away unopened through huttobiEvent. box_box keeps the box for
            // ac_box_loop.
            if (gauge_end)
            {
                gauge_end = false;
                Box box = (Box)targetChara;
                box_box = box;
                so.se(5);
                if (box.type == Box.Type.NORMAL)
                {
                    box.motionOpen();
                    // The displayed number is the score before addScore applies multipliers. A
                    // normal box is worth 1000 + 500 × (ordinal − 1), so 2000 on CAVE.
                    int score = calcScore(targetChara);
                    if (!SaveData.english)
                    {
                        textw.addText("スコアを" + score + "入手！！");
                    }
                    else
                    {
                        textw.addText("Get " + score + " score!!");
                    }
                    addScore(score);

                    box_openwait = true;
                    setWait(0.3F);
                }
                else if (box.type == Box.Type.FAKE)
                {
                    box.motionOpen();
                    box_openwait = true;
                    setWait(0.5F);
                    // A fake box hides the gauge now. A normal box hides it after its wait, and a
                    // mimic keeps it because it becomes the next target.
                    limitGauge.gameObject.SetActive(false);
                }else if(box_box.type == Box.Type.MIMIC)
                {
                    box.motionOpen();
                    box_openwait = true;
                    setWait(0.5F);
                    if (!SaveData.english)
                    {
                        textw.addText("ミミックだった！！");
                    }
                    else
                    {
                        textw.addText("This is Mimic!!");
                    }
                }
            }else
            {
                huttobiEvent();
            }

        }

        private void ac_box_loop()
        {
            if (box_openwait)
            {
                if (isWaitEnd())
                {
                    if (box_box.type == Box.Type.NORMAL)
                    {

                        box_openwait = false;
                        limitGauge.gameObject.SetActive(false);
                        Destroy(targetChara.gameObject);
                        changeScene(Scene.TOFRONT);

                    }
                    else if (box_box.type == Box.Type.FAKE)
                    {
                        box_openwait = false;
                        box_box.bom();
                        so.se(6);
                        //大失敗orｺﾝﾎﾞ終了orﾀﾞﾒｰｼﾞ
                        int damage = player.getHpMax() / 2;
						if (damage < 1) { damage = 1; }
                        playerDamage(damage);
                        setWait(0.5F);
                        box_bomwait = true;

                        // A fake box breaks the combo, even though the timeout that opened it did
                        // not.
                        endCombo();
                    }else if(box_box.type == Box.Type.MIMIC)
                    {
                        box_openwait = false;
                        // The mimic keeps its GameObject. An Enemy component is added and given
                        // the box's icon, animator and position, it is filled from enemy data 121,
                        // and the Box component is removed. Inserting it at the front of list_c
                        // makes APPEAR pick it up at once with a new gauge.
                        Enemy e = box_box.gameObject.AddComponent<Enemy>();
                        e.weakicon = box_box.weakIcon;
                        e.weakType = Weak.RANDOM;
                        e.anim = box_box.anim;
                        e.pos = box_box.pos;
                        e.weakicon.gameObject.SetActive(true);


                        e.mimic = true;

                        setEnemyPara(e, 121);

                        Destroy(box_box);

                        list_c.Insert(0,e);

                        changeScene(Scene.APPEAR);
                    }
                }
            }
            // After the 0.5-second explosion wait the box object is removed, and the player's HP
            // decides between OVER and TOFRONT.
            if (box_bomwait)
            {
                if (isWaitEnd())
                {
                    box_bomwait = false;
                    Destroy(box_box.gameObject);
                    if (player.isDead())
                    {
                        changeScene(Scene.OVER);
                    }else
                    {
                        changeScene(Scene.TOFRONT);
                    }
                }

            }
        }

        //==ゲームシーン：行動（ｲﾍﾞﾝﾄ）
        private void ac_event_init()
        {
			// Three paths: on a timeout the character hits for ten times damage and speaks; button
			// 2 knocks it away with a score change; buttons 0 and 1 hand over to the scene for its
			// type.
			EventChara eventChara = (EventChara)targetChara;

            if (gauge_end)
            {

				// aliveNoScene keeps enemyAttack from moving to BUTTONWAIT, so this method chooses
				// the follow-up. If the player dies, enemyAttack has already chosen OVER.
				enemyAttack (eventChara , 10 , true);
				gauge_end = false;
				


				if (eventChara.type == EventChara.Type.MERCHANT)
                {
                    string[] ss = { "おっと！" , "あれれ！" , "そいや！"};
                    string[] ss_en = { "Not buy?", "Hey!", "Doh!" };
                    string[] ss2 = new string[1];
                    if (!SaveData.english)
                    {
                        ss2[0] = ss[w.random(ss.Length)];
                    }
                    else
                    {
                        ss2[0] = ss_en[w.random(ss.Length)];
                    }
                    for (int i = 0; i < ss2.Length; i++)
                    {
                        serifw.addText(ss2[i]);
                    }
                    // A normal merchant that is skipped still credits one of its offers to the
                    // merchant totals, so the scaling in setEnemyPara grows just as if the item
                    // had been bought.
                    if(eventChara.isZombie() == false)
                    {
                        addMerchantRandom();
                    }

                }else if(eventChara.type == EventChara.Type.PRIEST)
                {
                    string[] ss = { "手が勝手に！", "足が勝手に！", "神はｾｯｶﾁです！" };
                    string[] ss_en = { "Not help?", "Sorry!", "God is busy!" };
                    string[] ss2 = new string[1];
                    if (!SaveData.english)
                    {
                        ss2[0] = ss[w.random(ss.Length)];
                    }
                    else
                    {
                        ss2[0] = ss_en[w.random(ss.Length)];
                    }
                    for (int i = 0; i < ss2.Length; i++)
                    {
                        serifw.addText(ss2[i]);
                    }
                }
                else if (eventChara.type == EventChara.Type.VILLAGER)
                {
                    string[] ss = null;
                    string[] ss_en = null;
                    if (eventChara.villagerType == EventChara.VillagerType.MAN)
                    {
                        ss = new string[] { "ふんぬ！", "遅いぞ！", "まだか！" };
                        ss_en = new string[] { "Sorry!", "Slowly!", "Hurry up!" };
                    }else if(eventChara.villagerType == EventChara.VillagerType.GIRL)
                    {
                        ss = new string[] { "しつれい！", "遅いです", "早く！" };
                        ss_en = new string[] { "Sorry!", "Slowly!", "Hurry up!" };
                    }
                    string[] ss2 = new string[1];
                    if (!SaveData.english)
                    {
                        ss2[0] = ss[w.random(ss.Length)];
                    }
                    else
                    {
                        ss2[0] = ss_en[w.random(ss.Length)];
                    }
                    for (int i = 0; i < ss2.Length; i++)
                    {
                        serifw.addText(ss2[i]);
                    }
                }
                else if (eventChara.type == EventChara.Type.FAIRY)
                {
                    string[] ss = { "おっそぉい！", "まだぁ？", "おりゃぁ！" };
                    string[] ss_en = { "Slowly!", "Hurry up!", "Hey!" };
                    string[] ss2 = new string[1];
                    if (!SaveData.english)
                    {
                        ss2[0] = ss[w.random(ss.Length)];
                    }
                    else
                    {
                        ss2[0] = ss_en[w.random(ss.Length)];
                    }
                    for (int i = 0; i < ss2.Length; i++)
                    {
                        serifw.addText(ss2[i]);
                    }
                }

                // Only a surviving player arms the 0.8-second removal. After a death, OVER is
                // already queued and ac_event_loop does nothing.
                if (!player.isDead())
                {
					limitGauge.gameObject.SetActive(false);
                    ac_event_limit = true;
                }

                setWait(0.8F);

            }else{

                // Attacking a normal event character costs 2000 before multipliers, counts as a
                // perfect-run mistake and, for a merchant, still credits an offer. Attacking a
                // zombie gives 100.
                if (tapIndex == 2)
                {
                    int s = 0;
                    if (eventChara.isZombie() == false)
                    {
                        if (!SaveData.english)
                        {
                            textw.addText("魔物以外を倒してしまった！！");
                        }
                        else
                        {
                            textw.addText("You killed except monster!!");
                        }

                        s = -2000;
                        if (!SaveData.english)
                        {
                            textw.addText("スコア" + s);
                        }
                        else
                        {
                            textw.addText("Minus " + (-s) + " score!");
                        }

                        if (eventChara.type == EventChara.Type.MERCHANT)
                        {
                            addMerchantRandom();
                        }

                        bonus_mistakes_count_perfect++;

                    }
                    else
                    {
                        s = 100;
                    }
                    addScore(s);
                    huttobiEvent();
                    return;

                }
                // Choosing an offer from a zombie ends the combo before the offer's own result.
                limitGauge.gameObject.SetActive(false);

                if (eventChara.isZombie())
                {
                    endCombo();
                }

                if (eventChara.type == EventChara.Type.MERCHANT)
                {
                    
                    changeScene(Scene.AC_EVENT_MERCHANT);

                }else if (eventChara.type == EventChara.Type.PRIEST)
                {
                    
                    changeScene(Scene.AC_EVENT_PLIEST);

                }else if (eventChara.type == EventChara.Type.VILLAGER)
                {

                    changeScene(Scene.AC_EVENT_VILLAGER);

                }else if(eventChara.type == EventChara.Type.FAIRY)
                {
                    changeScene(Scene.AC_EVENT_FAIRY);
                }
            }
        }

        private void ac_event_loop()
        {
            if (ac_event_limit)
            {
                if (isWaitEnd())
                {
					ac_event_limit = false;
					Destroy (targetChara.gameObject);
					changeScene (Scene.TOFRONT);
				}
            }
        }

        private void ac_event_merchant_init()
        {
            // The item comes from the tapped button's value ID, and the amount comes from its
            // current value.
            int itemid = actionButton.getValueID(tapIndex);
            if (!SaveData.english)
            {
                textw.addText(lib_m.getS(itemid, MerchantDataLib.Para.ITEM) + "を購入した！");
            }
            else
            {
                textw.addText("Bought " + lib_m.getS(itemid, MerchantDataLib.Para.ITEM_EN) + "!");
            }
            if (!SaveData.english)
            {
                serifw.addText("まいどぉ～！");
            }else
            {
                serifw.addText("Thank you!");
            }
            MerchantDataLib.Type itemtype = (MerchantDataLib.Type)lib_m.get(itemid, MerchantDataLib.Para.TYPE);
            int point = actionButton.getValue(tapIndex);

            // Sword outcomes: a clean item from a normal merchant adds the points and credits the
            // button's maximum to merchant_power. A clean item from a zombie, or a cursed one from
            // a normal merchant, lowers power by the points; the cursed case also ends the combo
            // and counts a mistake. A cursed item from a zombie lowers power and poisons. Shields
            // follow the same pattern with guard.
            if (itemtype == MerchantDataLib.Type.SWORD)
            {
                if(lib_m.get(itemid , MerchantDataLib.Para.CURSE) == 0)
                {
                    if (targetChara.isZombie() == false)
                    {
                        so.se(9);
                        if (!SaveData.english)
                        {
                            textw.addText("力が" + point + "上がった！");
                        }else
                        {
                            textw.addText("Up power " + point + "!");
                        }
                        player.addEquipPower(point);
                        paraBar.setPower(player.getPower() , player.getEquipPower());
                        // The credit uses the button's maximum value, not the amount actually
                        // gained.
                        addMerchantPower(actionButton.getValueMax(tapIndex));

                    }
                    else
                    {
                        so.se(10);
                        if (!SaveData.english)
                        {
                            textw.addText("このアイテムは呪われていた！！");
                        }
                        else
                        {
                            textw.addText("This item is curse item!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("力が" + point + "下がった！");
                        }
                        else
                        {
                            textw.addText("Down power " + point + "!");
                        }
                        player.addEquipPower(-point);
                        paraBar.setPower(player.getPower(), player.getEquipPower());
                    }

                }else
                {
                    if (targetChara.isZombie() == false)
                    {
                        so.se(10);
                        if(!SaveData.english)
                        {
                            textw.addText("このアイテムは呪われていた！！");
                        }else
                        {
                            textw.addText("This item is curse item!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("力が" + point + "下がった！");
                        }else
                        {
                            textw.addText("Down power " + point + "!");
                        }
                        player.addEquipPower(-point);
                        paraBar.setPower(player.getPower(), player.getEquipPower());

                        endCombo();
                        bonus_mistakes_count_perfect++;

                    }
                    else
                    {
                        so.se(10);
                        if (!SaveData.english)
                        {
                            textw.addText("このアイテムは超呪われていた！！");
                        }
                        else
                        {
                            textw.addText("This item is super curse item!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("力が" + point + "下がった！");
                        }else
                        {
                            textw.addText("Down power " + point + "!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText(player.name + "は毒に冒された！！");
                        }
                        else
                        {
                            textw.addText(player.name + " was poisoned!!");
                        }
                        player.addEquipPower(-point);
                        paraBar.setPower(player.getPower(), player.getEquipPower());

                        setPoison(player, PoisonType.NORMAL);
                    }
                }

            }else if(itemtype == MerchantDataLib.Type.SHIELD)
            {
                if (lib_m.get(itemid, MerchantDataLib.Para.CURSE) == 0)
                {
                    if (targetChara.isZombie() == false)
                    {
                        so.se(9);
                        if (!SaveData.english)
                        {
                            textw.addText("守が" + point + "上がった！");
                        }
                        else
                        {
                            textw.addText("Up guard " + point + "!");
                        }
                        player.addEquipGuard(point);
                        paraBar.setGuard(player.getGuard(), player.getEquipGuard());
                        addMerchantGuard(actionButton.getValueMax(tapIndex));

                    }
                    else
                    {
                        so.se(10);
                        if (!SaveData.english)
                        {
                            textw.addText("このアイテムは呪われていた！！");
                        }
                        else
                        {
                            textw.addText("This item is curse item!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("守が" + point + "下がった！");
                        }
                        else
                        {
                            textw.addText("Down guard " + point + "!");
                        }
                        player.addEquipGuard(-point);
                        paraBar.setGuard(player.getGuard(), player.getEquipGuard());
                    }

                }
                else
                {

                    if (targetChara.isZombie() == false)
                    {
                        so.se(10);
                        if (!SaveData.english)
                        {
                            textw.addText("このアイテムは呪われていた！！");
                        }
                        else
                        {
                            textw.addText("This item is curse item!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("守が" + point + "下がった！");
                        }
                        else
                        {
                            textw.addText("Down guard " + point + "!");
                        }
                        player.addEquipGuard(-point);
                        paraBar.setGuard(player.getGuard(), player.getEquipGuard());

                        endCombo();
                        bonus_mistakes_count_perfect++;

                    }
                    else
                    {
                        so.se(10);
                        if (!SaveData.english)
                        {
                            textw.addText("このアイテムは超呪われていた！！");
                        }
                        else
                        {
                            textw.addText("This item is super curse item!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("守が" + point + "下がった！");
                        }
                        else
                        {
                            textw.addText("Down guard " + point + "!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText(player.name + "は毒に冒された！！");
                        }
                        else
                        {
                            textw.addText(player.name + " was poisoned!!");
                        }
                        player.addEquipGuard(-point);
                        paraBar.setGuard(player.getGuard(), player.getEquipGuard());

                        setPoison(player, PoisonType.NORMAL);
                    }


                }

            }
            else if (itemtype == MerchantDataLib.Type.RECOVER)
            {
                // A clean rice ball adds one and counts it toward merchant_onigiri. From a zombie,
                // one rice ball is removed instead.
                if (lib_m.get(itemid, MerchantDataLib.Para.CURSE) == 0)
                {
                    if (targetChara.isZombie() == false)
                    {
                        so.se(9);

                        addOnigiri(1);
                        addMerchantOnigiri(1);

                    }
                    else
                    {
                        so.se(10);
                        if (!SaveData.english)
                        {
                            textw.addText("このアイテムは呪われていた！！");
                        }
                        else
                        {
                            textw.addText("This item is super curse item!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("オニギリの所持数がマイナス１！！");
                        }
                        else
                        {
                            textw.addText("You were decrease Rice ball!!");
                        }

                        useOnigiri(1);

                    }
                }
            }
            else if (itemtype == MerchantDataLib.Type.RESURRECTION)
            {
                // Same pattern for revival grass: one is added and counted from a normal merchant,
                // and one is removed from a zombie.
                if (lib_m.get(itemid, MerchantDataLib.Para.CURSE) == 0)
                {
                    if (targetChara.isZombie() == false)
                    {
                        so.se(9);

                        addGrass(1);
                        addMerchantGrass(1);

                    }
                    else
                    {
                        so.se(10);
                        if (!SaveData.english)
                        {
                            textw.addText("このアイテムは呪われていた！！");
                        }
                        else
                        {
                            textw.addText("This item is super curse item!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("復活草の所持数がマイナス１！！");
                        }
                        else
                        {
                            textw.addText("You were decrease Red grass!!");
                        }
                        useGrass(1);

                    }
                }
            }

            // ac_event_merchant_loop removes the merchant after this 1-second wait.
            setWait(1.0F);
        }

        private void ac_event_merchant_loop()
        {
            if (isWaitEnd())
            {
                Destroy(targetChara.gameObject);
                changeScene(Scene.TOFRONT);
            }

            
        }

        private void ac_event_pliest_init()
        {
            // Button 0 heals the button's value in percent and cures poison, or deals half of max
            // HP when the priest is a zombie. Button 1 passes the value to w.kakuritu: success
            // brings a full heal, a poison cure and +1 power and guard, while failure brings
            // normal poison and ends the combo. A zombie's button 1 gives big poison.
            int point = actionButton.getValue(tapIndex);
            if (tapIndex == 0)
            {
                if (targetChara.isZombie() == false)
                {
                    if (!SaveData.english)
                    {
                        textw.addText("神父は癒やしの呪文を唱えた！");
                    }
                    else
                    {
                        textw.addText("Priest cast spell of recovery!");
                    }
                    if (!SaveData.english)
                    {
                        serifw.addText("神のご加護を");
                    }
                    else
                    {
                        serifw.addText("God bless");
                    }
                    recover(point, player);
                    recoverPoison();
                }
                else
                {
                    so.se(10);
                    if (!SaveData.english)
                    {
                        textw.addText("神父は呪いの呪文を唱えた！");
                    }
                    else
                    {
                        textw.addText("Priest cast spell of curse!");
                    }
                    if (!SaveData.english)
                    {
                        serifw.addText("ギギギ！");
                    }
                    else
                    {
                        serifw.addText("Gigigi!");
                    }
                    //大失敗orｺﾝﾎﾞ終了orﾀﾞﾒｰｼﾞ
                    int damage = player.getHpMax() / 2;
					if (damage < 1) { damage = 1; }
                    if (!SaveData.english)
                    {
                        textw.addText(player.name + "は" + damage + "ダメージ！！");
                    }
                    else
                    {
                        textw.addText(player.name + "received " + damage + " damage!!");
                    }
                    playerDamage(damage);
                }
            }
            else if (tapIndex == 1)
            {
                if (targetChara.isZombie() == false)
                {
                    //50%
                    if (w.kakuritu(point))
                    {
                        if (!SaveData.english)
                        {
                            textw.addText("神父は奇跡の呪文を唱えた！");
                        }
                        else
                        {
                            textw.addText("Priest cast spell of miracle!");
                        }
                        if (!SaveData.english)
                        {
                            serifw.addText("神のご加護を");
                        }
                        else
                        {
                            serifw.addText("God bless");
                        }
                        recover(100, player);
                        recoverPoison();
                        if (!SaveData.english)
                        {
                            textw.addText("力が" + 1 + "上がった！");
                        }
                        else
                        {
                            textw.addText("Up power " + 1 + "!");
                        }
                        player.addEquipPower(1);
                        paraBar.setPower(player.getPower(), player.getEquipPower());
                        if (!SaveData.english)
                        {
                            textw.addText("守が" + 1 + "上がった！");
                        }
                        else
                        {
                            textw.addText("Up guard " + 1 + "!");
                        }
                        player.addEquipGuard(1);
                        paraBar.setGuard(player.getGuard(), player.getEquipGuard());
                        so.se(12);

                    }
                    else
                    {

                        so.se(10);
                        if (!SaveData.english)
                        {
                            textw.addText("神父は呪文を失敗した！");
                        }
                        else
                        {
                            textw.addText("Priest did'nt cast spell of miracle!");
                        }
                        if (!SaveData.english)
                        {
                            serifw.addText("失敗です…");
                        }
                        else
                        {
                            serifw.addText("Oh no...");
                        }
                        //大失敗orｺﾝﾎﾞ終了orﾀﾞﾒｰｼﾞ
                        if (!SaveData.english)
                        {
                            textw.addText(player.name + "は毒に冒された！！");
                        }else
                        {
                            textw.addText(player.name + " was poisoned!!");
                        }
                        setPoison(player, PoisonType.NORMAL);
                        endCombo();
                    }

                }
                else
                {
                    so.se(10);
                    if (!SaveData.english)
                    {
                        textw.addText("ゾンビ神父は大毒の呪文を唱えた！");
                    }
                    else
                    {
                        textw.addText("Priest cast spell of big poison!");
                    }
                    if (!SaveData.english)
                    {
                        serifw.addText("グギギ！");
                    }else
                    {
                        serifw.addText("Gugigi!");
                    }
                    //大失敗orｺﾝﾎﾞ終了orﾀﾞﾒｰｼﾞ
                    if (!SaveData.english)
                    {
                        textw.addText(player.name + "は大毒に冒された！！");
                    }else
                    {
                        textw.addText(player.name + " was big poisoned!!");
                    }
                    setPoison(player, PoisonType.BIG);
                    
                }
            }
            // Two waits follow: after 0.2 seconds a dead player goes to OVER; otherwise another
            // 0.3 seconds pass before the priest is removed.
            setWait(0.2F);
            ac_event_priest_wait = true;
            
        }

        private void ac_event_pliest_loop()
        {
            if (ac_event_priest_wait)
            {
                if (isWaitEnd())
                {

                    ac_event_priest_wait = false;
                    if (player.isDead())
                    {
                        changeScene(Scene.OVER);
                        return;
                    }
                    ac_event_priest_wait2 = true;
                    setWait(0.3F);
                }
            }
            if (ac_event_priest_wait2)
            {
                if (isWaitEnd())
                {
                    ac_event_priest_wait2 = false;

                    Destroy(targetChara.gameObject);
                    changeScene(Scene.TOFRONT);
                }
            }
        }

        private void ac_event_villager_init()
        {
            // EXTERMINATION spawns a separate enemy, EXPLORE rolls for its result here, and BATTLE
            // turns the villager itself into an enemy.
            int id = actionButton.getValueID(tapIndex);
            VillagerDataLib.Type vtype = (VillagerDataLib.Type)lib_v.get(id, VillagerDataLib.Para.TYPE);
            if (vtype == VillagerDataLib.Type.EXTERMINATION)
            {
                int enemyID = 0;
                if (targetChara.isZombie() == false)
                {
                    // A zombie villager summons its enemy from the ENEMY_ID_ZOMBIE column instead.
                    enemyID = lib_v.get(id, VillagerDataLib.Para.ENEMY_ID);

                }else
                {
                    enemyID = lib_v.get(id, VillagerDataLib.Para.ENEMY_ID_ZOMBIE);
                }

                // The new enemy is placed on the villager's parent at local height 1.3 and goes to
                // the front of list_c, and the villager object is destroyed.
                CharacterCtr c = makeChara(lib_e.get(enemyID, EnemyDataLib.Para.PREFAB_ID));
                c.gameObject.transform.SetParent(targetChara.transform.parent);
                c.gameObject.transform.localPosition = new Vector3(0, 1.3F, 0);
                c.gameObject.SetActive(true);

                setEnemyPara(c, enemyID);

                so.se(7);

                Destroy(targetChara.gameObject);

                list_c.Insert(0,c);
                changeScene(Scene.APPEAR);

            }else if(vtype == VillagerDataLib.Type.EXPLORE)
            {
                
                // Success with a normal villager gives the table score, while success with a
                // zombie still costs half of max HP. Failure with a normal villager does nothing
                // more; with a zombie it deals max/5 (at least 1) times 4, so max 23 gives 4 × 4 =
                // 16 and max 3 gives 1 × 4 = 4.
                if (w.kakuritu(actionButton.getValue(tapIndex)))
                {

                    //成功
                    if (targetChara.isZombie() == false)
                    {
                        if (!SaveData.english)
                        {
                            textw.addText("クエスト成功！！");
                        }else
                        {
                            textw.addText("Succeed!!");
                        }
                        int score = lib_v.get(id, VillagerDataLib.Para.SCORE);
                        if (!SaveData.english)
                        {
                            textw.addText("スコアを" + score + "獲得！！");
                        }else
                        {
                            textw.addText("Get " + score + " score!!");
                        }
                        addScore(score);
                        so.se(13);

                    }
                    else
                    {
                        if (!SaveData.english)
                        {
                            textw.addText("クエスト成功！！");
                        }else
                        {
                            textw.addText("Succeed!!");
                        }
                        if (!SaveData.english)
                        {
                            textw.addText("…と思いきや落とし穴！大失敗！");
                        }
                        else
                        {
                            textw.addText("But fell into pitfalls. Big failure!!");
                        }
                        int damage = player.getHpMax() / 2;
						if (damage < 1) { damage = 1; }
                        playerDamage(damage);
                    }

                }
                else
                {

                    //失敗
                    if (!SaveData.english)
                    {
                        textw.addText("クエスト失敗！！");
                    }else
                    {
                        textw.addText("Failure!");
                    }
                    if (targetChara.isZombie())
                    {
                        if (!SaveData.english)
                        {
                            textw.addText("さらに大きな槍が降ってきた！！");
                        }
                        else
                        {
                            textw.addText("And big spear poured!! Big failure!");
                        }
                        int damage = player.getHpMax() / 5;
						if (damage < 1) { damage = 1; }
                        damage = damage * 4;
                        playerDamage(damage);

                    }

                }

                ac_event_villager_nextwait = true;

                setWait(1.0F);

            }else if(vtype == VillagerDataLib.Type.BATTLE)
            {
                EventChara ec = (EventChara)(targetChara);

                // The villager's GameObject gets an Enemy component with its icon, animator and
                // position. The EventChara component is removed, and the enemy is faced next
                // through APPEAR.
                Enemy c = ec.gameObject.AddComponent<Enemy>();
                c.weakicon = ec.weakIcon;
                c.anim = ec.anim;
                c.pos = ec.pos;
                c.weakicon.gameObject.SetActive(true);
                setEnemyPara(c, lib_v.get(id , VillagerDataLib.Para.ENEMY_ID));

                so.se(8);

                Destroy(ec);

                list_c.Insert(0,c);
                changeScene(Scene.APPEAR);
            }

        }

        private void ac_event_villager_loop()
        {
            if (ac_event_villager_nextwait)
            {
                if (isWaitEnd())
                {
                    ac_event_villager_nextwait = false;

                    if (player.isDead())
                    {
                        changeScene(Scene.OVER);
                    }
                    else
                    {
                        if (targetChara != null)
                        {
                            Destroy(targetChara.gameObject);
                        }
                        changeScene(Scene.TOFRONT);
                    }
                }
            }

            
        }

        private void ac_event_fairy_init()
        {
            // The value ID is the fairy choice set in appear_loop: 0 heals the button value in
            // percent and cures poison, 1 adds the value as score, and 2 adds the float value to
            // scorePer. Button 2 never reaches this method, because ac_event_init handles it.
            int id = actionButton.getValueID(tapIndex);

            EventChara target = (EventChara)targetChara;

            if (id == 0)
            {
                if (!SaveData.english)
                {
                    serifw.addText("元気になぁれ！");
                }
                else
                {
                    serifw.addText("Recover!");
                }
                int point = actionButton.getValue(tapIndex);
                recover(point, player);
                recoverPoison();

            }else if(id == 1)
            {
                if (!SaveData.english)
                {
                    serifw.addText("ファイトぉ！");
                }
                else
                {
                    serifw.addText("Fight!");
                }
                int point = actionButton.getValue(tapIndex);
                if (!SaveData.english)
                {
                    textw.addText("スコアを" + point + "獲得！");
                }
                else
                {
                    textw.addText("Get " + point + " score!");
                }
                addScore(point);
                so.se(13);

            }else if(id == 2)
            {
                if (!SaveData.english)
                {
                    serifw.addText("がんばぁ！");
                }
                else
                {
                    serifw.addText("Good luck");
                }
                float point = actionButton.getValueF(tapIndex);
                if (!SaveData.english)
                {
                    textw.addText("スコア倍率" + point + "アップ！");
                }
                else
                {
                    textw.addText("Up " + point + " score percent!");
                }
                // scorePer keeps this gain for the rest of the run, unlike the combo rates, which
                // endCombo resets.
                addScorePer(point);
                so.se(13);

            }

            ac_event_fairy_wait = true;
            setWait(1);
        }
        private void ac_event_fairy_loop()
        {
            if (ac_event_fairy_wait)
            {
                if (isWaitEnd())
                {
                    ac_event_fairy_wait = false;

                    if (targetChara != null)
                    {
                        Destroy(targetChara.gameObject);
                    }
                    changeScene(Scene.TOFRONT);
                }
            }

        }





        //==ゲームシーン：前へすすむ
        private void tofront_init()
        {

            moveStart();

        }
        private void tofront_loop()
        {
            moveLoop();
        }

        /// <summary>
        /// Once the last boss has appeared, the next step forward is replaced by CLEAR. Otherwise
        /// the target is one unit further along z, and player.pos rises at once, so tile spawning
        /// runs ahead during the move.
        /// </summary>
        private void moveStart()
        {
            if (lastboss_appear)
            {
                changeScene(Scene.CLEAR);
                return;
            }

            move_on = true;
            move_pos = player.gameObject.transform.position;
            move_pos.z = player.pos + 1;
            player.pos++;

            walkBar.setSindo(player.pos);

            // On devil stages the music changes when the ground ID at the new position is one
            // higher than at the previous one, from 2 to 3 or from 3 to 4.
            if ((int)stage >= (int)StageType.DEVIL_EASY && (int)stage <= (int)StageType.DEVIL_HARD)
            {
                if (map_jimen[player.pos] == 3 && map_jimen[player.pos - 1] == 2)
                {
                    so.bgm("sound/bgm/game/poison");
                }
                else if (map_jimen[player.pos] == 4 && map_jimen[player.pos - 1] == 3)
                {
                    so.bgm("sound/bgm/game/majo");
                }
            }

        }
        private void moveLoop()
        {
            if (!move_on)
            {
                return;
            }
            // Moves at move_speed units per second and snaps onto the target once within 0.01.
            player.gameObject.transform.position = Vector3.MoveTowards(player.transform.position, move_pos, this.move_speed * Time.deltaTime);

            if (Vector3.Distance(player.transform.position, move_pos) < 0.01F)
            {
                move_on = false;
                player.transform.position = move_pos;
                
                // Reaching allsindo leads to the last boss entrance on stages that have one and to
                // CLEAR otherwise. Any other position goes to APPEAR for the next character.
                if(player.pos == allsindo && lastboss == true)
                {
                    changeScene(Scene.LASTBOSSAPPEAR);
                }else if (player.pos == allsindo)
                {
                    changeScene(Scene.CLEAR);
                }else
                {
                    changeScene(Scene.APPEAR);
                }
            }
        }

        //==ゲームシーン：やられた
        private void over_init()
        {
            // The result is built and saved at once. A ranking post starts only when the score or
            // the time is a new record.
            so.bgmStop();
            so.se(17);
            timeBar.timeStop();
            player.motionDead();
            limitGauge.gameObject.SetActive(false);

            setWait(0.5F);

            over_s = 0;

            //結果発表データ受け渡し---
            ResultData rd = makeResult(scene);

            // Kept for the result window that over_loop opens later.
            resultData = rd;

            if(rd.score_new == true || rd.time_new == true)
            {
                startEntryScore(rd.score_new, rd.time_new, rd);
            }
        }
        private void over_loop()
        {
            if (over_s == 0)
            {
                if (isWaitEnd())
                {
                    player.gameObject.SetActive(false);
                    // After 0.5 seconds the player is hidden and a grave is dropped from 3 units
                    // above with a downward force, then a 2-second wait starts.
                    GameObject ob = (GameObject)Instantiate(w.loadR("Prefabs/main/etc/grave"));
                    ob.transform.SetParent(player.transform.parent);
                    Vector3 gravePos = player.transform.position;
                    gravePos.y += 3;
                    ob.transform.position = gravePos;

                    Rigidbody r = ob.GetComponent<Rigidbody>();
                    r.AddForce(new Vector3(0, -500, 0));
                    over_s++;

                    setWait(2);
                }
            }
            else if (over_s == 1)
            {
                // The result window opens only when ranking posts have finished or failed and the
                // wait is over. When nothing was posted, isEntryScoreEnd is already true.
                if (isEntryScoreError() || isEntryScoreEnd())
                {
                    if (isWaitEnd())
                    {
                        resultW.init(gd, so, resultData);
                        resultW.gameObject.SetActive(true);

                        retryButtonSet.showOn();

                        over_s++;
                    }
                }
            }
            else if (over_s == 2)
            {
                if (resultW.isEnd())
                {
                    changeScene(Scene.END);
                }
            }

            // Polled on every frame of this scene, so that posts started in over_init can finish.
            entryScoreLoop();
        }

        //==ゲームシーン：クリア
        private void clear_init()
        {
            so.bgmStop();
            // Index 18 ("clear1") plays for PLAIN to CAVE, and 19 ("clear2") for later stages.
            if ((int)stage <= (int)StageType.CAVE)
            {
                so.se(18);
            }
            else
            {
                so.se(19);
            }
            timeBar.timeStop();
            setWait(3);

            //結果発表データ受け渡し---
            ResultData rd = makeResult(scene);

            resultData = rd;

            if(rd.score_new == true || rd.time_new == true)
            {
                startEntryScore(rd.score_new, rd.time_new, rd);
            }

        }

        private void clear_loop()
        {
            // Phase 0 waits out the 3 seconds. Phase 1 then only needs the ranking posts to
            // finish, since the wait has already ended.
            if (clear_s == 0)
            {

                if (isWaitEnd())
                {
					clear_s++;
				}

            }else if(clear_s == 1)
            {


                if (isEntryScoreError() || isEntryScoreEnd())
                {
                    if (isWaitEnd())
                    {
                        resultW.init(gd, so, resultData);
                        resultW.gameObject.SetActive(true);

                        retryButtonSet.showOn();

                        clear_s++;
                    }
                }
            }else if(clear_s == 2)
            {
                if (resultW.isEnd())
                {
                    changeScene(Scene.END);
                }
            }

            entryScoreLoop();

        }

        //==ゲームシーン：クリア／やられた時の結果データ作成
        private ResultData makeResult(Scene scene)
        {
           
            //記録
            ResultData best = gd.sd.results[(int)stage];

            // best is the saved record, or null when the stage has none. A field counts as new
            // when it beats best or when there is no best.
            ResultData rd = new ResultData();

            rd.stage = stage;
            rd.scene = scene;
            rd.name = player.getName();
            rd.sindo = player.pos;
			if (best != null) {
				if (rd.sindo > best.sindo) {
					rd.sindo_new = true;
				}
			} else {
				rd.sindo_new = true;
			}
            rd.maxcombo = this.combomax;
			
			if (best != null) {
				if (rd.maxcombo > best.maxcombo) {
					rd.maxcombo_new = true;
				}
			} else {
				rd.maxcombo_new = true;
			}
            rd.maxultracombo = this.comboultramax;
			if (best != null) {
				if (rd.maxultracombo > best.maxultracombo) {
					rd.maxultracombo_new = true;
				}
			} else {
				rd.maxultracombo_new = true;
			}
            // bonus1 needs a clear with no wrong-weakness hits, and bonus2 a clear with no
            // perfect-run mistakes. On CAVE (3) they are 9000 and 15000, added to the score
            // without multipliers.
            if(scene == Scene.CLEAR && bonus_mistakes_count < 1)
            {
                rd.bonus1 = (int)stage * 3000;
            }
            if (scene == Scene.CLEAR && bonus_mistakes_count_perfect < 1)
            {
                rd.bonus2 = (int)stage * 5000;
            }
            rd.score = score + rd.bonus1 + rd.bonus2;
            if (best != null) {
                // A new score must also be above 0.
                if (rd.score > best.score && rd.score > 0)
                {
                    rd.score_new = true;
				}
			} else {
                if (rd.score > 0)
                {
                    rd.score_new = true;
				}
			}
            // Time is recorded only on a clear. It is new when it is lower than the best or when
            // the best time is still 0.
            if (scene == GameCtr.Scene.CLEAR)
            {
                rd.time = timeBar.getTime();
                
				if (best != null) {
					if (rd.time < best.time || best.time == 0) {
                        rd.time_new = true;
					}
				} else {
                    rd.time_new = true;
				}
			}
			// Meat per stage ordinal. A game over pays half, scaled by progress: FOREST (10) dying
			// at 40 of 100 gives 10 × 0.5 × 0.4 = 2. A clear doubles the meat for each bonus
			// earned, and syura mode doubles it again, so CAVE (30) with both bonuses in syura
			// mode gives 240.
			int[] stageMeat = {0, 5, 10, 30, 60, 150 ,250 , 500 };
            rd.meat = stageMeat[(int)stage];

            if(scene == Scene.OVER)
            {
                //しんだけいさん
                rd.meat = (int)(rd.meat * 0.5 * (rd.sindo / (double)allsindo));
            }else
            {
                if (rd.bonus1 > 0)
                {
                    rd.meat = rd.meat * 2;
                }
                if (rd.bonus2 > 0)
                {
                    rd.meat = rd.meat * 2;
                }
            }
            if (syuraMode)
            {
                rd.meat = rd.meat * 2;
            }

            gd.addMeat(rd.meat);

            //クリアのみ
            if (scene ==  Scene.CLEAR)
            {
                // The clear count is raised before the unlock checks, so a count of 1 below means
                // this is the first clear.
                gd.sd.stageClearNum[(int)stage]++;

                // Unlocks the next stage by ordinal, except after DEVIL_HARD and AORYU, and
                // records it in unlockStage_now.
                if (stage != StageType.DEVIL_HARD && stage != StageType.AORYU)
                {
                    if (gd.sd.stageUnlock[(int)stage + 1] == false)
                    {
                        gd.sd.stageUnlock[(int)stage + 1] = true;
                        gd.unlockStage_now =(StageType)((int)stage +1); 
                    }
                }
                if(gd.sd.stageUnlock[(int)StageType.AORYU] == false)
                {
                    if(gd.isSecretStageUnlock() == true)
                    {
                        gd.sd.stageUnlock[(int)StageType.AORYU] = true;
                        gd.unlockStage_now = StageType.AORYU;
                    }
                }
                // The story after this stage unlocks when gd.unlockStage_now is not NONE, or on
                // the first clear of any stage other than AORYU. AORYU's first clear unlocks story
                // 9 instead.
                if (gd.unlockStage_now != StageType.NONE || (stage != StageType.AORYU && gd.sd.storyUnlock[(int)stage + 1] == false && gd.sd.stageClearNum[(int)stage] == 1))
                {
                    gd.sd.storyUnlock[(int)stage + 1] = true;
                    gd.unlockStory_now = (int)stage + 1; ;
                }
                if(stage == StageType.AORYU && gd.sd.stageClearNum[(int)stage] == 1 && gd.sd.storyUnlock[9] == false)
                {
                    gd.sd.storyUnlock[9] = true;
                    gd.unlockStory_now = 9;
                }

                // First clears of DEVIL_EASY, DEVIL_HARD and AORYU set ango 0, 1 and 2. Clearing
                // AORYU against the alternate last boss sets ango 3.
                if(stage == StageType.DEVIL_EASY && gd.sd.stageClearNum[(int)stage] == 1)
                {
                    gd.sd.ango[0] = true;
                    gd.unlockAngo_now = 0;
                }
                if (stage == StageType.DEVIL_HARD && gd.sd.stageClearNum[(int)stage] == 1)
                {
                    gd.sd.ango[1] = true;
                    gd.unlockAngo_now = 1;
                }
                if (stage == StageType.AORYU && gd.sd.stageClearNum[(int)stage] == 1)
                {
                    gd.sd.ango[2] = true;
                    gd.unlockAngo_now = 2;
                }
                if (stage == StageType.AORYU && oaryu == true && gd.sd.ango[3] == false)
                {
                    gd.sd.ango[3] = true;
                    gd.unlockAngo_now = 3;
                }


            }
            else if (scene ==  Scene.OVER)
            {
				//今のままでいい
            }

            // The play count rises for both outcomes. The saved record is then merged and
            // everything is saved before the result is returned.
            gd.sd.stagePlayNum[(int)stage]++;

            rd.playNum = gd.sd.stagePlayNum[(int)stage];
            rd.clearNum = gd.sd.stageClearNum[(int)stage];
            rd.syura = syuraMode;
            rd.useCharaID = player.getID();

            //記録更新
            upHighResult(rd);

            gd.save();

            return rd;
        }

        private void upHighResult(ResultData rd)
        {
            // The first result is stored as the same object that makeResult returns. Later results
            // are merged: distance, combos and score keep the higher value, time keeps the lower
            // positive one, and the flags and counts take the new run's values.
            if (gd.sd.results[(int)stage] == null)
            {
                gd.sd.results[(int)stage] = rd;
                return;
            }
            ResultData up = gd.sd.results[(int)stage];
            if (rd.sindo > up.sindo)
            {
                up.sindo = rd.sindo;
            }
            if (rd.maxcombo > up.maxcombo)
            {
                up.maxcombo = rd.maxcombo;
            }
            if (rd.maxultracombo > up.maxultracombo)
            {
                up.maxultracombo = rd.maxultracombo;
            }
            if (rd.score > up.score)
            {
                up.score = rd.score;
            }
            // Game-over results have time 0, so they never replace a time.
            if (rd.time > 0)
            {
                if (rd.time < up.time || up.time == 0)
                {
                    up.time = rd.time;
                }
            }
            up.sindo_new = rd.sindo_new;
            up.maxcombo_new = rd.maxcombo_new;
            up.maxultracombo_new = rd.maxultracombo_new;
            up.score_new = rd.score_new;
            up.time_new = rd.time_new;
            up.clearNum = rd.clearNum;
            up.playNum = rd.playNum;
            up.syura = rd.syura;
            up.useCharaID = rd.useCharaID;
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝
        // リザルトでのランキングネット メソッド
        //＝＝＝＝＝＝＝＝＝＝＝＝＝
        private void startEntryScore(bool score, bool time, ResultData result)
        {
            // Both slots are cleared first. With GameData.NETOFF, entryscore_on stays false, so
            // isEntryScoreEnd reports done at once.
            entry_cgi[0] = null;
            entry_cgi[1] = null;
            if (GameData.NETOFF  == true)
            {
                return;
            }
            if (score == true)
            {
                entry_cgi[0] = new SimpleRanking();
                entry_cgi[0].init(gd, gd.sd.rankData, null);
                // Each post targets the stage's own score or time ranking, as given by
                // getRankingIndex.
                entry_cgi[0].rankingScoreAdd(getRankingIndex(stage, Home.RankingIcon.Type.NORMAL, Home.RankingWindowLine.ScoreType.SCORE), result);
            }
            if (time == true)
            {
                entry_cgi[1] = new SimpleRanking();
                entry_cgi[1].init(gd, gd.sd.rankData, null);
                entry_cgi[1].rankingScoreAdd(getRankingIndex(stage, Home.RankingIcon.Type.NORMAL, Home.RankingWindowLine.ScoreType.TIME), result);
            }
            entryscore_on = true;
        }

        private bool isEntryScoreError()
        {
            return entryscore_error;
        }

        private bool isEntryScoreEnd()
        {
            return !(this.entryscore_on);
        }
        private void entryScoreLoop()
        {
            if (this.entryscore_on == false)
            {
                return;
            }
            if (this.entry_cgi[0] != null)
            {
                // A result of NONE from checkEnd means the post is still waiting. On OK, the rank
                // and entry count come from the reply and are written to the stage's saved result,
                // the ranking record and the displayed resultData. The change is last rank minus
                // new rank, so going from 12 to 8 shows 4; a previous rank below 1 means there was
                // no earlier entry and shows 0.
                SimpleRanking.Result r = this.entry_cgi[0].checkEnd();
                if (r != SimpleRanking.Result.NONE)
                {
                    if (r == SimpleRanking.Result.OK)
                    {
                        Json json = this.entry_cgi[0].getDownData();
                        int rank = json.getInt("rank");
                        ResultData rd = gd.sd.results[(int)stage];
                        rd.rank_score = rank;
                        SimpleRankingData.RankingData rankingData = gd.sd.rankData.rankData[getRankingIndex(stage, Home.RankingIcon.Type.NORMAL, Home.RankingWindowLine.ScoreType.SCORE)];
                        rankingData.lastRank = rankingData.rank;
                        rankingData.rank = rank;
                        rankingData.lastScore = rankingData.score;
                        rankingData.score = rd.score;
                        rankingData.entryNum = json.getInt("num");
                        if (rankingData.lastRank < 1)
                        {
                            rd.rank_score_up = 0;
                        }
                        else
                        {
                            rd.rank_score_up = rankingData.lastRank - rank;
                        }
                        // resultData is the same object as the saved result only on a stage's
                        // first result, so the rank is copied across explicitly.
                        resultData.rank_score = rd.rank_score;
                        resultData.rank_score_up = rd.rank_score_up;
                        gd.save();
                        this.entry_cgi[0] = null;
                    }
                    else
                    {
                        // Any failure sets the error flag for the rest of the run and frees the
                        // slot.
                        this.entryscore_error = true;
                        this.entry_cgi[0] = null;
                    }
                }
            }
            if (this.entry_cgi[1] != null)
            {
                SimpleRanking.Result r = this.entry_cgi[1].checkEnd();
                if (r != SimpleRanking.Result.NONE)
                {
                    if (r == SimpleRanking.Result.OK)
                    {
                        Json json = this.entry_cgi[1].getDownData();
                        int rank = json.getInt("rank");
                        ResultData rd = gd.sd.results[(int)stage];
                        rd.rank_time = rank;
                        SimpleRankingData.RankingData rankingData = gd.sd.rankData.rankData[getRankingIndex(stage, Home.RankingIcon.Type.NORMAL, Home.RankingWindowLine.ScoreType.TIME)];
                        rankingData.lastRank = rankingData.rank;
                        rankingData.rank = rank;
                        rankingData.lastScore = rankingData.score;
                        rankingData.score = rd.score;
                        rankingData.entryNum = json.getInt("num");
                        if (rankingData.lastRank < 1)
                        {
                            rd.rank_time_up = 0;
                        }
                        else
                        {
                            rd.rank_time_up = rankingData.lastRank - rank;
                        }
                        resultData.rank_time = rd.rank_time;
                        resultData.rank_time_up = rd.rank_time_up;
                        gd.save();
                        this.entry_cgi[1] = null;
                    }
                    else
                    {
                        this.entryscore_error = true;
                        this.entry_cgi[1] = null;
                    }
                }
            }
            // Posting counts as over once both slots are free, whether the posts succeeded or
            // failed.
            if (this.entry_cgi[0] == null && this.entry_cgi[1] == null)
            {
                entryscore_on = false;
            }
        }



		/// <summary>
		/// Indices 0 to 2 are the totals and are used with NONE; any other ranking type with NONE
		/// gives −1. Each stage takes two slots starting at 3: 3 + (ordinal − 1) × 2, plus 1 for
		/// time. So PLAIN score is 3, CAVE time is 8 and AORYU time is 16.
		/// </summary>
		public static int getRankingIndex(StageType stage , Home.RankingIcon.Type rankingType , Home.RankingWindowLine.ScoreType scoreType)
		{
			if (stage == StageType.NONE) {
				
				if (rankingType == Home.RankingIcon.Type.TOTAL) {
					return 0;
				}else if(rankingType == Home.RankingIcon.Type.TOTAL_SCORE)
				{
					return 1;
				}else if(rankingType == Home.RankingIcon.Type.TOTAL_TIME)
				{
					return 2;
				}
				return -1;
			}

			int scoreTypeNum = 0;
			if (scoreType == Home.RankingWindowLine.ScoreType.TIME)
			{
				scoreTypeNum = 1;
			}
			return 3 + (((int)stage - 1) * 2) + scoreTypeNum;
		}

		/// <summary>
		/// Stage rankings share generic score or time titles; the totals use RANKING_NAME by index.
		/// </summary>
		public static string getRankingName(StageType stage , Home.RankingIcon.Type rankingType , Home.RankingWindowLine.ScoreType scoreType)
		{
            int index = getRankingIndex(stage, rankingType, scoreType);

            if (index >= 3)
            {
                if (scoreType == Home.RankingWindowLine.ScoreType.SCORE)
                {
                    if (!SaveData.english)
                    {
                        return "ｽｺｱﾗﾝｷﾝｸﾞ";
                    }
                    else
                    {
                        return "ScoreRanking";
                    }
                }
                else
                {
                    if (!SaveData.english)
                    {
                        return "ﾀｲﾑﾗﾝｷﾝｸﾞ";
                    }
                    else
                    {
                        return "TimeRanking";
                    }
                }
            }
            if (!SaveData.english)
            {
                return RANKING_NAME[index];
            }else
            {
                return RANKING_NAME_EN[index];
            }
            
			
		}


		/// <summary>
		/// Reverses the stage part of getRankingIndex: index 8 gives (8 − 3) / 2 + 1 = 3, which is
		/// CAVE, and index 7 gives the same. Indices below 3 give NONE.
		/// </summary>
		public static StageType getStageTypeByRankingIndex(int rankingIndex)
		{
			if (rankingIndex < 3) {
				return StageType.NONE;
			}
			return (StageType)((rankingIndex - 3) / 2 +1);
		}




        //リトライ
        public void button_retry()
        {
           
            // Shows the loading object and reloads the "game" scene, which starts a new run from
            // Start.
            gd.seOK();

            ob_loading.SetActive(true);

            Application.LoadLevel("game");
        }

        //==ゲームシーン：終わり
        private void end_init()
        {
            so.bgmStop();
            // Jimen's combo effect is switched off through the class rather than an instance, so
            // it is reset here before the home scene loads.
            Jimen.comboEfOff();

            Application.LoadLevel("Home");
        }
        private void end_loop()
        {

        }




        //＝＝＝＝＝＝＝＝＝＝＝＝＝
        // 処理中止 メソッド
        //＝＝＝＝＝＝＝＝＝＝＝＝＝
		private void setWait(float time)
        {
            wait_time = time;
            wait_c = 0;
            wait_on = true;
        }
        private bool isWaitEnd()
        {
            return !wait_on;
        }
        private void waitLoop()
        {

            if (!this.wait_on)
            {
                return;
            }
            // The wait ends on the first frame where the total reaches the time, so it can run
            // over by up to one frame.
            this.wait_c += Time.deltaTime;
            if(this.wait_c >= this.wait_time)
            {
                wait_on = false;
            }
        }


        //＝＝＝＝＝＝＝＝＝＝＝＝＝
        // マップ作成 メソッド
        //＝＝＝＝＝＝＝＝＝＝＝＝＝
        private void makeMap(StageType type)
        {
            // Builds the map lists before anything is spawned. Position 0 is always the start and
            // has no character. Positions 1 to allsindo get one entry each, and stages with a last
            // boss append one more character entry at allsindo + 1 without a ground entry.
            map_jimen.Clear();
            map_chara.Clear();
            
            if(type == StageType.PLAIN)
            {
                // PLAIN has 50 positions on ground 0. FOREST below uses 100 positions on ground 1,
                // and its enemy IDs are w.random(3) + 5.
                allsindo = 50;

                //ｽﾀｰﾄ
                for (int i = 0; i < allsindo + 1; i++)
                {
                    if (i == 0)
                    {
                        map_jimen.Add(0);
                        setCharaID(0);
                    }
                    else
                    {
                        map_jimen.Add(0);
                        // The enemy ID is w.random(2) + 1, and the prefab ID stored beside it
                        // comes from the enemy table.
                        int r = w.random(2) + 1;
                        setCharaID(lib_e.get(r, EnemyDataLib.Para.PREFAB_ID), r);
                    }
                }
                walkBar.init(allsindo, null, false);

            }else if(type == StageType.FOREST)
            {
                allsindo = 100;

                for (int i = 0; i < allsindo + 1; i++)
                {
                    if (i == 0)
                    {
                        map_jimen.Add(1);
                        setCharaID(0);
                    }
                    else
                    {
                        map_jimen.Add(1);
                        int r = w.random(3) + 5;
                        setCharaID(lib_e.get(r, EnemyDataLib.Para.PREFAB_ID), r);
                    }
                }
                walkBar.init(allsindo, null, false);

            }else if(type == StageType.CAVE)
            {
                allsindo = 100;

                int r = 0;
                for (int i = 0; i < allsindo + 1; i++)
                {
                    if (i == 0)
                    {
                        map_jimen.Add(2);
                        setCharaID(0);
                    }
                    else
                    {
                        map_jimen.Add(2);
                        // A CAVE position gets an enemy with ID w.random(3) + 10 when
                        // w.kakuritu(80) returns true. Otherwise a second w.kakuritu(50) picks a
                        // box, or else a merchant.
                        if (w.kakuritu(80))
                        {
                            r = w.random(3) + 10;
                            setCharaID(lib_e.get(r, EnemyDataLib.Para.PREFAB_ID), r);

                        }
                        else if (w.kakuritu(50))
                        {
                            setCharaID((int)EVENT_PREFABSID.BOX);

                        }
                        else
                        {
                            setCharaID((int)EVENT_PREFABSID.MERCHANT);
                        }
                    }
                }
                // Enemy 13 is appended after the loop as the last boss at allsindo + 1.
                r = 13;
                setCharaID(lib_e.get(r, EnemyDataLib.Para.PREFAB_ID), r);

                lastboss = true;
                walkBar.init(allsindo , null ,true);


            }else if(type == StageType.DEVIL_EASY || type == StageType.DEVIL_NORMAL || type == StageType.DEVIL_HARD)
            {
                // Devil stages read the length, last boss, gold slime chance and gold slime count
                // from the level table. For each position the order is: board, fixed boss, gold
                // slime (until the count is met), table enemy, then event.
                allsindo = lib_devil.get(1, StageDataDevilLordLib.CommonPara.SINDO);
                lastboss = true;

                int lastBossID = lib_devil.get(1, StageDataDevilLordLib.CommonPara.LASTBOSS);
                int percent = lib_devil.get(1, StageDataDevilLordLib.CommonPara.GOLDSLIME_PER);
                int goldslimeNum = lib_devil.get(1, StageDataDevilLordLib.CommonPara.GOLDSLIME_NUM);
                int goldslimeCount = 0;
                for (int i = 0; i < allsindo + 1; i++)
                {
                    if (i == 0)
                    {
                        setCharaID(0);
                        map_jimen.Add(lib_devil.getGround(1));

                    }
                    else
                    {
                        int sindo = i;
                        map_jimen.Add(lib_devil.getGround(sindo));
                        int boardID = lib_devil.getBoardID(sindo);
                        if (boardID > 0)
                        {
                            // Boards keep their board data ID in map_board for makeJimenSetLoop.
                            setCharaID((int)EVENT_PREFABSID.BOARD , 0 , boardID);
                            continue;
                        }
                        int bossID = lib_devil.getBossID(sindo);
                        if (bossID > 0)
                        {
                            setCharaID(lib_e.get(bossID, EnemyDataLib.Para.PREFAB_ID), bossID);
                        }
                        else
                        {
                            // Enemy 120 is the one these gold slime checks place, up to
                            // goldslimeNum of them.
                            if (goldslimeCount < goldslimeNum && w.kakuritu(percent))
                            {
                                goldslimeCount++;
                                setCharaID(lib_e.get(120, EnemyDataLib.Para.PREFAB_ID), 120);
                                continue;
                            }
                            int eid = lib_devil.getEnemyID(sindo , gd.sd.stageUnlock);
                            if (eid > 0)
                            {
                                setCharaID(lib_e.get(eid, EnemyDataLib.Para.PREFAB_ID), eid);
                            }
                            else
                            {
                                int eveid = (int)lib_devil.getEventID(sindo);
                                setCharaID(eveid);
                            }
                        }
                    }
                }
                //追加
                if (goldslimeCount < goldslimeNum)
                {
                    // If the pass placed fewer gold slimes than required, positions from
                    // w.random(allsindo) + 1 are overwritten until the count is met. Boards,
                    // enemies whose BOSS value is 1 and positions already holding 120 are skipped.
                    while (goldslimeCount < goldslimeNum)
                    {
                        int r = w.random(allsindo) + 1;
                        if (map_chara[r] == (int)EVENT_PREFABSID.BOARD)
                        {
                            continue;
                        }
                        if (map_enemy[r] > 0)
                        {
                            if (lib_e.get(map_enemy[r], EnemyDataLib.Para.BOSS) == 1)
                            {
                                continue;
                            }
                            if (map_enemy[r] == 120)
                            {
                                continue;
                            }
                        }

                        changeCharaID(r, lib_e.get(120, EnemyDataLib.Para.PREFAB_ID), 120, 0);
                        goldslimeCount++;
                    }
                }
                
                //ラストボス
                setCharaID(lib_e.get(lastBossID, EnemyDataLib.Para.PREFAB_ID), lastBossID);
                
                // walkBar receives the position of each boss in the level table.
                int[] lastbossPos = new int[lib_devil.boss.Count];
                for(int i=0; i< lastbossPos.Length; i++){
                    lastbossPos[i] = lib_devil.boss[i].pos;
                }
                walkBar.init(allsindo, lastbossPos, true);

            }else if (type == StageType.AORYU)
            {
                StageDataAoryu stageData = new StageDataAoryu(lib_e);

                allsindo = StageDataAoryu.STAGE_LENGTH;
                lastboss = true;
                // AORYU uses last boss 110. It switches to 111 and sets oaryu when w.kakuritu(10)
                // returns true and the stage has been cleared at least once before.
                int lastBossID = 110;

                if(w.kakuritu(10) && gd.sd.stageClearNum[(int)StageType.AORYU] >= 1)
                {
                    lastBossID = 111;
                    oaryu = true;
                }

                // The gold slime chance per position is w.random(10) + 5. The loop after the main
                // pass tops the count up to five.
                int percent = w.random(10) + 5;
                int goldslimeNum = 5;
                int goldslimeCount = 0;
                for (int i = 0; i < allsindo + 1; i++)
                {
                    if (i == 0)
                    {
                        setCharaID(0);
                        map_jimen.Add(stageData.getGround(1));

                    }
                    else
                    {
                        int sindo = i;
                        map_jimen.Add(stageData.getGround(sindo));
                        int bossID = stageData.getBossID(sindo);
                        if (bossID > 0)
                        {
                            setCharaID(lib_e.get(bossID, EnemyDataLib.Para.PREFAB_ID), bossID);
                        }
                        else
                        {
                            if (goldslimeCount < goldslimeNum && w.kakuritu(percent))
                            {
                                goldslimeCount++;
                                setCharaID(lib_e.get(120, EnemyDataLib.Para.PREFAB_ID), 120);
                                continue;
                            }
                            int eid = stageData.getEnemyID(sindo);
                            if (eid > 0)
                            {
                                setCharaID(lib_e.get(eid, EnemyDataLib.Para.PREFAB_ID), eid);
                            }
                            else
                            {
                                int eveid = (int)stageData.getEventID(sindo);
                                setCharaID(eveid);
                            }
                        }
                    }
                }
                //追加
                if (goldslimeCount < goldslimeNum)
                {
                    while (goldslimeCount < goldslimeNum)
                    {
                        int r = w.random(allsindo) + 1;
                        if (map_chara[r] == (int)EVENT_PREFABSID.BOARD)
                        {
                            continue;
                        }
                        if (map_enemy[r] > 0)
                        {
                            if (lib_e.get(map_enemy[r], EnemyDataLib.Para.BOSS) == 1)
                            {
                                continue;
                            }
                            if (map_enemy[r] == 120)
                            {
                                continue;
                            }
                        }

                        changeCharaID(r, lib_e.get(120, EnemyDataLib.Para.PREFAB_ID), 120, 0);
                        goldslimeCount++;
                    }
                }

                //ラストボス
                setCharaID(lib_e.get(lastBossID, EnemyDataLib.Para.PREFAB_ID), lastBossID);

                int[] lastbossPos = new int[stageData.boss.Count];
                for (int i = 0; i < lastbossPos.Length; i++)
                {
                    lastbossPos[i] = stageData.boss[i].pos;
                }
                walkBar.init(allsindo, lastbossPos, true);
            }
        }
        private void setCharaID(int charaPrefabsID)
        {
            setCharaID(charaPrefabsID, 0, 0);
        }
        private void setCharaID(int charaPrefabsID , int enemyid)
        {
            setCharaID(charaPrefabsID, enemyid, 0);
        }
        /// <summary>
        /// All three lists grow together, so one index means the same position in each.
        /// </summary>
        private void setCharaID(int charaPrefabsID, int enemyid , int boardid)
        {
            map_chara.Add(charaPrefabsID);
            map_enemy.Add(enemyid);
            map_board.Add(boardid);
        }
        private void changeCharaID(int pos, int charaPrefabsID, int enemyid, int boardid)
        {
            map_chara[pos] = charaPrefabsID;
            map_enemy[pos] = enemyid;
            map_board[pos] = boardid;
        }
        private void makeJimenSetLoop()
        {
            // Builds at most one tile per frame until tile player.pos + 7 exists, and stops at the
            // end of map_jimen. Tile 0 gets only the player. Each later tile spawns its character,
            // sets its board data or enemy stats and appends it to list_c, so list_c follows map
            // order and appear_loop takes the nearest character first.
            if(player == null)
            {
                return;
            }
           
                //pos自体
                if (jimenPos < player.pos + 7)
                {

                    jimenPos++;

                    if (jimenPos >= map_jimen.Count)
                    {
                        return;
                    }
                    if (scene == Scene.IN)
                    {
                        if (jimenPos >= 1)
                        {
                            if (map_jimen.Count == 0)
                            {
                                jimenPos = 0;
                                return;
                            }
                        }
                    }

                    if (jimenPos == 0)
                    {
                        makeJimenSet(jimenPos, map_jimen[jimenPos], null, player);

                    }
                    else
                    {

                        CharacterCtr cc = makeChara(map_chara[jimenPos]);
                        if (cc is Board)
                        {
                            ((Board)cc).setDataID(map_board[jimenPos]);
                        }
                        if (cc is Enemy)
                        {
                            int eid = map_enemy[jimenPos];
                            setEnemyPara(cc, eid);

                        }
                        list_c.Add(cc);

                        makeJimenSet(jimenPos, map_jimen[jimenPos], cc, player);

                    }
                }
        }

        private CharacterCtr setEnemyPara(CharacterCtr c , int eid)
        {
            // Bosses, event enemies and enemy 121 scale with merchant credit: power = 1 +
            // merchant_power / 2 and HP = power × KILLNUM. Above 999 HP, part of the strength
            // moves to guard: with power 21 and KILLNUM 60, HP would be 1260, so guard2 = 21 − 999
            // / 60 = 21 − 16 = 5 and HP becomes 16 × 60 = 960.
            if (lib_e.get(eid, EnemyDataLib.Para.BOSS) > 0 || lib_e.get(eid, EnemyDataLib.Para.EVENT) > 0 || eid == 121)
            {
                int power = 1 + (getMerchantPower()/2);
                int guard = getMerchantGuard()/2;
                int hpMax = power * lib_e.get(eid, EnemyDataLib.Para.KILLNUM);
                int guard2 = 0;
                if (hpMax > 999)
                {
                    guard2 = power - 999 / lib_e.get(eid, EnemyDataLib.Para.KILLNUM);
                    if (guard2 < 0)
                    {
                        guard2 = power - 1;
                        hpMax = 999;
                    }
                    else
                    {
                        hpMax = (power - guard2) * lib_e.get(eid, EnemyDataLib.Para.KILLNUM);
                    }
                }
                // Attack is the stage's default player HP divided by KILLNUM_PLAYER, plus half of
                // merchant_guard, with a minimum of 10. On CAVE (30), with KILLNUM_PLAYER 3 and
                // merchant_guard 8, that is 10 + 4 = 14.
                int power2 = (getPlayerDefaultHp(stage) / lib_e.get(eid, EnemyDataLib.Para.KILLNUM_PLAYER)) + guard;
                if (power2 < 10)
                {
                    power2 = 10;
                }
                c.setHpMax(hpMax);
                c.recoverPer(100);
                c.setPower(power2);
                c.setGuard(guard2);
            }
            else
            {
                // Other enemies have 1 HP (3 for a gold slime), no guard, and attack equal to a
                // fifth of the default HP with a minimum of 4: PLAIN gives 2, raised to 4, and
                // DEVIL_HARD gives 12. The cast requires c to be an Enemy.
                if (((Enemy)c).goldslime)
                {
                    c.setHpMax(3);
                }
                else
                {
                    c.setHpMax(1);
                }
                c.recoverPer(100);
                int power = getPlayerDefaultHp(stage) / 5;
                if (power < 4)
                {
                    power = 4;
                }
                c.setPower(power);
                c.setGuard(0);
            }

			((Enemy)c).weakType = (Weak)lib_e.get(eid, EnemyDataLib.Para.WEAK);

			if (syuraMode) {
				((Enemy)c).weakIconOff ();
			}

            // A BOSS value of 1 marks a boss, which gets the warning in appear_loop, and 2 marks a
            // last boss. This code never sets both flags.
            int b = lib_e.get(eid, EnemyDataLib.Para.BOSS);
            if (b == 1)
            {
                c.boss = true;
            }
            else if (b == 2)
            {
                c.lastboss = true;
            }
            if (lib_e.get(eid, EnemyDataLib.Para.EVENT) > 0)
            {
                c.eventEnemy = true;
            }

            c.setID(eid);
            if (!SaveData.english)
            {
                c.setName(lib_e.getS(eid, EnemyDataLib.Para.NAME));
            }
            else
            {
                c.setName(lib_e.getS(eid, EnemyDataLib.Para.NAME_EN));
            }

            return c;
        }

        /// <summary>
        /// Ten per stage ordinal: PLAIN gives 10, CAVE 30 and AORYU 70.
        /// </summary>
        private int getPlayerDefaultHp(StageType stage)
        {
            return 10 * (int)stage;
        }

        //charaを生成
        private CharacterCtr makeChara(int prefabID)
        {
			GameObject obj = Instantiate(getChara(prefabID));
			// Each instance gets a name with a unique number, separate from the "chara" plus
			// prefab ID name used for the cached prefab.
			charaNumber++;
            obj.name = "chara" + charaNumber;
            return obj.GetComponent<CharacterCtr>();
        }


        //リソースのキャラを取得
        private GameObject getChara(int charaID)
        {
            //リソースリストにあれば返す
            for (int i = 0; i < list_chara_res.Count; i++)
            {
                // Loaded prefabs are found by the name given on first load, so each prefab ID is
                // loaded once per run.
                GameObject ob = list_chara_res[i];
                if (("chara" + charaID).Equals(ob.name))
                {
                    return ob;
                }
            }
            //なければリソースから作成して返す
            GameObject result = (GameObject)w.loadR("Prefabs/main/chara/chara" + charaID);
            result.name = "chara" + charaID;
            list_chara_res.Add(result);

            // The collider is made 0.1 deep on the loaded prefab before any copy exists, so every
            // instance made from it has that depth.
            BoxCollider bc = result.GetComponent<BoxCollider>();
            if (bc != null)
            {
                bc.size = new Vector3(bc.size.x, bc.size.y, 0.1F);
            }
            return result;
        }

        private void makeJimenSet(int pos, int jimenID , CharacterCtr chara, CharacterCtr player)
        {
            // The tile goes at local z = pos, one unit per position, and receives its character
            // and the player.
            GameObject ob = Instantiate(getJimen(jimenID));
            ob.transform.SetParent(this.gameObject.transform);
            ob.transform.localPosition = new Vector3(0, 0, 0 + 1 * pos);
            ob.transform.localScale = Vector3.one;
            ob.SetActive(true);

            Jimen jimen = ob.GetComponent<Jimen>();
            jimen.init(pos, chara, player);

            // Adds 3 + w.random(3) decoration pieces around the tile. Each candidate position is
            // redrawn until it matches no position in makeJimenSet_pos, which keeps every position
            // used in the run, and is then stored there. The piece variant is w.random(2).
            int subNum = 3 + w.random(3);
            for (int i = 0; i < subNum; i++)
            {
                Vector3 tpos = Vector3.zero;
                while (true)
                {
                    //生成位置
                    tpos.x = 4 + w.random(6);
                    if (w.kakuritu(50))
                    {
                        tpos.x *= -1;
                    }
                    tpos.y = w.random(2);
                    if (w.kakuritu(50))
                    {
                        tpos.y = -w.random(3);
                    }
                    int sign = 1;
                    if (w.kakuritu(50))
                    {
                        sign = -1;
                    }
                    tpos.z = pos + w.random(5) * sign;
                    bool alreadyPos = false;
                    for (int ii = 0; ii < makeJimenSet_pos.Count; ii++)
                    {
                        if (makeJimenSet_pos[ii] == tpos)
                        {
                            alreadyPos = true;
                            break;
                        }
                    }
                    if (alreadyPos == false)
                    {
                        break;
                    }
                }
                makeJimenSet_pos.Add(tpos);

                GameObject obs = Instantiate(getJimenSub(jimenID, w.random(2)));

                JimenSub js = obs.GetComponent<JimenSub>();
                js.init(pos, player);

                obs.transform.SetParent(this.gameObject.transform);
                obs.transform.localPosition = tpos;
                obs.SetActive(true);
            }
        }

        //リソースの土台を取得
        private GameObject getJimen(int jimenID)
        {
            //リソースリストにあれば返す
            for (int i = 0; i < list_jimen_res.Count; i++)
            {
                // Same caching as getChara, keyed by "jimen" plus the ID.
                GameObject ob = list_jimen_res[i];
                if (("jimen" + jimenID).Equals(ob.name))
                {
                    return ob;
                }
            }
            //なければリソースから作成して返す
            GameObject result = (GameObject)w.loadR("Prefabs/main/jimen/jimen" + jimenID);
            result.name = "jimen" + jimenID;
            list_jimen_res.Add(result);
            return result;
        }

        //リソースの土台を取得
        private GameObject getJimenSub(int jimenID, int subID)
        {
            //リソースリストにあれば返す
            for (int i = 0; i < list_jimenSub_res.Count; i++)
            {
                // Keyed by both the ground ID and the variant.
                GameObject ob = list_jimenSub_res[i];
                if (("jimenSub" + jimenID + "_" + subID).Equals(ob.name))
                {
                    return ob;
                }
            }
            //なければリソースから作成して返す
            GameObject result = (GameObject)w.loadR("Prefabs/main/jimen/jimenSub" + jimenID + "_" + subID);
            result.name = "jimenSub" + jimenID + "_" + subID;
            list_jimenSub_res.Add(result);
            return result;
        }


        //＝＝＝＝＝＝＝＝＝＝＝＝＝
        // ゲーム処理 メソッド
        //＝＝＝＝＝＝＝＝＝＝＝＝＝

        //=========================
        // キャラクターのタイプ取得
        //=========================
        private CharaType getCharaType(CharacterCtr c)
        {
            
            // Checks the component type. A mimic or battle villager has its Enemy component by the
            // time it is faced, so it counts as ENEMY.
            if (c is Enemy)
            {
                return CharaType.ENEMY;
            }else if (c is EventChara)
            {
                return CharaType.EVENT;
            }else if(c is Box)
            {
                return CharaType.BOX;
            }else if(c is Board)
            {
                return CharaType.BOARD;
            }

            return CharaType.NONE;
        }

        //＝＝＝＝＝＝＝＝＝＝＝
        // コンボ
        //＝＝＝＝＝＝＝＝＝＝＝

        //コンボのループ
        private void addCombo()
        {
			// Called only from a correct hit in ac_enemy_init. With combos off nothing is counted,
			// so combomax and comboultramax stay 0.
			if (!comboSysOn) {
				return;
			}

            combo++;
            //最大
            if (combo > combomax)
            {
                combomax = combo;
            }
			//表示
			comboBar.setCombo(combo);
			//バー
			float[] addPer = {0.07F, 0.1F, 0.15F, 0.2F, 0.3F , 0.05F};
            // Each hit adds a fifth of the rate for its band of ten: hits 1–9 add 0.014, 10–19 add
            // 0.02, then 0.03, 0.04 and 0.06, and 50–59 add 0.01. From 60 on, each hit adds 0.01.
            // After ten hits the rate is 9 × 0.014 + 0.02 = 0.146.
            if ((combo / 10) < addPer.Length)
            {
                combo_per += addPer[combo / 10] / 5;
            }
            else
            {
                //ﾏｯｸｽ
                combo_per += 0.01F;
            }
			comboBar.setPer (combo_per + combo_ultra_per);  
			//スコア
			upScorePer();
			//ﾊﾟﾜｰｱｯﾌﾟ
			if(combo % 20 == 0)
			{
				// Every 20th hit adds 1 attack. Every 10th hit heals 30 percent and plays the
				// place effect at level combo / 10 − 1, capped at 5, so 10 hits give level 0 and
				// 70 or more give 5.
				combo_power++;
				upComboPower();
			}
			//回復
			if(combo % 10 == 0){
				recover (30, player);
			}
			//場所エフェクト
			if(combo % 10 == 0){
				int comboefl = (combo/10) - 1;
				if (comboefl > 5) {
					comboefl = 5;
                }
				comboEf.play (comboefl);
			}


            //----
            //ウルトラコンボ
            if (!ultraComboSysOn)
            {
                return;
            }
            // A hit fast enough for isUltraComboOK adds 0.2 to the ultra rate, and every fifth one
            // adds a bonus chosen by comboultra / 5: 5 adds 0.1, 10 adds 0.15, 15 adds 0.25, 20
            // adds 0.5, and later multiples add 0.05. A slow hit ends a running ultra combo while
            // the normal combo carries on.
            if (isUltraComboOK())
            {
                comboultra++;
                //最大
                if (comboultra > comboultramax)
                {
                    comboultramax = comboultra;
                }
                comboBar.setComboUltra(comboultra);
                //bar
                combo_ultra_per += 0.2F;
                float[] addPerUltra = { 0, 0.1F, 0.15F, 0.25F, 0.5F };
                if (comboultra % 5 == 0)
                {
                    if (comboultra / 5 < addPerUltra.Length)
                    {
                        combo_ultra_per += addPerUltra[comboultra / 5];
                    }
                    else
                    {
                        //ﾏｯｸｽ
                        combo_ultra_per += 0.05F;
                    }
 
                }
                comboBar.setPer(combo_per + combo_ultra_per);
                //スコア
                upScorePer();
                //ﾊﾟﾜｰｱｯﾌﾟ
                if (comboultra % 5 == 0)
                {
                    // Every fifth ultra hit also adds 2 attack, heals 100 percent and plays the
                    // ultra effect at level comboultra / 5 − 1, capped at 2, and turns on the
                    // ground effect on Jimen.
                    combo_ultra_power += 2;

                    upComboPower();
                }
                //回復
                if (comboultra % 5 == 0)
                {
                    recover(100, player);
                }
                //場所エフェクト
                if(comboultra % 5 == 0)
                {
                    int comboefl = (comboultra / 5) - 1;
                    if (comboefl > 2)
                    {
                        comboefl = 2;
                    }
                    comboEf.ultraPlay(comboefl);

                    if (!Jimen.comboEf)
                    {
                        Jimen.comboEfOn();
                    }

                }

            }else
            {
                if(comboultra > 0)
                {
                    endComboUltra();
                }
            }
        }

        private bool isUltraComboOK()
        {
            // Compares the time used on this hit with the per-hit base (stage limit plus the
            // player's limit), not with the longer boss gauge. Normal enemies must be hit within
            // 20 percent of it, special ones within 35 percent. With a base of 1.5, 0.25 seconds
            // gives 0.17 and passes for any enemy, while 0.4 gives 0.27 and passes only for
            // special ones. The Enemy cast relies on addCombo being reached only from
            // ac_enemy_init.
            float past = limitGauge.getPassTimeOnce();

            float limit = getLimit(this.stage) + player.getLimit();
            
            if (targetChara != null)
            {
                if (targetChara.boss || targetChara.lastboss || targetChara.eventEnemy || ((Enemy)targetChara).mimic || ((Enemy)targetChara).goldslime)
                {
                    if (past / limit <= 0.35F)
                    {
                        return true;
                    }
                }
            }

            if (past / limit <= 0.2F)
            {
                return true;
            }

            return false;
        }

        //コンボ終了
        private void endCombo()
        {
            // Resets the combo, its rate, its attack and any ultra combo, then refreshes the score
            // rate. combomax is kept for the result.
            combo = 0;
			comboBar.endCombo();
			combo_per = 0;
			if(comboultra > 0){
				endComboUltra();
			}
			comboBar.endPer();
			upScorePer ();
			combo_power = 0;
			comboBar.endPower();
			comboEf.stop ();
        }
        //ウルトラコンボ
        private void endComboUltra()
        {
            // Clears only the ultra part and shows the remaining normal combo rate.
            comboultra = 0;
			comboBar.endComboUltra();
			combo_ultra_per = 0;
			comboBar.setPer(combo_per + combo_ultra_per);
			upScorePer ();
			combo_ultra_power = 0;
			comboEf.ultraStop ();
            Jimen.comboEfOff();
        }

        //=========================
        // スコア関係
        //=========================
        private void upScorePer()
        {
            scoreBar.setPer(scorePer + combo_per + combo_ultra_per);
        }
        private void addScorePer(float x)
        {
            scorePer += x;
            upScorePer();
        }
        private void addScore(int x)
        {
            // The gain is x × (scorePer + combo_per + combo_ultra_per) × 2 in syura mode × the
            // score ability, truncated: 1000 at rates 1 and 0.146 in syura mode with an ability of
            // 1 gives 2292. Negative x is scaled the same way. The total is clamped to
            // 0..SCOREMAX, but the bar receives the unclamped gain.
            int syuraScore = 1;
            if (syuraMode)
            {
                syuraScore = 2;
            }
            int scoreAdd = (int)(x * (scorePer + combo_per + combo_ultra_per) * syuraScore * player.getAbilityScorePer());
			score += scoreAdd;
            if (score > SCOREMAX)
            {
                score = SCOREMAX;
            }
			if (score < 0) {
				score = 0;
			}
            scoreBar.addScore(scoreAdd);
        }


        //=========================
        // コンボ攻撃力
        //=========================
        private void upComboPower()
        {
			comboBar.setPower (combo_power + combo_ultra_power);
        }
        /// <summary>
        /// Both combo attack bonuses together; calcDamage adds this only to player hits.
        /// </summary>
        private int getComboPower()
        {
            return combo_power + combo_ultra_power;
        }


        //=========================
        // 毒
        //=========================
        //毒状態にする
        private void setPoison(CharacterCtr c , PoisonType poison)
        {
            // Updates the bar and the player's poison state for the given kind and attaches the
            // poison particles to c.
            if (poison == PoisonType.NORMAL)
            {
                paraBar.onPoison();
            }
            else
            {
                paraBar.onBigPoison();
            }
            player.setPoison(poison);

            //パーティクル
            setPoisonEf(c.gameObject.transform);

        }
        //パーティクル
        private void setPoisonEf(Transform t)
        {
            playEf("particle_poison", t);
        }
        //毒状態を解除
        private void recoverPoison()
        {
            player.recoverPoison();
            paraBar.offPoison();
        }

        private void poisonLoop()
        {
            // Runs only while waiting for a button. Auto-recovery is checked first. While
            // poisoned, each time the player's count reaches 1 it resets and 1 damage is dealt;
            // big poison instead deals a tenth of max HP, at least 1 (max 25 gives 2). A death
            // sends the scene to OVER.
            if (player.isPoison())
            {
                if (player.upAutoRecoverPoisonTime())
                {
                    recoverPoison();
                }
            }

            if (player.isPoison())
            {
                float poisonTimeAdd = player.upPoisonCount();
                if (poisonTimeAdd >= 1.0F)
                {
                    player.setPoisonCount(0);

                    int damage = 1;
                    playerDamage(damage);

                    if (player.isDead())
                    {
                        changeScene(Scene.OVER);
                    }
                }
            }
            if (player.isBigPoison())
            {
                float poisonTimeAdd = player.upPoisonCount();
                if (poisonTimeAdd >= 1.0F)
                {
                    player.setPoisonCount(0);

                    int damage = (int)(player.getHpMax() * 0.1F);
                    if (damage < 1)
                    {
                        damage = 1;
                    }
                    playerDamage(damage);

                    if (player.isDead())
                    {
                        changeScene(Scene.OVER);
                    }
                }
            }
        }

        //=========================
        // 回復
        //=========================
        public void recover(int recoverPer , CharacterCtr c)
        {
            // The sound is chosen before healing: index 12 ("heal2") when reviving a dead
            // character and 11 otherwise. The percentage is scaled by the player's heal ability,
            // and for the player the healed amount is passed to paraBar.ef_recover.
            if(c.isDead() == true)
            {
                so.se(12);
            }
            else
            {
                so.se(11);
            }
            int recoverResult = c.recoverPer((int)(recoverPer * player.getAbilityRecoverPer()));
            if(c is Player)
            {
                paraBar.ef_recover(recoverResult);
            }
            paraBar.setHp(c.getHp());
            playEf("particle_recover", c.transform);
        }

        //オニギリ
        private void addOnigiri(int x)
        {
            // Item counts are stored on the player, and every change is copied to the bar.
            player.addOnigiri(x);
            paraBar.setOnigiri(player.getOnigiri());
        }
        private void useOnigiri(int x)
        {
            player.addOnigiri(-x);
            paraBar.setOnigiri(player.getOnigiri());
        }
        private bool isHaveOnigiri()
        {
            if (player.getOnigiri() > 0)
            {
                return true;
            }
            return false;

        }
        //復活草
        private void addGrass(int x)
        {
            player.addGrass(x);
            paraBar.setHukkatu(player.getGrass());
        }
        private void useGrass(int x)
        {
            player.addGrass(-x);
            paraBar.setHukkatu(player.getGrass());
        }
        private bool isHaveGrass()
        {
            if (player.getGrass() > 0)
            {
                return true;
            }
            return false;
        }

        //商人の攻撃力と守備力
        private void addMerchantRandom()
        {
            //バグ防止でbreakを呼んでるだけ
            while (true)
            {
                // Picks one of the two offers by w.random. If the pick is cursed it switches to
                // the other slot, which is not checked again. The chosen offer is then credited
                // like a purchase: sword and shield add the button's maximum value, while rice
                // ball and grass add 1.
                int r = w.random(merchant_type_now.Length);
                int mid = actionButton.getValueID(r);
                if (lib_m.get(mid, MerchantDataLib.Para.CURSE) == 1)
                {
                    if (r == 0)
                    {
                        r = 1;
                    }
                    else
                    {
                        r = 0;
                    }
                }

                switch (merchant_type_now[r])
                {
                    case MerchantDataLib.Type.SWORD:
                        addMerchantPower(actionButton.getValueMax(r));
                    break;
                    case MerchantDataLib.Type.SHIELD:
                        addMerchantGuard(actionButton.getValueMax(r));
                        break;
                    case MerchantDataLib.Type.RECOVER:
                        addMerchantOnigiri(1);
                        break;
                    case MerchantDataLib.Type.RESURRECTION:
                        addMerchantGrass(1);
                        break;
                    default:
                    break;
                }
                break;
            }
        }
        private void addMerchantPower(int x)
        {
            merchant_power += x;
        }
        private void addMerchantGuard(int x)
        {
            merchant_guard += x;
        }
        private void addMerchantOnigiri(int x)
        {
            merchant_onigiri += x;
        }
        private void addMerchantGrass(int x)
        {
            merchant_grass += x;
        }
        private int getMerchantPower()
        {
            return merchant_power;
        }
        private int getMerchantGuard()
        {
            return merchant_guard;
        }
        private int getMerchantOnigiri()
        {
            return merchant_onigiri;
        }
        private int getMerchantGrass()
        {
            return merchant_grass;
        }

        //=========================
        // エフェクト
        //=========================
        private void playEf(string name, Transform t)
        {
            // Loads the particle prefab on every call and attaches the copy at the centre of t.
            GameObject ob = Instantiate((GameObject)w.loadR("Prefabs/main/Particles/" + name));
            ob.transform.SetParent(t);
            ob.transform.localPosition = Vector3.zero;
        }

        //＝＝＝＝＝＝＝＝＝＝＝＝＝
        // もろもろ メソッド
        //＝＝＝＝＝＝＝＝＝＝＝＝＝

        private int calcScore(CharacterCtr c)
        {
            // Ordinary enemies are scored by time used against 0.7 seconds: each 0.05 over takes
            // 0.2 off the factor and each 0.02 under adds 0.1, so 0.8 seconds gives 0.6 and 0.5
            // seconds gives 2.0. Special enemies use the share of gauge left: below 0.1 the factor
            // drops by 0.1 per 0.05 of share, and from 0.7 it rises by 0.1 per 0.02 above 0.7, so
            // 0.9 gives 2.0. Boxes keep a factor of 1.
            int result = getScore(c);

            float per = 1.0F;
            float passPer = 0;
            if (c is Enemy)
            {
                Enemy e = (Enemy)c;
                if (e.boss == false && e.lastboss == false && e.mimic == false && !e.goldslime && !e.eventEnemy)
                {
                    passPer = limitGauge.getPassTime() - 0.7F;
                    if (passPer > 0)
                    {
                        per -= 0.2F * (passPer / 0.05F);
                    }
                    else if (passPer < 0)
                    {
                        per += 0.1F * ((-passPer) / 0.02F);
                    }
                }
                else
                {

                    passPer = limitGauge.getRemainTime() / limitGauge.getMaxTime();
                    if (passPer < 0.1F)
                    {
                        per -= 0.1F * (passPer / 0.05F);
                    }
                    else if (passPer >= 0.7F)
                    {
                        per += 0.1F * ((passPer - 0.7F) / 0.02F);
                    }
                }

            }

            result = (int)(result * per);

            return result;
        }

        private int getScore(CharacterCtr c)
        {
            // Base value by kind, checked in this order. Boss: 1000 + 500 × (ordinal − 1) + 500 ×
            // (STRONG − 1), so DEVIL_EASY with STRONG 2 gives 3000. Last boss: its SCORE column.
            // Gold slime: 5000 + 1000 per stage after DEVIL_EASY. Mimic: 500 + 200 × (ordinal −
            // 1). Event enemy: 700 + 400 × (ordinal − 1) + 400 × (STRONG − 1). Other enemies: 10 +
            // 5 × (ordinal − 1). A normal box gives 1000 + 500 × (ordinal − 1), and anything else
            // gives 0.
            int result = 0;

            if (c is Enemy)
            {
                Enemy e = (Enemy)c;
                if (e.boss == true)
                {
                    result = 1000 + 500 * ((int)stage - 1) + (500 * (lib_e.get(c.getID(), EnemyDataLib.Para.STRONG) - 1));
                }
                else if (e.lastboss == true)
                {
                    result = lib_e.get(c.getID(), EnemyDataLib.Para.SCORE);
                }
                else if (e.goldslime == true)
                {
                    result = 5000 + ((int)stage - (int)StageType.DEVIL_EASY) * 1000;
                }
                else if (e.mimic == true)
                {
                    result = 500 + 200 * ((int)stage - 1);
                }
                else if (e.eventEnemy == true)
                {
                    result = 700 + 400 * ((int)stage - 1) + (400 * (lib_e.get(c.getID(), EnemyDataLib.Para.STRONG) - 1));
                }
                else
                {
                    result = 10 + 5 * ((int)stage - 1);
                }
            }
            else if (c is Box)
            {
                Box b = (Box)c;
                if (b.type == Box.Type.NORMAL)
                {
                    result = 1000 + 500 * ((int)stage - 1);
                }
            }
            return result;
        }
    }
}
