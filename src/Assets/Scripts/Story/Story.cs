/*
 * Plays one story script frame by frame. In SCRIPT it reads one command per Update and acts on it.
 * Commands that take time switch to WAIT until the text window, a face move, a balloon or a choice
 * is done. Faces are cloned from face_base and looked up by control name. When the commands run
 * out or "end" is read, the object passes to OUT and then END, which destroys it. init must be
 * called before the first Update so that script exists.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Story{
	public class Story : MonoBehaviour {

		GameData gd;

		#region 変数
		enum Scene{
			NONE,
			IN,
			SCRIPT,
			WAIT,
			OUT,
			END
		}
		Scene scene,nextScene;

		
		Script script;

		public TextWindow textw;
		public Face face_base;
		List<Face > list_f=new List<Face >();


		private static Dictionary<string, int> ct;

		public Text text_skip;
		#endregion

		void Start () {
			gd = GameObject.Find ("GameData").GetComponent <GameData >();
			setSkipButton ();

			sceneChange (Scene.SCRIPT);
		}
		
		void Update () {
			sceneLoop ();
			sceneInit ();
		}

		public void init(int storyid){
			script = new Script ("story/story" + storyid);
			skip = false;
		}

		/// <summary>
		/// Static, so Face reads it directly; init clears it for each new story.
		/// </summary>
		public static bool skip=false;
		public void button_skip(){
			gd.seSelect ();
			skip = !skip;
			setSkipButton ();
		}
		void setSkipButton(){
			if (skip) {
                if (!SaveData.english)
                {
                    text_skip.text = "スキップOn";
                }else{
                    text_skip.text = "SkipOn";
                }
            } else
            {
                if (!SaveData.english)
                {
                    text_skip.text = "スキップOff";
                } else
                {
                    text_skip.text = "SkipOff";
                }
            }


        }
		#region シーン遷移
		void sceneChange(Scene s){
			nextScene = s;
		}
		void sceneInit(){
			if (scene == nextScene) {
				return;
			}
			scene = nextScene;

			switch(scene){
			case Scene.IN:					inInit();				break;
			case Scene.SCRIPT:				scriptInit();			break;
			case Scene.WAIT:				waitInit();				break;
			case Scene.OUT:					outInit();				break;
			case Scene.END:					endInit();				break;
			default:						break;
			}
		}
		void sceneLoop(){
			switch(scene){
			case Scene.IN:					inLoop();				break;
			case Scene.SCRIPT:				scriptLoop();			break;
			case Scene.WAIT:				waitLoop();				break;
			case Scene.OUT:					outLoop();				break;
			case Scene.END:					endLoop();				break;
			default:						break;
			}
		}
		void inInit(){
		}
		void inLoop(){
		}


		CommandData script_c;
		void scriptInit(){
		}
		/// <summary>
		/// Commands with no wait, such as se or goto, keep the scene in SCRIPT, so the next command
		/// is read on the following frame.
		/// </summary>
		void scriptLoop(){
			script_c = script.getCom ();
			if (script_c == null) {
				sceneChange(Scene.OUT);
				return ;
			}

			switch(script_c.com){
			case "mes":
				if(skip ){
					textw.keywaitOff();
				}else{
					textw.keywaitOn ();
				}

				if(skip ){
					textw.offScroll();
				}else{
					textw.onScroll();
				}

                // mes carries the Japanese line in paras[0] and the English line in paras[1].
                if (!SaveData.english)
                {
                    textw.add(script_c.paras[0]);
                }else
                {
                    textw.add(script_c.paras[1]);
                }

                wait_text =true;
				sceneChange (Scene.WAIT);
				break;

			// face takes its face id, control name, target slot, speed and start slot from
			// paras[0], paras[1], parai[2], parai[3] and parai[4]. A start slot of LEFT is
			// replaced by RIGHT_OUT.
			case "face":
				Face.Speed speed=(Face.Speed)script_c.parai [3];
				if(skip ){
					speed=Face.Speed.ZERO;
				}
				Face.Pos pos = (Face.Pos)script_c.parai [4];
				if (pos == Face.Pos.LEFT) {
					pos=Face.Pos.RIGHT_OUT;
				}

				makeFace(script_c.paras [0], script_c.paras [1], pos );
				moveFace(script_c.paras[1],(Face.Pos)script_c.parai [2],
				         speed);
				wait_face_move=true;
				wait_face_move_f=getFace(script_c.paras [1]);
				sceneChange (Scene.WAIT);
				break;
			case "face_move":
				Face.Speed speed2=(Face.Speed)script_c.parai [2];
				if(skip ){
					speed2=Face.Speed.ZERO;
				}
				moveFace(script_c.paras[0],(Face.Pos)script_c.parai [1],
				         speed2);
				wait_face_move=true;
				wait_face_move_f=getFace(script_c.paras [0]);
				sceneChange (Scene.WAIT);
				break;
			case "face_jump":
				jumpFace(script_c.paras[0]);
				break;
			case "face_balloon":
				balloonFace(script_c.paras[0],script_c.paras[1]);
				wait_face_ballon_f=getFace(script_c.paras [0]);
				sceneChange (Scene.WAIT);
				break;
			// select holds three Japanese options in paras 0–2, three English ones in 3–5 and
			// their labels in 6–8. An option is offered only if its text is longer than one
			// character, and its label is stored at the same list index as its button.
			case "select":

				List<string> strs=new List<string>();
				wait_select_labels.Clear ();
				for(int i=0;i<3;i++){
                    if (!SaveData.english) { 
					if (script_c.paras [i].Length>1) {
						strs.Add (script_c.paras [i]);
						wait_select_labels.Add (script_c.paras [6 + i]);
						}
                    } else
                    {
                        if (script_c.paras[i+3].Length > 1)
                        {
                            strs.Add(script_c.paras[i + 3]);
                            wait_select_labels.Add(script_c.paras[6 + i]);
                        }
                    }
				}
				
				textw.onSelects (strs.ToArray () );
				sceneChange (Scene.WAIT);

				break;
			case "item":
				break;
				
			case "bgm":
				gd.s.bgm(script_c.paras [0]);
				break;
			case "bgmstop":
				gd.s.bgmStop();
				break;
			case "se":
				gd.s.se(script_c.paras[0]);
				break;
				
			case "switch_on":
				break;
				
			case "label":
				break;
				
			case "goto":
				script.comGoto(script_c.paras [0]);
				break;
				
			case "end":
				gd.s.bgmStop();
				sceneChange (Scene.OUT);
				break;
				
			default:
				break;

			}
		}
		void waitInit(){
		}
		bool wait_text;
		bool wait_face_move;
		Face wait_face_move_f;
		Face wait_face_ballon_f;
		List<string > wait_select_labels=new List<string>();
		/// <summary>
		/// Each pending wait is checked on its own, and whichever finishes sends the scene back to
		/// SCRIPT. A choice first jumps to the label at the chosen button's index.
		/// </summary>
		void waitLoop(){
			if (wait_text) {
				if(textw.isEnd ()){
					wait_text=false;
					sceneChange(Scene.SCRIPT );
				}
			}
			if (wait_face_move) {
				if(wait_face_move_f.isMoveEnd ()){
					wait_face_move=false;
					wait_face_move_f=null;
					sceneChange(Scene.SCRIPT );
				}
			}
			if (wait_face_ballon_f != null) {
				if(wait_face_ballon_f.isBallonEnd ()){
					wait_face_ballon_f=null;
					sceneChange(Scene.SCRIPT );
				}
			}
			if (wait_select_labels.Count > 0) {
				if(textw.getSelect () > -1){
					script.comGoto (wait_select_labels[textw.getSelect()]);
					textw.offSelects ();
					wait_select_labels.Clear ();
					sceneChange(Scene.SCRIPT );
				}
			}
		}
		/// <summary>
		/// Passes straight to END, whose init destroys this object on the next frame.
		/// </summary>
		void outInit(){
			sceneChange (Scene.END);
		}
		void outLoop(){
		}
		void endInit(){
			Destroy(gameObject);
		}	
		void endLoop(){
		}

		#endregion

		#region ストーリー内容
		/// <summary>
		/// The clone takes face_base's parent, position and scale, is set up by Face.init and is
		/// then activated. face_base itself stays as the template.
		/// </summary>
		void makeFace(string id,string ctrID,Face.Pos startPos){
			GameObject face_go = Instantiate (face_base.gameObject);
			Face f = face_go.GetComponent <Face >();
			face_go.transform.SetParent (face_base.transform.parent );
			face_go.transform.position = face_base.transform.position;
			face_go.transform.localScale = face_base.transform.localScale;
			f.init (id ,startPos ,ctrID );
			list_f.Add (f);
			face_go.SetActive (true );
		}
		void moveFace(string ctrid,Face.Pos p,Face.Speed speed){
			getFace (ctrid).move (p ,speed );
		}
		void jumpFace(string ctrid){
			getFace (ctrid).jump ();
		}
		void balloonFace(string ctrid,string balloonid){
			gd.s.se ("sound/se/game/result_line");
			getFace (ctrid).balloon (balloonid);
		}

		/// <summary>
		/// Returns the first face whose name matches the control name, or null when none does.
		/// </summary>
		Face getFace(string id){
			foreach(Face f in list_f){
				if(f.name .Equals (id)){
					return f;
				}
			}
			return null;
		}

		#endregion


	}
}
