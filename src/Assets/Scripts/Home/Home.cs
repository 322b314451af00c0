/*
 * Runs the home screen as a state machine that advances once per frame. Update first runs the
 * current scene's loop, then applies any scene change requested with changeScene, then advances
 * one shared timer. On entry it steps through a fixed chain: ranking name entry (skipped when
 * offline), the idle meat reward, stage unlock, story unlock and password notices, and a
 * first-time help, ending in the idle WAIT scene. From WAIT, the button handlers open menu windows
 * and character taps open purchase or status dialogs, and each of these returns to WAIT when
 * closed. Static fields let other windows report back, such as the open menu, the chosen story and
 * a help request.
 */
using UnityEngine;
using UnityEngine.UI;

using Util;
using Game;

namespace Home{
	public class Home : MonoBehaviour {
		MyWork w;
		GameData gd;
		public Canvas canvas;
		public CharaStatusWindow cWindow;

		/// <summary>
		/// Story chosen in the story window through setStorySelect; -1 means none was chosen, and
		/// story_loop then returns to WAIT without granting anything.
		/// </summary>
		public static int story_select = -1;

		public Ground ground;

		public HelpCtr help;

		InfoWindow info;
		/// <summary>
		/// Window opened by a menu button. menuwaitLoop waits until this reads as null before it
		/// leaves MENUWAIT.
		/// </summary>
		public static GameObject menu;
		SimpleRanking ranking;

		Scene scene;
		Scene nextScene;

		/// <summary>
		/// A single countdown shared by every scene. Only menuwaitLoop arms and reads it in this
		/// class.
		/// </summary>
		float wait_time;
		float wait_c;
		bool wait_on;

		/// <summary>
		/// Sub-step of MENUWAIT: 0 waits for the menu to close, 1 waits for the short delay.
		/// </summary>
		int menuwait_s;

		int c_lock_wait_scene;

		/// <summary>
		/// Sub-step of story_loop, from 0 to 6, then 999 to leave.
		/// </summary>
		int story_s;

		public static GameObject story_ob;
		InfoWindow story_info;

		/// <summary>
		/// Set when story 11 is marked read during this visit, which forces the password reward in
		/// step 5.
		/// </summary>
		bool story_11read;

		/// <summary>
		/// Static so that a menu window can ask for help before closing; it is consumed in
		/// menuwaitLoop.
		/// </summary>
		static bool helpInvoke_on;

		/// <summary>
		/// Seconds left during which taps are ignored after a swipe, so releasing a drag does not
		/// count as a tap.
		/// </summary>
		float charatap_swipe_hose;
		/// <summary>
		/// Price fetched for the tapped character, kept so the payment dialog's loop can charge the
		/// same amount.
		/// </summary>
		int charatap_meat;
		CharacterHome charatap_c;

