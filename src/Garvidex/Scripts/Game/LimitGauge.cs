using UnityEngine;

namespace Game {
//制限時間ゲージ
public class LimitGauge : MonoBehaviour {

	public void setHukidasiR() { throw new System.NotImplementedException(); } // TODO #9
	public void setHukidasiL() { throw new System.NotImplementedException(); } // TODO #9
	public void setLimitAndHp(int hp, float limit, GameObject target, GameCtr.Weak weak, bool syura) { throw new System.NotImplementedException(); } // TODO #9
	public void startGauge() { throw new System.NotImplementedException(); } // TODO #9
	public void stopGauge() { throw new System.NotImplementedException(); } // TODO #9
	public void reStartGauge() { throw new System.NotImplementedException(); } // TODO #9
	public float getGaugeNow() { throw new System.NotImplementedException(); } // TODO #9
	public void setHp(int hp) { throw new System.NotImplementedException(); } // TODO #9
	public void setWeak(GameCtr.Weak weak) { throw new System.NotImplementedException(); } // TODO #9
	public bool isRedMode() { throw new System.NotImplementedException(); } // TODO #9
	public void setRedMode() { throw new System.NotImplementedException(); } // TODO #9
	public bool isEnd() { throw new System.NotImplementedException(); } // TODO #9
	public float getPassTime() { throw new System.NotImplementedException(); } // TODO #9
	public float getPassTimeOnce() { throw new System.NotImplementedException(); } // TODO #9
	public float getRemainTime() { throw new System.NotImplementedException(); } // TODO #9
	public float getMaxTime() { throw new System.NotImplementedException(); } // TODO #9
}
}
