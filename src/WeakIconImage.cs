/*
 * Shows the resImage sprite picked by a GameCtr.Weak value on img_icon.
 */
using UnityEngine;

namespace Game{
	using UnityEngine.UI;
	public class WeakIconImage : MonoBehaviour {

		public Sprite[] resImage;
		public Image img_icon;

		void Start () {

		}
		
		void Update () {

		}

		public void setIcon(GameCtr.Weak weak){
			if (weak == GameCtr.Weak.RANDOM) {
				img_icon.sprite = resImage[0];
			} else {
				// The enum value is used as the index, so resImage must follow the enum order.
				img_icon.sprite = resImage[(int)weak];
			}
		}
	}
}