		enum Scene{
			NONE,
			NAME_ENTRY,
			SLEEPMEAT,
			STAGEUNLOCK,
			STORYUNLOCK,
			ANGOGET,
			WAIT,
			CWINWAIT,
			MENUWAIT,
			C_QUESTION_WAIT,
			C_LOCK_WAIT,
			STORY,
			HELP
		}
		// Use this for initialization
		void Start () {
			w = gameObject.AddComponent<MyWork>();
			gd = GameObject.Find("GameData").GetComponent<GameData>();
			changeScene(Scene.NAME_ENTRY);
		}
		/* シーン制 */
		void Update(){
			loopScene();
			initScene();
			waitLoop();
		}
		/// <summary>
		/// Only records the request. The new scene's init runs later in the same Update, after the
		/// current loop has finished. If it is called twice in one frame, the last call wins.
		/// </summary>
		void changeScene(Scene scene){
			nextScene = scene;
		}
		void initScene(){
			// Requesting the scene that is already active does not rerun its init. Scenes that
			// skip ahead from their init cost one frame each. For example, offline: frame 1 enters
			// NAME_ENTRY and requests SLEEPMEAT; frame 2 runs the NAME_ENTRY loop (ranking is
			// null) and then enters SLEEPMEAT.
			if(scene == nextScene){
				return;
			}
			scene = nextScene;
			switch(scene){
			case Scene.NAME_ENTRY:
				nameEntryInit();
				break;
			case Scene.SLEEPMEAT:
				sleepmeatInit();
				break;
			case Scene.STAGEUNLOCK:
				stageunlockInit();
				break;
			case Scene.STORYUNLOCK:
				storyunlockInit();
				break;
			case Scene.ANGOGET:
				angogetInit();
				break;
			case Scene.WAIT:
				tapwaitInit();
				break;
			case Scene.CWINWAIT:
				cwinwaitInit();
				break;
			case Scene.MENUWAIT:
				menuwaitInit();
				break;
			case Scene.C_QUESTION_WAIT:
				c_question_waitInit();
				break;
			case Scene.C_LOCK_WAIT:
				c_lock_waitInit();
				break;
			case Scene.STORY:
				story_init();
				break;
			case Scene.HELP:
				help_init();
				break;
			}
		}
		void loopScene(){
			switch(scene){
			case Scene.NAME_ENTRY:
				nameEntryLoop();
				break;
			case Scene.SLEEPMEAT:
				sleepmeatLoop();
				break;
			case Scene.STAGEUNLOCK:
				stageunlockLoop();
				break;
			case Scene.STORYUNLOCK:
				storyunlockLoop();
				break;
			case Scene.ANGOGET:
				angogetLoop();
				break;
			case Scene.WAIT:
				tapwaitLoop();
				break;
			case Scene.CWINWAIT:
				cwinwaitLoop();
				break;
			case Scene.MENUWAIT:
				menuwaitLoop();
				break;
			case Scene.C_QUESTION_WAIT:
				c_question_waitLoop();
				break;
			case Scene.C_LOCK_WAIT:
				c_lock_waitLoop();
				break;
			case Scene.STORY:
				story_loop();
				break;
			case Scene.HELP:
				help_loop();
				break;
			}
		}

		/// <summary>
		/// Restarts the countdown from zero. For example, setWait(0.2f) makes isWaitEnd true on the
		/// first frame where the summed deltaTime reaches 0.2 seconds.
		/// </summary>
		void setWait(float time){
			wait_time = time;
			wait_c = 0;
			wait_on = true;
		}
		bool isWaitEnd(){
			return !wait_on;
		}
		void waitLoop(){
			if(!wait_on){return;}
			wait_c += Time.deltaTime;
			if(wait_c >= wait_time){
				wait_on = false;
			}
		}

		/// <summary>
		/// When offline, ranking stays null, so nameEntryLoop does nothing until the scene changes.
		/// </summary>
		void nameEntryInit(){
			if(GameData.NETOFF){
				changeScene(Scene.SLEEPMEAT);
				return;
			}
			ranking = new SimpleRanking();
			ranking.init(gd,gd.sd.rankData,canvas);
			ranking.firstStart();
		}
		void nameEntryLoop(){
			if(ranking == null){return;}
			if(ranking.isFirstEnd()){
				changeScene(Scene.SLEEPMEAT);
				return;
			}
			ranking.firstLoop();
		}

