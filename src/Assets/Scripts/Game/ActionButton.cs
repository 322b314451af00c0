/*
 * Drives three action buttons, each with a label, an icon sprite and an optional value whose
 * display format depends on its ButtonValueType. A tap is recorded only while the buttons are
 * enabled, and getTapIndex reads it once. UP slots grow from zero toward their stored maximum as
 * the linked LimitGauge runs, so setLimitGauge must be called before upButtonValue.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game {
//行動ボタン3つ
public class ActionButton : MonoBehaviour {

	//0-2は弱点(Weak)と同じ並び、3-6は商人のアイテム(MerchantDataLib.Type+2)
	public enum Icon {
		ZAN,
		TUKI,
		MAGIC,
		SWORD,
		SHIELD,
		ONIGIRI,
		GRASS,
		RECOVER,
		QUEST,
		SCORE
	}
	public enum ButtonValueType {
		NONE,
		PLUS,
		PER,
		UP,
		VALUE,
		FLOAT
	}

	public GameObject[] ob_button;
	public Button[] button;
	public Text[] text;
	public Text[] text_value;
	public Image[] img_icon;
	//Icon順
	public Sprite[] res_icon;

	private bool enableOn = false;
	private int tapIndex = -1;
	private LimitGauge limitGauge;

	/// <summary>
	/// Per-slot state is fixed at three slots, and every loop over it uses 3 rather than the
	/// lengths of the inspector arrays.
	/// </summary>
	private int[] valueID = new int[3];
	private ButtonValueType[] valueType = new ButtonValueType[3];
	private int[] value = new int[3];
	private int[] valueMax = new int[3];
	private float[] valueF = new float[3];

	public void disable() {
		enableOn = false;
		tapIndex = -1;
		for (int i = 0; i < button.Length; i++) {
			button[i].interactable = false;
		}
	}
	public void enable() {
		enableOn = true;
		for (int i = 0; i < button.Length; i++) {
			button[i].interactable = true;
		}
	}
	//ボタンを表示
	public void showEnable() {
		for (int i = 0; i < ob_button.Length; i++) {
			ob_button[i].SetActive(true);
		}
	}

	public void resetButtonValue() {
		for (int i = 0; i < 3; i++) {
			valueID[i] = 0;
			valueType[i] = ButtonValueType.NONE;
			value[i] = 0;
			valueMax[i] = 0;
			valueF[i] = 0;
			dispValue(i);
		}
	}
	public void setLimitGauge(LimitGauge lg) {
		limitGauge = lg;
	}

	public void setTexts(string[] texts) {
		for (int i = 0; i < texts.Length; i++) {
			setText(i, texts[i]);
		}
	}
	public void setText(int index, string text) {
		this.text[index].text = text;
	}
	public void setIcons(Icon[] icons) {
		for (int i = 0; i < icons.Length; i++) {
			setIcon(i, icons[i]);
		}
	}
	public void setIcon(int index, Icon icon) {
		// The Icon value indexes res_icon directly, so the sprite array must follow the enum
		// order.
		img_icon[index].sprite = res_icon[(int)icon];
	}

	public void setButtonValue(int index, int id, ButtonValueType type, int value, float valueF, string text, Icon icon) {
		valueID[index] = id;
		valueType[index] = type;
		// valueMax keeps the value as passed, even for UP, where it becomes the ceiling the
		// displayed number climbs toward.
		valueMax[index] = value;
		//UPは0から増える
		if (type == ButtonValueType.UP) {
			value = 0;
		}
		this.value[index] = value;
		this.valueF[index] = valueF;
		setText(index, text);
		setIcon(index, icon);
		dispValue(index);
	}

	//押されたボタン（一度だけ）、なければ-1
	public int getTapIndex() {
		int r = tapIndex;
		// Clearing here means each tap is read only once; disable also drops a tap that was not
		// yet read.
		tapIndex = -1;
		return r;
	}
	public void buttons(int index) {
		if (enableOn) {
			tapIndex = index;
		}
	}

	//UPの値を制限時間の経過に合わせて増やす
	public void upButtonValue() {
		for (int i = 0; i < 3; i++) {
			if (valueType[i] == ButtonValueType.UP) {
				// Scales the maximum by the elapsed share of the limit and truncates: a max of 50
				// with 3 of 10 seconds passed gives 15.
				value[i] = (int)(valueMax[i] * limitGauge.getPassTime() / limitGauge.getMaxTime());
				dispValue(i);
			}
		}
	}

	public int getValue(int index) {
		return value[index];
	}
	public float getValueF(int index) {
		return valueF[index];
	}
	public int getValueID(int index) {
		return valueID[index];
	}
	public int getValueMax(int index) {
		return valueMax[index];
	}

	/// <summary>
	/// Formats a slot as +15 for PLUS and UP, 15% for PER, 15 for VALUE, x1.5 for FLOAT and blank
	/// for NONE.
	/// </summary>
	void dispValue(int i) {
		switch (valueType[i]) {
		case ButtonValueType.PLUS:
		case ButtonValueType.UP:
			text_value[i].text = "+" + value[i];
			break;
		case ButtonValueType.PER:
			text_value[i].text = value[i] + "%";
			break;
		case ButtonValueType.VALUE:
			text_value[i].text = string.Empty + value[i];
			break;
		case ButtonValueType.FLOAT:
			text_value[i].text = "x" + valueF[i].ToString("0.0");
			break;
		default:
			text_value[i].text = string.Empty;
			break;
		}
	}
}
}
