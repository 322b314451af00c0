using UnityEngine;

namespace Game {
//コンボ表示
public class ComboBar : MonoBehaviour {

	public void setCombo(int combo) { throw new System.NotImplementedException(); } // TODO #9
	public void setComboUltra(int combo) { throw new System.NotImplementedException(); } // TODO #9
	public void setPower(int power) { throw new System.NotImplementedException(); } // TODO #9
	public void setPer(float per) { throw new System.NotImplementedException(); } // TODO #9
	public void endCombo() { throw new System.NotImplementedException(); } // TODO #9
	public void endComboUltra() { throw new System.NotImplementedException(); } // TODO #9
	public void endPer() { throw new System.NotImplementedException(); } // TODO #9
	public void endPower() { throw new System.NotImplementedException(); } // TODO #9
}
}
