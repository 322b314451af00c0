/*
 * Runs the stage-select panel of the home screen as a small state machine. IN shows the backdrop
 * and, after a 0.2 s wait, the stage icons. TAPWAIT takes taps. OUT fades the backdrop, and after
 * another 0.2 s END destroys the panel. Tapping an unlocked icon loads the game scene with that
 * stage chosen. A locked icon opens an info window whose answer tapwaitLoop handles, spending one
 * medal to unlock the stage. The panel also toggles the syura and auto-run flags held in GameData
 * and relabels their buttons.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Home{
	public class StageCtr : MonoBehaviour {

		GameData gd ;
		Canvas canvas;

		public GameObject ob_back;
		public GameObject ob_icons;

		public GameObject ob_loading;

		public StageIcon[] icons;

		public GameObject ob_syura;
		public Text text_syura;
		public GOEffectBigSmall ef_syura;

		public Text text_auto;

		/// <summary>
		/// info holds the unlock offer opened by button_icon and stays non-null until tapwaitLoop
		/// sees a tap or a cancel; unlockstageID remembers which stage that offer is for.
		/// </summary>
		InfoWindow info;
		int unlockstageID;

		
		void Start () {
			gd = GameObject.Find ("GameData").GetComponent <GameData >();
			canvas = GameObject.Find ("CanvasHome").GetComponent <Canvas >();

			ob_back.SetActive (false);
			ob_icons.SetActive (false);


			setAuto ();

			setSyura ();

			changeScene (Scene.IN);
		}
		
		/// <summary>
		/// The loop runs before the init, so a scene change asked for inside a loop has its init
		/// run at the end of the same frame and its loop from the next frame. waitLoop then
		/// advances any wait set by that init.
		/// </summary>
		void Update () {
			loopScene ();
			initScene ();

			waitLoop ();
		}


		/// <summary>
		/// stageID indexes gd.sd.stageUnlock directly and is cast to the stage type. A locked stage
		/// can be bought only when the stage before it (stageID - 1) is unlocked; otherwise a plain
		/// message explains that rule.
		/// </summary>
		public void button_icon(int stageID){
			if (gd.sd.stageUnlock [stageID]) {
				gd.seOK ();
				ob_loading.SetActive (true);
				gd.selectStage = (Game.GameCtr.StageType)stageID;
				Application.LoadLevel ("game");
			} else {
                gd.seSelect();
                if (gd.sd.stageUnlock[stageID - 1]) {
                    if (!SaveData.english)
                    {
                        info = Home.makeInfo("メダル1枚でこのステージをアンロックすることができます。", "メダルで解放する", null, null, canvas, gd);
                    } else {//英語
                        info = Home.makeInfo("You can Unlock this stage by a Medal.", "Use a Medal", null, null, canvas, gd);
                    }
					unlockstageID=stageID;
				} else {
                    if (!SaveData.english)
                    {
                        Home.makeInfo("一つ前のステージが解放されていると、メダル1枚でこのステージも解放できるようになります。", null, null, null, canvas, gd);
                    } else {
                        Home.makeInfo("You can Unlock this stage, If you unlock left stage.", null, null, null, canvas, gd);
                    }
                }
            }
		}


		#region シーン 共通
		enum Scene{
			NONE,
			IN,
			TAPWAIT,
			OUT,
			END
		}
		Scene scene,nextScene;
		/// <summary>
		/// Only records the request; initScene applies it on the next Update, so several calls in
		/// one frame leave just the last one.
		/// </summary>
		void changeScene(Scene scene){
			nextScene = scene;
		}
		/// <summary>
		/// Runs a scene's init once, on the first Update after nextScene differs from the current
		/// scene.
		/// </summary>
		void initScene(){
			if (scene == nextScene) {
				return;
			}
			scene = nextScene;

			switch(scene){
			case Scene.IN:					inInit();					break;
			case Scene.TAPWAIT:				tapwaitInit();				break;
			case Scene.OUT:					outInit();					break;
			case Scene.END:					endInit();					break;
			default:						break;
			}
		}

		void loopScene(){
			switch(scene){
			case Scene.IN:					inLoop();					break;
			case Scene.TAPWAIT:				tapwaitLoop();				break;
			case Scene.OUT:					outLoop();					break;
			case Scene.END:					endLoop();					break;
			default:						break;
			}
		}
		#endregion
		#region wait系
		/// <summary>
		/// Countdown shared by IN and OUT: setWait arms it, waitLoop adds each frame's delta time,
		/// and isWaitEnd turns true once wait_c reaches wait_time. When no wait has been set,
		/// isWaitEnd is already true.
		/// </summary>
		float wait_time,wait_c;
		bool wait_on;

		void setWait(float time){
			wait_time = time;
			wait_c = 0;
			wait_on = true;
		}
		bool isWaitEnd(){
			return !wait_on;
		}
		void waitLoop(){ 
			if (!wait_on) {
				return;
			}
			wait_c += Time.deltaTime;
			if (wait_c >= wait_time) {
				wait_on = false;
			}
		}
		#endregion
		#region シーン内容

		void inInit(){
			setWait (0.2f );
			ob_back.SetActive (true);
		}
		void inLoop(){
			if (isWaitEnd ()) {
				ob_icons.SetActive (true );
				changeScene (Scene.TAPWAIT );
			}
		}
		void tapwaitInit(){
		}
		/// <summary>
		/// Reacts only while an unlock offer is open, and any button number above 0 accepts it.
		/// With fewer than one medal a message is shown and nothing changes. Otherwise one medal is
		/// spent, the stage is marked unlocked, its icon is refreshed and the save is written.
		/// </summary>
		void tapwaitLoop(){
			if (info != null) {
				if (info.getTapButton () > 0) {
					info.end ();
					info = null;

					if (gd.sd.medal < 1) {
                        if (!SaveData.english)
                        {
                            Home.makeInfo("メダルがありません！", null, null, null, canvas, gd);
                        }
                        else
                        {
                            Home.makeInfo("You don't have Medal!", null, null, null, canvas, gd);
                        }
                    } else {
                        if (!SaveData.english)
                        {
                            Home.makeInfo("ステージを解放しました！", null, null, null, canvas, gd);
                        }
                        else
                        {
                            Home.makeInfo("Unlocked this stage! ", null, null, null, canvas, gd);
                        }

                        gd.useMedal(1);
						gd.sd.stageUnlock[unlockstageID]=true ;
						// Icons are offset by one from stage IDs, so icons[0] shows stage 1; for
						// example, unlocking stage 3 refreshes icons[2].
						icons[unlockstageID-1].init();
						gd.save();

						gd.s.se("sound/se/game/heal2");
					}

				} else if (info.isCancel ()) {
					gd.seCancel ();
					info.end ();
					info = null;
				}
			}
		}
		/// <summary>
		/// The backdrop fade and the hiding of the icons start together, and the 0.2 s wait lets
		/// the fade play before END destroys this object.
		/// </summary>
		void outInit(){
			ob_back.GetComponent<GOEffectFadeOutNormalToThin>().enabled = true ;
			ob_icons.SetActive (false);

			setWait (0.2f );
		}
		void outLoop(){
			if (isWaitEnd ()) {
				changeScene (Scene.END );
			}
		}
		void endInit(){
			Destroy (this.gameObject );
		}
		void endLoop(){
		}

		#endregion


		/// <summary>
		/// Ignored outside TAPWAIT, so the panel cannot start closing while it is still opening or
		/// already closing.
		/// </summary>
		public void button_back(){
			if (scene == Scene.TAPWAIT) {
				gd.seCancel ();
				changeScene (Scene.OUT );
			}
		}

		public void button_syura(){
			gd.seOK ();
			gd.sd.syuraOn = !gd.sd.syuraOn ;
			setSyura ();
		}
		/// <summary>
		/// The syura button is shown only when gd.sd.syura is set; its label and ef_syura follow
		/// gd.sd.syuraOn.
		/// </summary>
		void setSyura(){
			if (gd.sd.syura) {
				ob_syura.SetActive (true);
				if (gd.sd.syuraOn) {
                    if (!SaveData.english)
                    {
                        text_syura.text = "修羅ﾓｰﾄﾞON";
                    }
                    else
                    {
                        text_syura.text = "Syura mode ON";
                    }
                    ef_syura.enabled = true;
				} else {
                    if (!SaveData.english)
                    {
                        text_syura.text = "修羅ﾓｰﾄﾞOFF";
                    } else {
                        text_syura.text = "Syura mode OFF";
                    }
                    ef_syura.enabled = false;
				}
			} else {
				ob_syura.SetActive (false);
			}
		}

		public void button_auto(){
			gd.autoRun = !gd.autoRun;
			setAuto ();
		}
		/// <summary>
		/// The label reflects gd.autoRun; unlike the other labels here, it has no English text.
		/// </summary>
		void setAuto(){
			if (gd.autoRun) {
				text_auto.text = "オート走行オン";
			} else {
				text_auto.text = "オート走行オフ";
			}

		}
			

	}
}
