using UnityEngine;

namespace Game {
//リトライ・ホームボタン
public class RetryButtonSet : MonoBehaviour {

	public void showOn() { throw new System.NotImplementedException(); } // TODO #9
}
}
