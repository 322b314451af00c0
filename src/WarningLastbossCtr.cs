/*
 * Spawns last-boss warning clones at random positions for a limited time. play starts a run,
 * Update clones the template every maketime seconds, and the run ends after time seconds or on
 * stop. isEnd lets callers poll for completion.
 */
using UnityEngine;

namespace Game{
	public class WarningLastbossCtr : MonoBehaviour {
		
		public GameObject warningLastBoss_base;
		
		
		float maketime_c = 0;
		public float maketime = 0.2f;
		
		float time_c = 0;
		public float time = 2;
		
		bool on = false;
		
		void Start () {
			
		}
		
		void Update () {
			if (!on) {
				return;
			}
			
			maketime_c += Time.deltaTime;
			if (maketime_c >= maketime) {
				maketime_c = 0;
				make();
			}
			
			time_c += Time.deltaTime;
			// The duration counts up even while clones are spawning, so a run lasts about time
			// seconds.
			if (time_c >= time) {
				on = false;
			}
		}
		
		public void play(){
			// Resets both timers so repeated play calls restart the full run.
			on = true;
			maketime_c = 0;
			time_c = 0;
		}
		
		public void stop(){
			on = false;
		}
		
		public bool isEnd(){
			return !on;
		}
		
		void make (){
			GameObject g = Instantiate(warningLastBoss_base);
			
			g.transform.SetParent(warningLastBoss_base.transform.parent);
			g.transform.localScale = Vector3.one;
			
			RectTransform tra = g.GetComponent<RectTransform>();
			
			tra.anchoredPosition = new Vector3(Random.Range(-320 , 320) , Random.Range(380 , -150) , 0);

			g.SetActive(true);
		}
	}
}