		void sleepmeatInit(){
			CharacterBase c = gd.getCharacterUsing();
			// Turns the ground by 90 degrees per ID step so the selected character is in front. ID
			// 3 gives -180 degrees; ID 1 keeps the default.
			if(c.ID != 1){
				ground.setRotationY(-(c.ID-1)*90);
			}
			info = null;

			// A saved time in year 1900 is treated as no previous record: it stores the current
			// time and grants nothing.
			if(gd.sd.sleepMeatLastTime.Date.Year == 1900){
				gd.sd.sleepMeatLastTime = System.DateTime.Now;
				gd.save();
				changeScene(Scene.STAGEUNLOCK);
			}else{
				// Grants whole elapsed hours times sleepMeat_num, capped at sleepMeat_box.
				// Example: 2.5 hours with num 3 and box 5 gives hi=2, n=6, capped to 5, and
				// hif=30. Under one hour it skips ahead and leaves the saved time unchanged.
				if((System.DateTime.Now - gd.sd.sleepMeatLastTime).TotalHours >= 1){
					double h = (System.DateTime.Now - gd.sd.sleepMeatLastTime).TotalHours;
					int hi = (int)h;
					double hif = (h-hi)*60;
					int n = hi * gd.sd.sleepMeat_num;
					if(n > gd.sd.sleepMeat_box){
						n = gd.sd.sleepMeat_box;
					}
					gd.addMeat(n);
					gd.s.se("sound/se/game/heal2");
					if(!SaveData.english){
						info = makeInfo("放置で肉x"+n+"入手！("+hi+"時間経過)",canvas,gd);
					}else{
						info = makeInfo("Get "+n+" Meat by sleep time!(Elapsed "+hi+" hour)",canvas,gd);
					}

					gd.sd.sleepMeatLastTime = System.DateTime.Now;
					// Backdates the stored time by the leftover minutes, so the 30 minutes in the
					// example count toward the next reward.
					gd.sd.sleepMeatLastTime = gd.sd.sleepMeatLastTime.AddMinutes(-hif);
					gd.save();
				}else{
					changeScene(Scene.STAGEUNLOCK);
				}
			}
		}
		/// <summary>
		/// If init made no window, it has already requested the next scene, so this loop does
		/// nothing.
		/// </summary>
		void sleepmeatLoop(){
			if(info != null){
				if(info.isCancel()){
					info = null;
					changeScene(Scene.STAGEUNLOCK);
				}
			}
		}
		void stageunlockInit(){
			info = null;

			// The pending unlock is reset to NONE after it is shown, so each unlock is announced
			// only once.
			if(gd.unlockStage_now != Game.GameCtr.StageType.NONE){
				gd.s.se("sound/se/game/heal2");
				if(gd.unlockStage_now == Game.GameCtr.StageType.AORYU){
					if(!SaveData.english){
						info = makeInfo("隠しステージが解放されました！",canvas,gd);
					}else{
						info = makeInfo("Unlocked secret stage!",canvas,gd);
					}
				}else{
					if(!SaveData.english){
						info = makeInfo("新しいステージが解放されました！",canvas,gd);
					}else{
						info = makeInfo("Unlocked new stage!",canvas,gd);
					}
				}
				gd.unlockStage_now = Game.GameCtr.StageType.NONE;
			}else{
				changeScene(Scene.STORYUNLOCK);
			}
		}
		void stageunlockLoop(){
			if(info != null){
				if(info.isCancel()){
					info = null;
					changeScene(Scene.STORYUNLOCK);
				}
			}
		}
		void storyunlockInit(){
			info = null;

			if(gd.unlockStory_now > 0){
				gd.s.se("sound/se/game/heal2");
				if(!SaveData.english){
					info = makeInfo("新しいストーリーが追加されました！",canvas,gd);
				}else{
					info = makeInfo("Added new story!",canvas,gd);
				}
				gd.unlockStory_now = 0;
			}else{
				changeScene(Scene.ANGOGET);
			}
		}
		void storyunlockLoop(){
			if(info != null){
				if(info.isCancel()){
					info = null;
					changeScene(Scene.ANGOGET);
				}
			}
		}
		void angogetInit(){
			info = null;

			// -1 means no pending password; any other value indexes the angoJp and angoEn tables.
			if(gd.unlockAngo_now > -1){
				gd.s.se("sound/se/game/heal2");
				if(!SaveData.english){
					info = makeInfo("暗号「"+SaveData.angoJp[gd.unlockAngo_now]+"」入手！",canvas,gd);
				}else{
					info = makeInfo("Get Password [" + SaveData.angoEn[gd.unlockAngo_now] + "]",canvas,gd);
				}
				gd.unlockAngo_now = -1;
			}else{
				// firstHelp stays false until help_loop sees the help end once, so the help opens
				// on every visit until then.
				if(gd.sd.firstHelp){
					changeScene(Scene.WAIT);
				}else{
					changeScene(Scene.HELP);
				}
			}
		}
		void angogetLoop(){
			if(info != null){
				if(info.isCancel()){
					info = null;
					if(gd.sd.firstHelp){
						changeScene(Scene.WAIT);
					}else{
						changeScene(Scene.HELP);
					}
				}
			}
		}
		void tapwaitInit(){
		}
		/// <summary>
		/// Idle scene. Only in WAIT do the button handlers respond and character taps register.
		/// </summary>
		void tapwaitLoop(){
			loopCharaTap();
		}
		void cwinwaitInit(){}
		void cwinwaitLoop(){
			if(cWindow.isEnd()){
				changeScene(Scene.WAIT);
			}
		}

