using UnityEngine;

namespace Game {
//スコア表示
public class ScoreBar : MonoBehaviour {

	public void init(int best, float per) { throw new System.NotImplementedException(); } // TODO #9
	public void setPer(float per) { throw new System.NotImplementedException(); } // TODO #9
	public void addScore(int score) { throw new System.NotImplementedException(); } // TODO #9
}
}
