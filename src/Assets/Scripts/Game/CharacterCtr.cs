/*
 * Shared base for characters on the track: it keeps HP, attack and guard, applies damage and
 * percentage healing, and plays hit, attack and knock-away motions. Subclasses that override
 * Update must call base.Update so the knock-away flight keeps running.
 */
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
	//ゾンビ (509-512)
	public bool zombie;

	protected int id;
	protected int hp;
	protected int hpMax;
	protected int power;
	protected int guard;

	//ふっとび中
	private bool huttobi;
	private float huttobiTime;

	public int getID(){ return id; }
	public void setID(int id){ this.id = id; }
	public void setName(string name){ this.name = name; }
	public int getHp(){ return hp; }
	public void setHpMax(int x){ hpMax = x; }
	public void setPower(int x){ power = x; }
	public void setGuard(int x){ guard = x; }

	public virtual int getAttack(){ return power; }
	public virtual int getDiffence(){ return guard; }
	public bool isDead(){ return hp <= 0; }
	public bool isZombie(){ return zombie; }

	//最大HPのper%回復 回復した量を返す
	public int recoverPer(int per){
		// Heals an integer percentage of max HP, capped at max: hpMax 200 and per 15 add 30, but
		// from 190 HP only 10 is added and returned.
		int before = hp;
		hp += hpMax * per / 100;
		if (hp > hpMax) {
			hp = hpMax;
		}
		return hp - before;
	}

	public virtual void damage(int damage){
		// HP is clamped at zero, and isDead treats zero as dead.
		hp -= damage;
		if (hp < 0) {
			hp = 0;
		}
	}

	//ダメージで揺れて赤く点滅 (エフェクトはanimと同じ物に付いている)
	public void shake(){
		// Both effect components are looked up on anim's object, so they must be attached there.
		GOEffectShake s = anim.GetComponent<GOEffectShake>();
		s.enabled = true;
		s.setTime(0.3F);
		SpriteEffect.BlinkColor b = anim.GetComponent<SpriteEffect.BlinkColor>();
		b.enabled = true;
		b.play();
	}

	public void motionAttack(){
		anim.SetTrigger("attack");
	}

	//ふっとんで消える
	public void motionHuttobi(){
		huttobi = true;
		anim.SetTrigger("huttobi");
	}

	protected virtual void Update(){
		if (!huttobi) {
			return;
		}
		// Flies up and forward while spinning two turns per second, and the object is destroyed
		// after one second.
		transform.position += new Vector3(0, 8, 15) * Time.deltaTime;
		transform.Rotate(new Vector3(0, 0, 720 * Time.deltaTime));
		huttobiTime += Time.deltaTime;
		if (huttobiTime >= 1.0F) {
			Destroy(gameObject);
		}
	}
}
}
