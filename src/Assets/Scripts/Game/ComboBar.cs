/*
 * Shows combo, ultra combo and power texts in Japanese or English according to SaveData.english.
 * Each text is turned on when set and off by its end method, and a multiplier bar is shown
 * alongside.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game {
//コンボ表示
public class ComboBar : MonoBehaviour {

	public Text text_combo;
	public Text text_comboUltra;
	public Text text_power;
	//倍率バー
	public Image img_per;

	public void setCombo(int combo) {
		if (!SaveData.english) {
			show(text_combo, combo + "コンボ");
		} else {
			show(text_combo, combo + " Combo");
		}
	}
	public void setComboUltra(int combo) {
		if (!SaveData.english) {
			show(text_comboUltra, combo + "ウルトラコンボ");
		} else {
			show(text_comboUltra, combo + " Ultra Combo");
		}
	}
	public void setPower(int power) {
		if (!SaveData.english) {
			show(text_power, "攻撃力+" + power);
		} else {
			show(text_power, "Power +" + power);
		}
	}
	//倍率（+1.0で満タン）
	public void setPer(float per) {
		// The bar width is clamped to 0..1, so 1.4 draws full. Any value at or below zero hides
		// the bar, which is how endPer works.
		img_per.transform.localScale = new Vector3(Mathf.Clamp(per, 0, 1), 1, 1);
		img_per.gameObject.SetActive(per > 0);
	}

	public void endCombo() {
		text_combo.gameObject.SetActive(false);
	}
	public void endComboUltra() {
		text_comboUltra.gameObject.SetActive(false);
	}
	public void endPer() {
		setPer(0);
	}
	public void endPower() {
		text_power.gameObject.SetActive(false);
	}

	void show(Text t, string s) {
		t.text = s;
		t.gameObject.SetActive(true);
	}
}
}
