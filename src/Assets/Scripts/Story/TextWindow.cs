/*
 * Shows queued story text on three lines, one line per add, with an optional slide-up and a wait
 * for a click. Its own state machine idles in CHECK. ADD writes the oldest queued string into line
 * addPos, SCROLL slides it in, KEYWAIT waits for a click, and END returns to CHECK. When all three
 * lines are full, ALLSCROLL first shifts them up one line. Story reads isEnd, which is true only
 * in CHECK, and drives the choice buttons through onSelects, getSelect and offSelects.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Story{
	public class TextWindow : MonoBehaviour {

		#region 変数

		GameData gd;

		enum Scene{
			NONE,
			CHECK,
			ALLSCROLL,
			ADD,
			SCROLL,
			KEYWAIT,
			END
		}
		Scene scene,nextScene;


		public Text[] text;
		RectTransform[] tra_text;
		/// <summary>
		/// Anchored positions recorded in Start; setPosDefault puts a line back there after it has
		/// been moved.
		/// </summary>
		Vector3[] text_basePos;
		
		public GameObject ob_okuri;

		public GameObject ob_buttonSet;
		public GameObject[] ob_button_select;
		public Text[] text_select;

		float time_c ;

		public float speed=70;
		public float time=0.15f;

		List<string> list_text=new List<string>();

		/// <summary>
		/// Index of the next empty line, from 0 to 3; 3 means all lines are full and sends CHECK to
		/// ALLSCROLL.
		/// </summary>
		int addPos ;

		#endregion

		void Start () {
			tra_text = new RectTransform[text.Length];
			text_basePos = new Vector3[text.Length];
			for (int i=0; i<text.Length; i++) {
				tra_text[i]=text[i].rectTransform ;
				text_basePos[i]=tra_text[i].anchoredPosition ;
			}

			gd = GameObject.Find ("GameData").GetComponent <GameData >();

			ob_okuri.SetActive (false);

			changeScene (Scene.CHECK);
		}
		
		void Update () {
			textLoop ();
			textInit ();
		}
		#region メソッド
		public void add(string str){
			list_text.Add (str);
		}
		/// <summary>
		/// Empties the queue and all three lines, and resets their positions.
		/// </summary>
		public void clear(){
			list_text.Clear();

			text[0].text = string.Empty;
			setPosDefault(0);
			text[1].text = string.Empty;
			setPosDefault(1);
			text[2].text = string.Empty;
			setPosDefault(2);

			addPos = 0;

			ob_okuri.SetActive (false);
		}

		bool keyWaitOff;
		public void keywaitOff(){
			keyWaitOff = true;
		}
		public void keywaitOn(){
			keyWaitOff = false;
		}

		bool scrollOff;
		public void offScroll(){
			scrollOff = true;
		}
		public void onScroll(){
			scrollOff = false;
		}
		public bool isEnd(){
			if (scene == Scene.CHECK) {
				return true;
			}
			return false;
		}

		public void onSelects(string[] title){
			for(int i=0;i<ob_button_select.Length;i++){
				if(i<title.Length){
					text_select[i].text=title[i];
					ob_button_select[i].SetActive (true);
				}else{
					ob_button_select[i].SetActive (false);
				}
			}
			select_select = -1;
			ob_buttonSet.SetActive (true);
		}
		public void offSelects(){
			ob_buttonSet.SetActive (false);
		}

		/// <summary>
		/// -1 until a choice button is pressed; onSelects resets it to -1.
		/// </summary>
		int select_select=-1;
		public int getSelect(){
			return select_select;
		}




		#endregion
		#region 制御系

		void changeScene(Scene s){
			nextScene = s;
		}
		void textInit(){
			if (scene == nextScene) {
				return;
			}
			scene = nextScene;
			
			switch(scene){
			case Scene.CHECK:					checkInit();				break;
			case Scene.ALLSCROLL:				allscrollInit();			break;
			case Scene.ADD:						addInit();					break;
			case Scene.SCROLL:					scrollInit();				break;
			case Scene.KEYWAIT:					keywaitInit();				break;
			case Scene.END:						endInit();					break;
			default:							break;
			}
		}
		void textLoop(){
			switch(scene){
			case Scene.CHECK:					checkLoop();				break;
			case Scene.ALLSCROLL:				allscrollLoop();			break;
			case Scene.ADD:						addLoop();					break;
			case Scene.SCROLL:					scrollLoop();				break;
			case Scene.KEYWAIT:					keywaitLoop();				break;
			case Scene.END:						endLoop();					break;
			default:							break;
			}
		}
		#region シーン
		void checkInit(){
		}
		void checkLoop(){
			if (list_text.Count > 0) {
				if (addPos >= 3) {
					changeScene (Scene.ALLSCROLL);
				} else {
					changeScene (Scene.ADD);
				}
			}
		}
		void allscrollInit(){
			text[0].text = string.Empty;
			time_c = 0;

			if (scrollOff) {
				setPosDefault(0);
				setPosDefault(1);
				setPosDefault(2);
				
				text[0].text = text[1].text;
				text[1].text = text[2].text;
				text[2].text = string.Empty;
				
				addPos--;
				
				changeScene(Scene.ADD );
			}

		}
		void allscrollLoop(){
			if (scene != Scene.ALLSCROLL) {
				return;
			}
			Vector3 v=tra_text[1].anchoredPosition ;
			v.y+=speed*Time.deltaTime;
			tra_text[1].anchoredPosition =v;
			Vector3 v2=tra_text[2].anchoredPosition ;
			v2.y+=speed*Time.deltaTime;
			tra_text[2].anchoredPosition =v2;
			
			time_c+=Time.deltaTime;
			if(time_c>=time){
				time_c=0;
				
				setPosDefault(0);
				setPosDefault(1);
				setPosDefault(2);
				
				text[0].text = text[1].text;
				text[1].text = text[2].text;
				text[2].text = string.Empty;
				
				addPos--;
				
				changeScene(Scene.ADD );
			}
		}
		/// <summary>
		/// Takes the oldest queued string. With scrolling on, the line stays hidden until
		/// scrollInit has lowered it, so it never shows first at its final spot. With scrolling
		/// off, it shows at once and goes to KEYWAIT.
		/// </summary>
		void addInit(){
			text[addPos].text = list_text [0];
			text [addPos].gameObject.SetActive (false);
			list_text.RemoveAt (0);

			time_c = 0;

			if (!scrollOff) {
				changeScene (Scene.SCROLL);
			} else {
				text[addPos].gameObject.SetActive (true);
				addPos++;
				changeScene(Scene.KEYWAIT );
			}
		}
		void addLoop(){
		}
		void scrollInit(){
			Vector3 v = tra_text [addPos].anchoredPosition;
			v.y -= 10f;
			tra_text [addPos].anchoredPosition = v;
			time_c = 0;

			text[addPos].gameObject.SetActive (true);
		}
		void scrollLoop(){
			Vector3 v=tra_text[addPos].anchoredPosition ;
			v.y+=speed*Time.deltaTime;
			tra_text[addPos].anchoredPosition =v;
			
			time_c+=Time.deltaTime;
			if(time_c>=time){
				time_c=0;
				setPosDefault(addPos);
				addPos++;
				changeScene(Scene.KEYWAIT );
			}
		}
		/// <summary>
		/// With key wait off, the window finishes without showing ob_okuri.
		/// </summary>
		void keywaitInit(){
			if (keyWaitOff) {
				changeScene(Scene.END );
				return ;
			}

			ob_okuri.SetActive (true);

		}
		void keywaitLoop(){
			// A press of mouse button 0 anywhere on screen advances the text.
			if (Input.GetMouseButtonDown (0)) {
				ob_okuri.SetActive (false);
				gd.seSelect ();
				changeScene(Scene.END);
			}
		}
		void endInit(){
			changeScene (Scene.CHECK);
		}
		void endLoop(){
		}

		#endregion


		void setPosDefault(int index){
			tra_text[index].anchoredPosition=text_basePos[index];
		}
		#endregion

		/// <summary>
		/// x is the button index, in the same order the titles were given to onSelects.
		/// </summary>
		public void button_select(int x){
			gd.seOK();
			select_select=x;
		}
	}
}
