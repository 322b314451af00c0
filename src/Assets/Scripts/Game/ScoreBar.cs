/*
 * Running score display that starts from zero and clamps each total between 0 and
 * GameCtr.SCOREMAX, so negative additions can lower it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game {
//スコア表示
public class ScoreBar : MonoBehaviour {

	public Text text_score;
	public Text text_best;
	public Text text_per;

	private int score;

	public void init(int best, float per) {
		score = 0;
		text_score.text = string.Empty + score;
		text_best.text = "BEST " + best;
		setPer(per);
	}

	//倍率
	public void setPer(float per) {
		// The 0.0# format keeps one or two decimals: 2 shows x2.0 and 1.25 shows x1.25.
		text_per.text = "x" + per.ToString("0.0#");
	}

	public void addScore(int score) {
		this.score += score;
		if (this.score > GameCtr.SCOREMAX) {
			this.score = GameCtr.SCOREMAX;
		}
		if (this.score < 0) {
			this.score = 0;
		}
		text_score.text = string.Empty + this.score;
	}
}
}
