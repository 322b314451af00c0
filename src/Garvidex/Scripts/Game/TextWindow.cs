using UnityEngine;

namespace Game {
//ゲーム中のメッセージ・セリフ窓
public class TextWindow : MonoBehaviour {

	public void addText(string text) { throw new System.NotImplementedException(); } // TODO #9
	public void clear() { throw new System.NotImplementedException(); } // TODO #9
	public void setPos(GameObject target, float x, float y) { throw new System.NotImplementedException(); } // TODO #9
	public void setWaitOnce(float wait) { throw new System.NotImplementedException(); } // TODO #9
}
}
