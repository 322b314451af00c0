/*
 * Shows the medal count and, on iPhone with a network, starts a native medal purchase. The static
 * scene is 1 while a purchase is pending. Update then polls iPhone.MedalShopIsEnd: a positive
 * count is added and saved, -1 means cancelled, and other values keep waiting. ob_tapban stays
 * shown while pending.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Home{
public class MedalIcon : MonoBehaviour {

		GameData gd;

		MyWork w;

		public Text text;

		public Canvas canvas;

		public GameObject ob_tapban;

		int medal;

		//追加処理用
		static int scene = 0;

		// Use this for initialization
		void Start () {

			//便利ツール
			w = gameObject.AddComponent<MyWork> ();

			gd = GameObject.Find ("GameData").GetComponent<GameData>();

			setMedalNum ();

		}
		int skip;
		// Update is called once per frame
		void Update () {

			skip++;
			if (skip > 2 && medal != gd.sd.medal) {
				setMedalNum ();
				skip = 0;
			}

			//追加処理
			if (scene == 1) {

				//iphone用
				int n = iPhone.MedalShopIsEnd ();
				if (n > 0) {//購入した

					scene = 0;

					gd.addMedal (n);

					gd.save ();

					ob_tapban.SetActive (false);

				}else if (n == -1) {//キャンセルした

					ob_tapban.SetActive (false);

					scene = 0;
				}
			}
		}

		void setMedalNum(){

			// Steps the shown count toward sd.medal by numUp's increment, capped at 99999.
			medal += w.numUp (gd.sd.medal, medal);

			if (medal > 99999) {
				medal = 99999;
			}

			text.text = "x" + medal;

		}

		public void button(){

			gd.seSelect ();

			if (Application.platform == RuntimePlatform.IPhonePlayer) {

				//ネット環境がある
				if (w.isNet ()) {

					//iPhone用
					iPhone.MedalShop (SaveData.english, GameData.medalShop_iphone_ids);

					ob_tapban.SetActive (true);

					scene = 1;

				}else{

					if (!SaveData.english) {
						Home.makeInfo ("ネット接続がないので利用できません！",canvas,gd);
					}else{
						Home.makeInfo ("You can not use this because no internet!",canvas,gd);
					}

				}

			} else {

				if (!SaveData.english) {
					Home.makeInfo ("iPhone系以外ではメダル購入を利用できません。",null,null,null,canvas,gd);
				} else {
					Home.makeInfo ("You can not use Medal shop, if you use iPhone.",null,null,null,canvas,gd);
				}

			}

		}

		public static bool isWait(){

			// True when no purchase is pending.
			if (scene == 0)return true;

			return false;

		}
}

}