		void menuwaitInit(){
			menuwait_s = 0;
		}
		/// <summary>
		/// Once the menu reads as null, it waits another 0.2 seconds before going back. It then
		/// opens help if a menu requested it, otherwise it returns to WAIT.
		/// </summary>
		void menuwaitLoop(){
			if(menuwait_s == 0){
				if(menu == null){
					menuwait_s++;
					setWait(0.2f);
				}
			}else if(menuwait_s == 1){
				if(isWaitEnd()){
					if(isHelpInvoke()){
						helpInvokeReset();
						changeScene(Scene.HELP);
					}else{
						changeScene(Scene.WAIT);
					}
				}
			}
		}

		/* inputlag対策 */
		void c_question_waitInit(){
		}
		void c_question_waitLoop(){
			// getTapButton returns 1 for the meat button and 2 for the medal button; 0 means
			// nothing was tapped yet. If funds are short, a notice opens and the dialog still
			// closes without charging.
			if(info.getTapButton() > 0){
				int n = info.getTapButton();
				bool isTap = false;
				if(n == 1){
					if(gd.getMeatNum() < charatap_meat){
						makeInfoNoMeat(canvas,gd);
					}else{
						gd.useMeat(charatap_meat);
						isTap = true;
					}
				}else if(n == 2){
					if(gd.sd.medal < 1){
						makeInfoNoMedal(canvas,gd);
					}else{
						gd.useMedal(1);
						isTap = true;
					}
				}
				if(isTap){
					// Paying here moves the character from QUESTION to LOCK, so a later tap shows
					// its stats and the unlock offer.
					charatap_c.c.state = CharacterBase.State.LOCK;
					charatap_c.setShow(charatap_c.c.state);
					gd.save();
					gd.s.se("sound/se/game/heal2");
				}


				info.end();
				info = null;
				changeScene(Scene.WAIT);
			}else if(info.isCancel()){
				info.end();
				info = null;
				changeScene(Scene.WAIT);
			}
		}
		void c_lock_waitInit(){
			c_lock_wait_scene = 0;
		}
		void c_lock_waitLoop(){
			// Step 0 waits for the stats window from loopCharaTap to be dismissed, then offers the
			// unlock at the MEAT_BUY price. Step 1 charges in the same way as c_question_waitLoop
			// but sets NORMAL.
			if(c_lock_wait_scene == 0){
				if(info.isCancel()){
					charatap_meat = gd.lib_p.get(charatap_c.c.ID,PlayerCharacterDataLib.Para.MEAT_BUY);
					info = null;
					if(!SaveData.english){
						info = makeInfo("このキャラを肉かメダルで使用可能にすることができます。","肉x"+charatap_meat,"ﾒﾀﾞﾙ1枚",null,canvas,gd);
					}else{
						info = makeInfo("You can unlock this character by Meat or Medal",""+charatap_meat+" Meat","1 Medal",null,canvas,gd);
					}
					c_lock_wait_scene++;
				}
			}else if(c_lock_wait_scene == 1){
				if(info.getTapButton() > 0){
					int n = info.getTapButton();
					bool isTap = false;
					if(n == 1){
						if(gd.getMeatNum() < charatap_meat){
							makeInfoNoMeat(canvas,gd);
						}else{
							gd.useMeat(charatap_meat);
							isTap = true;
						}
					}else if(n == 2){
						if(gd.sd.medal < 1){
							makeInfoNoMedal(canvas,gd);
						}else{
							gd.useMedal(1);
							isTap = true;
						}
					}
					if(isTap){
						charatap_c.c.state = CharacterBase.State.NORMAL;
						charatap_c.setShow(charatap_c.c.state);
						gd.save();
						gd.s.se("sound/se/game/heal2");
					}


					info.end();
					info = null;
					changeScene(Scene.WAIT);
				}else if(info.isCancel()){
					info.end();
					info = null;
					changeScene(Scene.WAIT);
				}
			}
		}

