/*
 * Shows an elapsed-time counter and a best time, both formatted as m:ss.cc by a MyWork component
 * added in Awake. Call init to zero the count, then timeStart and timeStop control whether Update
 * adds each frame's deltaTime.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game {
//経過時間表示
public class TimeBar : MonoBehaviour {

	public Text text_time;
	public Text text_best;

	private MyWork w;
	private float time;
	private bool move = false;

	void Awake () {
		w = gameObject.AddComponent<MyWork>();
	}

	void Update () {
		if (!move) {
			return;
		}
		time += Time.deltaTime;
		text_time.text = w.calcSecondToStrMinute(time);
	}

	public void init(float bestTime) {
		time = 0;
		text_time.text = w.calcSecondToStrMinute(time);
		// A best time of zero or less counts as none and shows dashes.
		if (bestTime > 0) {
			text_best.text = "BEST " + w.calcSecondToStrMinute(bestTime);
		} else {
			text_best.text = "BEST -:--.--";
		}
	}

	public void timeStart() {
		move = true;
	}
	public void timeStop() {
		move = false;
	}

	public float getTime() {
		return time;
	}
}
}
