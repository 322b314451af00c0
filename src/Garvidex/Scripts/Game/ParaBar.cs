using UnityEngine;

namespace Game {
//プレイヤーのステータス表示
public class ParaBar : MonoBehaviour {

	public void init(int hp, int hpMax, string name, int faceIndex, int power, int equipPower, int guard, int equipGuard) { throw new System.NotImplementedException(); } // TODO #9
	public void onFaceBlink() { throw new System.NotImplementedException(); } // TODO #9
	public void setHp(int hp) { throw new System.NotImplementedException(); } // TODO #9
	public void setPower(int power, int equipPower) { throw new System.NotImplementedException(); } // TODO #9
	public void setGuard(int guard, int equipGuard) { throw new System.NotImplementedException(); } // TODO #9
	public void onPoison() { throw new System.NotImplementedException(); } // TODO #9
	public void onBigPoison() { throw new System.NotImplementedException(); } // TODO #9
	public void offPoison() { throw new System.NotImplementedException(); } // TODO #9
	public void ef_recover(int recover) { throw new System.NotImplementedException(); } // TODO #9
	public void setOnigiri(int num) { throw new System.NotImplementedException(); } // TODO #9
	public void setHukkatu(int num) { throw new System.NotImplementedException(); } // TODO #9
}
}
