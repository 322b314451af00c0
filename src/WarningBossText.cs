/*
 * Moves this UI element sideways at moveSpeed units per second in the moveHoko direction. It
 * destroys the element once its anchored x passes 250 on that side.
 */
using UnityEngine;

namespace Game{
	public class WarningBossText : MonoBehaviour {

		/// <summary>
		/// Static, so changing it alters the speed of every instance.
		/// </summary>
		public static float moveSpeed = 150f;

		public enum Hoko {
			LEFT,
			RIGHT,
		}
		public Hoko moveHoko;
		
		RectTransform tra;
		
		void Start () {
			tra = gameObject.GetComponent<RectTransform> ();
		}
		
		void Update () {
			if (moveHoko == Hoko.LEFT) {
				tra.Translate (new Vector3 (-1 * moveSpeed * Time.deltaTime, 0, 0));
				
				if (tra.anchoredPosition.x < -250) {
					Destroy (gameObject);
				}
			} else if(moveHoko == Hoko.RIGHT){
				tra.Translate (new Vector3 (1 * moveSpeed * Time.deltaTime, 0, 0));
				
				if (tra.anchoredPosition.x > 250) {
					Destroy (gameObject);
				}
			}
		}
	}
}
