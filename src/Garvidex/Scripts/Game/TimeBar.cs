using UnityEngine;

namespace Game {
//経過時間表示
public class TimeBar : MonoBehaviour {

	public void init(float bestTime) { throw new System.NotImplementedException(); } // TODO #9
	public void timeStart() { throw new System.NotImplementedException(); } // TODO #9
	public void timeStop() { throw new System.NotImplementedException(); } // TODO #9
	public float getTime() { throw new System.NotImplementedException(); } // TODO #9
}
}
