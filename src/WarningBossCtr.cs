/*
 * Spawns warning text clones continuously while enabled. Every makeTime seconds it clones the top
 * template at x = 250 and the bottom template at x = −250 under the templates' parent, and it
 * never stops on its own.
 */
using UnityEngine;

namespace Game{
	public class WarningBossCtr : MonoBehaviour {

		public RectTransform text_top_base;
		public RectTransform text_bottom_base;

		float makeTime_c = 0;
		public float makeTime = 1f;

		void Start () {
		
		}
		
		void Update () {
			
			makeTime_c += Time.deltaTime;
			if (makeTime_c >= makeTime) {
				// Resets to zero instead of subtracting makeTime, so any leftover time beyond the
				// interval is dropped.
				makeTime_c = 0;
				
				make(text_top_base.gameObject , new Vector3(250f ,0f , 0f));
				make(text_bottom_base.gameObject , new Vector3(-250f ,0f , 0f));
			}
		}
		
		void make (GameObject baseOb , Vector3 startPos){
			GameObject g = Instantiate(baseOb);
			
			g.transform.SetParent(baseOb.transform.parent);
			g.transform.localScale = Vector3.one;
			
			RectTransform tra = g.GetComponent<RectTransform>();
			
			tra.anchoredPosition = startPos;

			g.SetActive(true);
		}
	}
}
