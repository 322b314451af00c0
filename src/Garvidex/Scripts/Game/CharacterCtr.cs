using UnityEngine;

namespace Game {
//ゲーム内キャラクターの基底 (プレイヤー・敵・宝箱・看板・イベントキャラ)
public class CharacterCtr : MonoBehaviour {

	public bool boss;
	public bool lastboss;
	public bool eventEnemy;
	public int pos;
	public float posOffsetY;
	public Animator anim;
	public string name = string.Empty;

	protected int id;
	protected int hp;
	protected int hpMax;
	protected int power;
	protected int guard;

	public int getID(){ return id; }
	public void setID(int id){ this.id = id; }
	public void setName(string name){ this.name = name; }
	public int getHp(){ return hp; }
	public void setHpMax(int x){ hpMax = x; }
	public void setPower(int x){ power = x; }
	public void setGuard(int x){ guard = x; }

	public int getAttack() { throw new System.NotImplementedException(); } // TODO #9
	public int getDiffence() { throw new System.NotImplementedException(); } // TODO #9
	public bool isDead() { throw new System.NotImplementedException(); } // TODO #9
	public bool isZombie() { throw new System.NotImplementedException(); } // TODO #9
	public int recoverPer(int per) { throw new System.NotImplementedException(); } // TODO #9
	public void damage(int damage) { throw new System.NotImplementedException(); } // TODO #9
	public void shake() { throw new System.NotImplementedException(); } // TODO #9
	public void motionAttack() { throw new System.NotImplementedException(); } // TODO #9
	public void motionHuttobi() { throw new System.NotImplementedException(); } // TODO #9
}
}