		/// <summary>
		/// Called with the story window so story_loop can wait for it to read as null.
		/// </summary>
		public static void setStoryOb(GameObject ob){
			story_ob = ob;
		}
		public static void setStorySelect(int x){
			story_select = x;
		}
		void story_init(){
			story_s = 0;
			story_11read = false;
		}
		void story_loop(){
			// Step 0 waits for the story window to close. Steps 2, 4 and 6 each wait for the
			// notice from the step before to read as null.
			if(story_s == 0){
				if(story_ob == null){
					if(story_select == -1){
						changeScene(Scene.WAIT);
					}else{
						story_s = 1;
					}
				}
			}else if(story_s == 1){
				if(!gd.sd.storyRead[story_select]){
					gd.sd.storyRead[story_select] = true;
					if(story_select == 11){
						story_11read = true;
					}
					int[] storyMeat = new int[]{30,30,30,40,50,55,60,60,100,120,150};
					// The reward table is indexed from story 1. For example, story 1 gives 30 meat
					// and story 11 gives 150. It is granted only on the first read.
					int n = storyMeat[story_select-1];
					gd.addMeat(n);
					if(!SaveData.english){
						story_info = makeInfo("肉x"+n+"入手！",canvas,gd);
					}else{
						story_info = makeInfo("Get "+n+" Meat!",canvas,gd);
					}
					gd.save();
					gd.s.se("sound/se/game/heal2");
					story_s++;
				}else{
					story_s = 3;
				}
			}else if(story_s == 2){
				if(story_info == null){
					story_s = 3;
				}
			}else if(story_s == 3){//次ストーリー解放
				bool update = false;
				// Reading story 7 unlocks 8, and reading story 9 unlocks 10.
				if(story_select == 7){
					if(!gd.sd.storyUnlock[8]){
						update = true;
						gd.sd.storyUnlock[8] = true;
					}
				}else if(story_select == 9){
					if(!gd.sd.storyUnlock[10]){
						update = true;
						gd.sd.storyUnlock[10] = true;
					}
				}

				// Story 11 unlocks once stories 1 to 10 are all both unlocked and read. The check
				// is skipped in a pass that already unlocked 8 or 10.
				if(!gd.sd.storyUnlock[11] && !update){
					update = true;
					for(int i=1; i<=10; i++){
						if(!gd.sd.storyUnlock[i]){update = false;break;}
						if(!gd.sd.storyRead[i]){update = false;break;}
					}
					if(update){
						gd.sd.storyUnlock[11] = true;
					}
				}
				if(update){
					gd.s.se("sound/se/game/heal2");
					if(!SaveData.english){
						story_info = makeInfo("新しいストーリーが追加されました！",canvas,gd);
					}else{
						story_info = makeInfo("Added new story!",canvas,gd);
					}
					gd.save();
					story_s = 4;
				}else{
					story_s = 5;
				}
			}else if(story_s == 4){
				if(story_info == null){
					story_s = 5;
				}
			}else if(story_s == 5){//暗号を手に入れる（エンド前強制）
				// Also covers reopening story 11 after it was already read while password 4 is
				// still missing, so that reward cannot be lost.
				if(story_11read || ((story_select == 11) && gd.sd.storyRead[11] && !gd.sd.ango[4])){
					gd.s.se("sound/se/game/heal2");
					if(!SaveData.english){
						story_info = makeInfo("暗号「"+SaveData.angoJp[4]+"」入手！",canvas,gd);
					}else{
						story_info = makeInfo("Get Password [" + SaveData.angoEn[4] + "]",canvas,gd);
					}
					gd.sd.ango[4] = true;
					gd.save();
					story_s = 6;
				}else{
					story_s = 999;
				}
			}else if(story_s == 6){
				if(story_info == null){
					story_s = 999;
				}
			}else if(story_s == 999){
				changeScene(Scene.WAIT);
			}

		}

		void help_init(){
			help.gameObject.SetActive(true);
		}
		/// <summary>
		/// Records the first completed help so the entry chain skips HELP on later visits.
		/// </summary>
		void help_loop(){
			if(help.isEnd()){
				if(!gd.sd.firstHelp){
					gd.sd.firstHelp = true;
					gd.save();
				}
				changeScene(Scene.WAIT);
			}
		}

		/* ヘルプを見る */
		public static void helpInvoke(){
			// Set by other windows and consumed by menuwaitLoop after the menu closes.
			helpInvoke_on = true;
		}
		public static bool isHelpInvoke(){
			return helpInvoke_on;
		}
		public static void helpInvokeReset(){
			helpInvoke_on = false;
		}

		/// <summary>
		/// Same window with no buttons, used for plain notices that are closed with isCancel.
		/// </summary>
		public static InfoWindow makeInfo(string text,Canvas canvas,GameData gd){

			return makeInfo(text,null,null,null,canvas,gd);
		}

