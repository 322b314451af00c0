/*
 * Message window that keeps the newest lineMax lines and clears them all when a countdown ends.
 * addText only raises the countdown to waitTime, so a longer wait set by setWaitOnce survives it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Game {
//ゲーム中のメッセージ・セリフ窓
public class TextWindow : MonoBehaviour {

	//窓の背景（文字がないときは非表示）
	public Image img_window;
	//行（下が新しい）
	public Text text;
	//残す行数
	public int lineMax = 3;
	//最後の追加から消えるまでの秒
	public float waitTime = 2;

	private List<string> lines = new List<string>();
	private float wait_c;
	private bool once = false;

	void Update () {
		if (lines.Count == 0) {
			return;
		}
		wait_c -= Time.deltaTime;
		if (wait_c <= 0) {
			// once is dropped first so this clear goes through, while outside clear calls are
			// ignored during a setWaitOnce wait.
			once = false;
			clear();
		}
	}

	public void addText(string text) {
		lines.Add(text);
		if (lines.Count > lineMax) {
			// With lineMax 3, a fourth line drops the oldest.
			lines.RemoveAt(0);
		}
		disp();
		if (wait_c < waitTime) {
			wait_c = waitTime;
		}
	}

	//setWaitOnceの間は消さない
	public void clear() {
		if (once) {
			return;
		}
		lines.Clear();
		disp();
		wait_c = 0;
	}

	//対象の上に置く（x,yは画面上のずれ）
	public void setPos(GameObject target, float x, float y) {
		Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
		GetComponent<RectTransform>().anchoredPosition = new Vector2(p.x - Screen.width / 2f + x, p.y - Screen.height / 2f + y);
	}

	//今回だけ消えるまでの秒
	public void setWaitOnce(float wait) {
		wait_c = wait;
		once = true;
	}

	void disp() {
		text.text = string.Join("\n", lines);
		img_window.enabled = lines.Count > 0;
	}
}
}
