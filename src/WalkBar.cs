/*
 * Drives a progress gauge toward a destination, with boss markers placed along it. init clones one
 * marker per boss position and can register a final boss. setSindo moves the target and flags
 * passed bosses. Each frame, gaugeLoop advances the displayed count one step and eases the bar
 * width. bossDelLoop then hides flagged markers after a one-second countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Game
{
	public class WalkBar : MonoBehaviour {

		public GameObject ob_lastboss;
		public GOEffectShake ef_lastboss;

		public GameObject ob_boss_base;

		public Image img_gauge;
		public Text text_sindo;

		int allsindo;
		int nowsindo;

		int gaugeSindo;

		/// <summary>
		/// Holds bosses in registration order, so the final boss, when present, is the last entry.
		/// </summary>
		List<BossPara> list_boss = new List<BossPara>();

		float gaugeLength = 17;
		float gaugeLength_now = 17;

		void Start () {
		
		}
		
		void Update () {

			bossDelLoop ();

			gaugeLoop ();
		}
		
		public void init(int allSindo,int[] bossSindo,bool lastboss){
			allsindo = allSindo;

			nowsindo = 0;

			if (bossSindo != null) {
				for (int i = 0; i < bossSindo.Length; i++) {
					GameObject g = Instantiate (ob_boss_base);
					g.transform.SetParent (ob_boss_base.transform.parent);
					g.transform.localScale = Vector3.one;
					
					Vector3 pos = ob_boss_base.GetComponent<RectTransform> ().anchoredPosition;
					// Each marker clone keeps the template's y and gets an x derived from its boss
					// position.
					pos.x = makeXpos (bossSindo [i]);
					g.GetComponent<RectTransform> ().anchoredPosition = pos;

					GOEffectShake ef = g.GetComponent<GOEffectShake> ();
					
					BossPara p = new BossPara ();
					p.ef = ef;
					p.sindo = bossSindo [i];
					
					list_boss.Add (p);
					
					g.SetActive (true);
				}
			}

			if(lastboss){
				ob_lastboss.SetActive(true);

				BossPara p = new BossPara ();
				p.ef = ob_lastboss.GetComponent<GOEffectShake>();
				// The final boss sits at the full distance, so bossDel never flags it, because
				// sindo < allsindo never holds. It is removed only through lastbossDel.
				p.sindo = allsindo;

				list_boss.Add (p);
			}
			
			setTextSindo ();
		}
		
		public void setSindo(int sindo){
			nowsindo = sindo;

			bossDel (nowsindo);
		}

		public void lastbossDel(){
			// Takes the last list entry. That is the final boss only if init was called with
			// lastboss true.
			BossPara p = list_boss [list_boss.Count - 1];
			p.del_on = true;
			p.ef.enabled = true;
		}

		void bossDel(int sindo){
			if (list_boss.Count == 0) {
				return;
			}

			foreach(BossPara p in list_boss){
				if(!p.del_on){
					// Strictly less than: a boss at the current position stays until progress
					// passes it.
					if(p.sindo < sindo){
						p.del_on = true;
						p.ef.enabled = true;
					}
				}
			}
		}

		void bossDelLoop(){
			if (list_boss.Count == 0) {
				return;
			}

			for (int i = 0; i < list_boss.Count; i++) {
				BossPara p = list_boss[i];

				if(!p.del){
					if(p.del_on){
						p.delCount -= Time.deltaTime;
						if(p.delCount <= 0){
							p.del = true;
							p.ef.gameObject.SetActive(false);
						}
					}
				}
			}
		}

		void gaugeLoop(){
			if (gaugeSindo != nowsindo) {
				// Advances one unit per frame rather than jumping, so the text counts up visibly
				// and the bar target follows each step.
				gaugeSindo++;

				gaugeLength = makeGaugeLength(gaugeSindo);

				setTextSindo();
			}

			if (gaugeLength != gaugeLength_now) {

				// Eases the width toward the target at 100 units per second.
				gaugeLength_now = Mathf.MoveTowards(gaugeLength_now , gaugeLength , 100 * Time.deltaTime);
				img_gauge.rectTransform.sizeDelta = new Vector2(gaugeLength_now , img_gauge.rectTransform.sizeDelta.y);
			}
		}

		float makeGaugeLength (int sindo){
			// Maps a position onto a 17 to 550 width. Example: allsindo 10 and sindo 5 give 53.3 ×
			// 5 + 17 = 283.5.
			return 533f / allsindo * sindo + 17;
		}

		float makeXpos (int sindo){
			// Shifts by half the full 550 width, so the previous example places its marker at x =
			// 8.5.
			return makeGaugeLength (sindo) - 550f/2;
		}

		void setTextSindo(){
			// Uses the animated count, not the target, so the text lags along with the bar.
			int sindo = allsindo - gaugeSindo;

			if (sindo == 0) {
				if (!SaveData.english) {
					text_sindo.text = "到達！！";
				} else {
					text_sindo.text = "Arrived!!";
				}

			} else {
				if (!SaveData.english) {
					text_sindo.text = "残り" + sindo;
				} else {
					text_sindo.text = "Remaining " + sindo;
				}
			}
		}

		class BossPara {
			public GOEffectShake ef;
			public int sindo;
			public bool del_on = false;
			public bool del = false;
			/// <summary>
			/// Seconds a flagged marker keeps shaking before bossDelLoop deactivates it.
			/// </summary>
			public float delCount = 1f;
		}
	}

}