		/// <summary>
		/// Instantiates the info window prefab under the canvas at unit scale, 40 units above
		/// centre, and initialises it before activating it. Callers keep the returned component to
		/// poll it for taps or cancel.
		/// </summary>
		public static InfoWindow makeInfo(string text,string button1,string button2,string button3,Canvas canvas,GameData gd){
			MyWork w = new MyWork();

			GameObject g = (GameObject)Instantiate(w.loadR("Prefabs/Home/infoWindow"));
			g.transform.SetParent(canvas.transform);
			g.transform.localScale = Vector3.one;
			g.GetComponent<RectTransform>().anchoredPosition = new Vector3(0,40,0);

			InfoWindow info = g.GetComponent<InfoWindow>();
			info.init(text,button1,button2,button3,gd);

			g.SetActive(true);

			return info;
		}
		/// <summary>
		/// In this file the returned window is not kept; the notice stays open on its own.
		/// </summary>
		public static InfoWindow makeInfoNoMeat(Canvas canvas,GameData gd)
		{
			InfoWindow info = null;
			if(!SaveData.english){
				info = Home.makeInfo("肉が足りません",canvas,gd);
			}else{
				info = Home.makeInfo("You don't have Meat.",canvas,gd);
			}

			return info;
		}
		public static InfoWindow makeInfoNoMedal(Canvas canvas,GameData gd)
		{
			InfoWindow info = null;
			if(!SaveData.english){
				info = Home.makeInfo("メダルが足りません",canvas,gd);
			}else{
				info = Home.makeInfo("You don't have Medal.",canvas,gd);
			}

			return info;
		}

		public void button_stage(){
			// Outside WAIT the tap is ignored, so only one menu or dialog is open at a time.
			if(scene != Scene.WAIT){return;}
			gd.seOK();
			GameObject g = (GameObject)Instantiate(w.loadR("Prefabs/Home/StageWindow"));
			g.transform.SetParent(canvas.transform);
			g.transform.localScale = Vector3.one;
			g.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
			g.SetActive(true);
			menu = g;

			changeScene(Scene.MENUWAIT);
		}

		public void button_story(){
			if(scene != Scene.WAIT){return;}
			gd.seOK();
			GameObject g = (GameObject)Instantiate(w.loadR("Prefabs/Home/StoryWindow"));
			g.transform.SetParent(canvas.transform);
			g.transform.localScale = Vector3.one;
			g.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
			g.SetActive(true);
			// The story window is tracked through story_ob, not menu, so STORY handles its close
			// and rewards.
			setStoryOb(g);
			changeScene(Scene.STORY);
		}

		public void button_ranking(){
			if(scene != Scene.WAIT){return;}
			gd.seOK();
			bool netOk = true;
			if(GameData.NETOFF){netOk = false;}
			// Mobile players use isNet and every other platform uses isNetPC. Without a connection
			// a notice opens and the scene stays WAIT.
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
				if(!w.isNet()){netOk = false;}
			}else{
				if(!w.isNetPC()){netOk = false;}
			}
			if(!netOk){

				if(!SaveData.english){
					makeInfo("ネット接続がないので利用できません！",canvas,gd);
				}else{
					makeInfo("You can not use this because no internet!",canvas,gd);
				}
				return;
			}
			GameObject g = (GameObject)Instantiate(w.loadR("Prefabs/Home/RankingSelectWindow"));
			g.transform.SetParent(canvas.transform);
			g.transform.localScale = Vector3.one;
			g.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
			g.SetActive(true);
			menu = g;
			changeScene(Scene.MENUWAIT);
		}
		//Shop
		public void button_shop(){
			if(scene != Scene.WAIT){return;}
			gd.seOK();
			GameObject g = (GameObject)Instantiate(w.loadR("Prefabs/Home/Shop"));
			g.transform.SetParent(canvas.transform);
			g.transform.localScale = Vector3.one;
			g.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
			g.SetActive(true);
			menu = g;
			changeScene(Scene.MENUWAIT);
		}
		public void button_config(){
			if(scene != Scene.WAIT){return;}
			gd.seOK();
			GameObject g = (GameObject)Instantiate(w.loadR("Prefabs/Home/Config"));
			// Unlike the other windows, this one is parented to this object and placed with
			// localPosition.
			g.transform.SetParent(gameObject.transform);
			g.transform.localScale = Vector3.one;
			g.transform.localPosition = Vector3.zero;
			g.SetActive(true);
			menu = g;
			changeScene(Scene.MENUWAIT);
		}

