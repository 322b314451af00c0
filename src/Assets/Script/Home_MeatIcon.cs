/*
 * Shows the meat count and sleep-meat counters, and offers a medal-for-meat exchange through
 * InfoWindow. Update polls GameData. The meat figure is refreshed every third frame when it
 * differs, and the sleep counters after 20 frames when they change. scene 1 means the exchange
 * prompt is open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Home
{
	public class MeatIcon : MonoBehaviour {

		GameData gd;

		MyWork w;

		public Text text,text_sleepmeat;

		public Canvas canvas;

		int meatnum;

		InfoWindow info;

		int scene;

		int meatUpSkip,meatUpSkip2;

		int sleepmeat_num,sleepmeat_box;

		// Use this for initialization
		void Start () {

			//便利ツール
			w = gameObject.AddComponent<MyWork> ();

			gd = GameObject.Find ("GameData").GetComponent<GameData>();

			setMeatNum ();
			setSleepMeat ();

		}

		// Update is called once per frame
		void Update () {

			meatUpSkip++;
			// meatUpSkip resets only on a refresh, so once past 2 the check runs every frame until
			// the values differ.
			if (meatUpSkip > 2 && meatnum != gd.getMeatNum ()) {
				setMeatNum ();
				meatUpSkip = 0;
			}
			meatUpSkip2++;
			if (meatUpSkip2 > 20) {
				if (gd.sd.sleepMeat_num != sleepmeat_num || gd.sd.sleepMeat_box != sleepmeat_box) {
					setSleepMeat ();
					meatUpSkip2 = 0;
				}
			}

			if (scene == 1) {

				if(info.getTapButton()==1){

					// The prompt is closed first, then replaced by a result message, and scene
					// goes back to 0 so that message is not read as a prompt.
					info.end ();

					if (gd.sd.medal < 1) {

						if (!SaveData.english) {
							info = Home.makeInfo ("メダルがありません！", null, null, null, canvas, gd);
						} else {
							info = Home.makeInfo ("You don't have medal!", null, null, null, canvas, gd);
						}

						scene = 0;
					} else {

						gd.addMeat (500);
						gd.useMedal (1);

						if (!SaveData.english) {
							info = Home.makeInfo ("肉x500入手！", null, null, null, canvas, gd);
						} else {
							info = Home.makeInfo ("Get 500 Meat!", null, null, null, canvas, gd);
						}

						scene = 0;
					}

				}

			}

		}

		public void button(){

			gd.seSelect ();

			if (!SaveData.english) {
				info = Home.makeInfo ("メダル１枚で肉500個と交換できます。", "交換する", null, null, canvas, gd);
			} else {
				info = Home.makeInfo ("You can exchange a Medal for 500 meat.", "Exchange", null, null, canvas, gd);
			}
			scene = 1;
		}

		void setMeatNum(){

			// Adds the step that w.numUp gives for target and shown value, so the figure can move
			// over several refreshes, capped at 99999 for display.
			meatnum += w.numUp (gd.getMeatNum (), meatnum);

			if (meatnum > 99999) {
				meatnum = 99999;
			}

			text.text = "x" + meatnum;

		}
		void setSleepMeat(){

			sleepmeat_num = gd.sd.sleepMeat_num;
			sleepmeat_box = gd.sd.sleepMeat_box;

			//表示
			text_sleepmeat.text = "+" + sleepmeat_num + "(" + sleepmeat_box + ")";

		}
}

}
