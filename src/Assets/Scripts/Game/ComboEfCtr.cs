/*
 * Turns on only the effect at the given level in one of two arrays and turns the rest off; -1, or
 * any level outside the array, shows none.
 */
using UnityEngine;

namespace Game {
//コンボ演出
public class ComboEfCtr : MonoBehaviour {

	//コンボ10ごとの演出（6段階）
	public GameObject[] ef;
	//ウルトラコンボ5ごとの演出（3段階）
	public GameObject[] ef_ultra;

	public void play(int level) {
		show(ef, level);
	}
	public void ultraPlay(int level) {
		show(ef_ultra, level);
	}
	public void stop() {
		show(ef, -1);
	}
	public void ultraStop() {
		show(ef_ultra, -1);
	}

	void show(GameObject[] obs, int level) {
		for (int i = 0; i < obs.Length; i++) {
			obs[i].SetActive(i == level);
		}
	}
}
}
