using UnityEngine;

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

	public void disable() { throw new System.NotImplementedException(); } // TODO #9
	public void enable() { throw new System.NotImplementedException(); } // TODO #9
	public void showEnable() { throw new System.NotImplementedException(); } // TODO #9
	public void resetButtonValue() { throw new System.NotImplementedException(); } // TODO #9
	public void setLimitGauge(LimitGauge lg) { throw new System.NotImplementedException(); } // TODO #9
	public void setTexts(string[] texts) { throw new System.NotImplementedException(); } // TODO #9
	public void setText(int index, string text) { throw new System.NotImplementedException(); } // TODO #9
	public void setIcons(Icon[] icons) { throw new System.NotImplementedException(); } // TODO #9
	public void setIcon(int index, Icon icon) { throw new System.NotImplementedException(); } // TODO #9
	public void setButtonValue(int index, int id, ButtonValueType type, int value, float valueF, string text, Icon icon) { throw new System.NotImplementedException(); } // TODO #9
	public int getTapIndex() { throw new System.NotImplementedException(); } // TODO #9
	public void buttons(int index) { throw new System.NotImplementedException(); } // TODO #9
	public void upButtonValue() { throw new System.NotImplementedException(); } // TODO #9
	public int getValue(int index) { throw new System.NotImplementedException(); } // TODO #9
	public float getValueF(int index) { throw new System.NotImplementedException(); } // TODO #9
	public int getValueID(int index) { throw new System.NotImplementedException(); } // TODO #9
	public int getValueMax(int index) { throw new System.NotImplementedException(); } // TODO #9
}
}
