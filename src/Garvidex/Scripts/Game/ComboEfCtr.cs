using UnityEngine;

namespace Game {
//コンボ演出
public class ComboEfCtr : MonoBehaviour {

	public void play(int level) { throw new System.NotImplementedException(); } // TODO #9
	public void ultraPlay(int level) { throw new System.NotImplementedException(); } // TODO #9
	public void stop() { throw new System.NotImplementedException(); } // TODO #9
	public void ultraStop() { throw new System.NotImplementedException(); } // TODO #9
}
}