		private void loopCharaTap(){
			// Any swipe frame resets the 0.2-second cooldown, so a tap only counts once the
			// cooldown has run out and the mouse is released without swiping.
			if(ground.isSwipe()){
				charatap_swipe_hose = 0.2f;
			}
			if(charatap_swipe_hose > 0){
				charatap_swipe_hose -= Time.deltaTime;
			}
			if(!ground.isSwipe() && charatap_swipe_hose <= 0 && Input.GetMouseButtonUp(0)){
				if(!MedalIcon.isWait()){return;}

				if(InfoWindow.isOpen()){return;}

				// Releases inside this rectangle, in MyCamera.getMousePos coordinates, are
				// ignored.
				Rect r = new Rect(0,100,300,160);
				if(w.hitPointRect(MyCamera.getMousePos(),r)){return;}

				RaycastHit hit = w.hitRay(Input.mousePosition,"HomeChara");
				if(hit.transform != null){
					// Only characters hit at a z greater than 1 respond.
					if(hit.transform.position.z > 1){
						gd.seSelect();
						CharacterHome c = hit.transform.gameObject.GetComponent<CharacterHome>();

						charatap_c = c;

						// Chooses the dialog by state: QUESTION offers an info unlock at MEAT_Q,
						// LOCK shows stats and then the buy offer, NORMAL opens the status window.
						if(c.c.state == CharacterBase.State.QUESTION){
							charatap_meat = gd.lib_p.get(c.c.ID,PlayerCharacterDataLib.Para.MEAT_Q);
							info = null;
							if(!SaveData.english){
								info = makeInfo("このキャラを肉かメダルで情報解禁することができます。","肉x"+charatap_meat,"ﾒﾀﾞﾙ1枚",null,canvas,gd);
							}else{
								info = makeInfo("You can unlock info of this character by Meat or Medal",""+charatap_meat+" Meat","1 Medal",null,canvas,gd);
							}
							changeScene(Scene.C_QUESTION_WAIT);

						}else if(c.c.state == CharacterBase.State.LOCK){
							charatap_meat = gd.lib_p.get(c.c.ID,PlayerCharacterDataLib.Para.MEAT_BUY);
							string ss = string.Empty;
							if(!SaveData.english){
								ss += gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.NAME);
								ss += " Hp" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.HP);
								ss += " 速度時間" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.LIMIT);
								ss += " 力" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.POWER);
								ss += " 守" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.GUARD);
								for(int i=0; i<3; i++){
									// Reads columns 12 to 14 through the MyDataLib cast. Each
									// nonzero value is looked up as an ability ID in lib_a, and
									// zero is skipped.
									int n = ((MyDataLib)gd.lib_p).get(c.c.ID,12+i);
									if(n > 0){
										ss += " " + gd.lib_a.getS(n,AbilityDataLib.Para.NAME);
									}
								}

								ss += " [" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.DESCRIPTION) + "]";
							}else{
								ss += gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.NAME_EN);
								ss += " Hp" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.HP);
								ss += " SpeedGauge" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.LIMIT);
								ss += " Power" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.POWER);
								ss += " Guard" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.GUARD);
								for(int i=0; i<3; i++){
									int n = ((MyDataLib)gd.lib_p).get(c.c.ID,12+i);
									if(n > 0){
										ss += " " + gd.lib_a.getS(n,AbilityDataLib.Para.NAME_EN);
									}
								}

								ss += " [" + gd.lib_p.getS(c.c.ID,PlayerCharacterDataLib.Para.DESCRIPTION_EN) + "]";
							}
							info = null;
							info = makeInfo(ss,null,null,null,canvas,gd);
							changeScene(Scene.C_LOCK_WAIT);
						}else if(c.c.state == CharacterBase.State.NORMAL){

							cWindow.init(gd,w,gd.lib_a,gd.lib_p,gd.getCharacter(c.ID),c);
							cWindow.open();
							changeScene(Scene.CWINWAIT);
						}
					}
				}
			}
		}
	}
}
