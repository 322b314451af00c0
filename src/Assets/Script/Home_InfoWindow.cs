/*
 * Shows a message window with up to three buttons, run as a small scene machine driven from
 * Update. Start hides the panels and asks for IN. Each frame runs the current scene's loop, then
 * applies any pending scene change and its init, then advances the timer. IN reveals the text and
 * buttons after 0.2 s and moves to TAPWAIT. A tap or back press moves to OUT. Callers poll
 * getTapButton or isCancel and call end, which destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Home
{
	public class InfoWindow : MonoBehaviour
	{

		GameData gd;

		//表示オブジェクト
		public GameObject ob_text,ob_buttonset;
		public Text text_text;
		public Text[] text_button;
		public GameObject[] ob_button;

		int tapButton;

		bool cancel;
	
		/// <summary>
		/// Static, so every window shares it: inInit sets it, and outLoop and endInit clear it.
		/// </summary>
		public static bool active = false;

		public static bool isOpen(){

			return active;

		}

		//状態
		enum Scene
		{
			NONE = 0,
			IN,
			TAPWAIT,
			OUT,
			END,
			ENDWAIT
		}
		Scene scene, nextScene;

		// Use this for initialization
		void Start ()
		{


			ob_text.SetActive (false);
			ob_buttonset.SetActive (false);

			//開始
			changeScene (Scene.IN);

		}
	
		// Update is called once per frame
		void Update ()
		{

			loopScene ();
			initScene();
			waitLoop ();
	
		}


		public void init(string text,GameData gd){

			init (text,null,null,null,gd);

		}

		public void init(string text,string button1,GameData gd){

			init (text,button1,null,null,gd);

		}

		public void init(string text,string button1,string button2,GameData gd){

			init (text,button1,button2,null,gd);

		}

		/// <summary>
		/// The shorter overloads forward here with null for each missing label.
		/// </summary>
		public void init(string text,string button1,string button2,string button3,GameData gd){

			this.gd = gd;

			text_text.text = text;

			text_button [0].text = button1;
			text_button [1].text = button2;
			text_button [2].text = button3;

			//表示
			if (button1 == null || button1.Length == 0)ob_button [0].SetActive (false);
			if (button2 == null || button2.Length == 0)ob_button [1].SetActive (false);
			if (button3 == null || button3.Length == 0)ob_button [2].SetActive (false);

		}

		public int getTapButton(){

			return tapButton;

		}

		public void end(){

			changeScene (Scene.END);

		}

		public void button(int x){

			if (scene != Scene.TAPWAIT)return;//タップ待ち以外のときは無視

			gd.seOK ();

			// Stays 0 until a tap records x, so callers poll getTapButton and act once it matches
			// their button.
			tapButton = x;

			changeScene (Scene.OUT);

		}

		public void button_back(){

			gd.seSelect ();

			// Accepted in any scene. cancel makes outLoop go on to END once the OUT wait ends.
			changeScene (Scene.OUT);

			cancel = true;

		}

		public bool isCancel(){

			return cancel;

		}

		//シーン切り替え用
		void changeScene(Scene scene){

			// Only records the request. initScene applies it later in the same Update, after
			// loopScene, so the new scene's init runs before its first loop.
			nextScene = scene;

		}

		//シーン開始時の処理
		void initScene(){

			//同じなら何もしない
			if (scene == nextScene)return;

			//シーン切り替え
			scene = nextScene;

			//シーン開始時の初期化処理
			switch (scene) {
			case Scene.IN:
				inInit ();
				break;
			case Scene.TAPWAIT:
				tapwaitInit ();
				break;
			case Scene.OUT:
				outInit ();
				break;
			case Scene.END:
				endInit ();
				break;
			case Scene.ENDWAIT:
				endwaitInit ();
				break;
			default:
				break;
			}

		}

		//各シーンの処理
		void loopScene(){

			switch (scene) {
			case Scene.IN:
				inLoop ();
				break;
			case Scene.TAPWAIT:
				waitLoop ();
				break;
			case Scene.OUT:
				outLoop ();
				break;
			case Scene.END:
				endLoop ();
				break;
			case Scene.ENDWAIT:
				endwaitLoop ();
				break;
			default:
				break;
			}

		}


		float wait_time, wait_c;
		bool wait_on;
		/// <summary>
		/// One-shot timer. waitLoop adds Time.deltaTime each frame, so at 60 fps a 0.2 s wait ends
		/// after about 12 frames. isWaitEnd is also true before any wait is started.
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

			if (wait_on == false)return;
			wait_c += Time.deltaTime;
			if (wait_c >= wait_time) {
				wait_on = false;
			}
		}

		/* INシーン */
		//初期化
		void inInit(){

			active = true;

			text_text.gameObject.SetActive (false);

			ob_text.SetActive (true);

			setWait (0.2f);

		}
		//処理
		void inLoop(){

			if (isWaitEnd ()) {

			text_text.gameObject .SetActive (true);

			ob_buttonset.SetActive (true);

			changeScene (Scene.TAPWAIT);
			}

		}

		/* TAPWAITシーン */
		//初期化
		void tapwaitInit(){

		}
		//処理
		void tapwaitLoop(){

			active = true;

		}

		/* OUTシーン */
		//初期化
		void outInit(){

			ob_text.GetComponent<GOEffectSmallLost> ().enabled = true;

			text_text.gameObject.SetActive (true);

			setWait (0.2f);

		}
		//処理
		void outLoop(){


			if (isWaitEnd ()) {

				ob_buttonset.SetActive (false);

				// Without a cancel the window stays in OUT until the caller calls end.
				active = false;

				//キャンセルならendへ
				if(cancel)this.end ();

			}


		}

		/* ENDシーン */
		//初期化
		void endInit(){

			active = false;

			// active is cleared before Destroy so isOpen turns false at once.
			Destroy (this.gameObject);

		}
		//処理
		void endLoop(){



		}

		/* ENDWAITシーン */
		//初期化
		void endwaitInit(){

		}
		//処理
		void endwaitLoop(){

		}

	}
}
