/*
 * Hides its balloon once MyWork reports that the Animator's "wait" state has looped loopNum times.
 */
using UnityEngine;


namespace Story{
	public class Balloon : MonoBehaviour {

		MyWork w;
		Animator animator;
		int loopC;

		public int loopNum = 3;
		
		void Start () {
			w = gameObject.AddComponent <MyWork >();
			animator = gameObject.GetComponent <Animator >();
		}
		
		void Update () {
			if (w.getAnimatorLoopNum (animator, "wait") >= loopNum) {
				gameObject.SetActive(false);
			}
		}
	}
}
