using UnityEngine;

namespace Game {
//結果発表
public class ResultWindow : MonoBehaviour {

	public void init(GameData gd, MySound so, ResultData rd) { throw new System.NotImplementedException(); } // TODO #9
	public bool isEnd() { throw new System.NotImplementedException(); } // TODO #9
}
}
