/*
 * Drives one story character portrait. init picks its sprite and name label from a face name and
 * places it. move slides it sideways, jump fires an animator trigger, and balloon shows an emote.
 * Story finds faces by the control name set in init. It polls isMoveEnd and isBallonEnd to know
 * when to read the next command.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Story{
	public class Face : MonoBehaviour {

		public string name = string.Empty;

		#region 変数

        MyWork w;
        public Image img_face;
		public Animator animator;

		public Sprite[] sprites_face;
		/// <summary>
		/// faceName, NAME and NAME_EN are parallel: one index gives a portrait key and its Japanese
		/// and English labels. sprites_face is read with the same index.
		/// </summary>
		public static string[] faceName={"brave","princess","king","knight","lord","death","darkmage","villager","stone","shiro","aoryu",string.Empty};
        public static string[] NAME = { "勇者", "姫", "王", "兵士", "魔王", "死神", "暗黒魔道", "村人", "姫", "シロ", "ｱｵﾘｭｳ", string.Empty };
        public static string[] NAME_EN = { "Brave", "Princess", "King", "Knight", "DevilLord", "Death", "DarkMage", "Villager", "Princess", "Shiro", "Aoryu", string.Empty };

        public GameObject[] obs_balloon;

		public static string[] balloonName={"…","!","?","!?","///","heart","note","angry","sweat",string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

		public Text text_name;

		Transform tra;
		public RectTransform rtra;

		float ballon_c;

		Vector3 move_pos;

		bool move_on;
		float move_speed;


		void Start () {
			initTool ();
		}
		
		void Update () {
			moveLoop ();
			ballonLoop ();
		}

		void initTool(){
			if (tra == null) {
				tra = transform;
				w = gameObject.AddComponent<MyWork>();
			}
		}

		/// <summary>
		/// An unknown face name leaves the sprite unchanged and uses the last entry of the label
		/// arrays.
		/// </summary>
		public void init(string faceName,Pos startPos, string ctrName){
			initTool ();
			int index=Face.faceName.Length-1;
			for(int i=0;i<Face.faceName.Length;i++){
				if(Face.faceName [i].Equals(faceName)){
					img_face.sprite=sprites_face [i];
					index=i;
					break;
				}
			}

			Vector3 v=rtra.localPosition ;
			v.x = makePos (startPos);
			rtra.localPosition = v;
			name = ctrName;

            if (!SaveData.english)
            {
                text_name.text = NAME[index];
            } else {
                text_name.text = NAME_EN[index];
            }
		}

		/// <summary>
		/// balloonName indexes obs_balloon. A matched balloon holds Story for 0.3 s through
		/// ballon_c, no matter how long its animation loops; with skip on, the animation loops once
		/// instead of three times.
		/// </summary>
		public void balloon(string name){
			for(int i=0;i<balloonName.Length;i++){
				if(balloonName[i].Equals(name)){
					obs_balloon[i].SetActive (true);
					ballon_c=0.3f ;
					Balloon b=obs_balloon[i].GetComponent <Balloon >();
					if(Story.skip ){
						b.loopNum =1;
					}else{
						b.loopNum =3;
					}
					break;
				}
			}
		}
		public bool isBallonEnd(){
			if (ballon_c <= 0) {
				return true;
			}
			return false;
		}
		void ballonLoop(){
			if (ballon_c > 0) {
				ballon_c -= Time.deltaTime;
			}
		}

		public void jump(){
			animator.SetTrigger ("jump");
		}


		public enum Pos{
			LEFT_OUT,
			LEFT,
			LEFT_M,
			CENTER,
			RIGHT_M,
			RIGHT,
			RIGHT_OUT
		}
		/// <summary>
		/// Speed picks units per second from speeds, and moveLoop scales that by 20. ZERO places
		/// the face at once and ends the move.
		/// </summary>
		public void move(Pos p,Speed speed){
			move_pos=rtra.localPosition ;
			move_pos.x=makePos(p);

			float[] speeds={ 50,100,200,1000};
			move_speed = speeds[(int)speed];

			move_on =true;

			if (speed == Speed.ZERO) {
				rtra.localPosition =move_pos;
				move_on = false;
			}
		}
		public bool isMoveEnd(){
			return !move_on;
		}
		void moveLoop(){
			if (!move_on) {
				return;
			}

			// Each frame's step is speed × delta × 20; for example, NORMAL at 0.016 s moves 100 ×
			// 0.016 × 20 = 32 units. Within 1 unit on x, the face snaps to the target and stops.
			rtra.localPosition = Vector3.MoveTowards (rtra.localPosition, move_pos, move_speed * Time.deltaTime*20);

			if (Mathf.Abs (move_pos.x - rtra.localPosition.x) < 1) {
				rtra.localPosition=move_pos;
				move_on=false;
			}
		}

		/// <summary>
		/// Seven slots 120 apart start at -360, and the two off-screen slots sit 50 further out:
		/// LEFT_OUT is -410, CENTER 0, RIGHT 240 and RIGHT_OUT 410.
		/// </summary>
		float makePos(Pos p){
			float x = -360 + (int)p * (360/3);
			if (p == Pos.LEFT_OUT) {
				x -= 50;
			} else if (p == Pos.RIGHT_OUT) {
				x += 50;
			}
			return x;
		}

		public enum Speed{
			LOW,
			NORMAL,
			HIGH,
			ZERO
		}



		public void delete(){
			Destroy (gameObject);
		}

		#endregion

	}
}
