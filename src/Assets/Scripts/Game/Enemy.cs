/*
 * Enemy whose real weakness is resolved from weakType on first use, because weakType is assigned
 * after creation. A RANDOM weakness moves to another attack type on each hit, and the last boss
 * explosion repeats sounds and shakes before removal.
 */
using UnityEngine;

namespace Game {
//敵
public class Enemy : CharacterCtr {

	public WeakIcon weakicon;
	public GameCtr.Weak weakType;
	public GameCtr.Weak weak;
	public bool mimic;
	public bool goldslime;
	public int lastBossBomID;

	private MyWork w;
	//weakを決めたか (weakTypeは生成後に入るので最初に使う時に決める)
	private bool weakSet;
	//ラストボスの爆発
	private float bomTime;
	private float bomC;
	private int bomID;

	void Awake(){
		w = gameObject.AddComponent<MyWork>();
	}

	//表示する弱点
	public GameCtr.Weak getWeak(){
		checkWeak();
		if (weakType == GameCtr.Weak.QUESTION || weakType == GameCtr.Weak.NONE) {
			return weakType;
		}
		return weak;
	}

	public bool isWeak(GameCtr.Weak attack){
		checkWeak();
		if (weakType == GameCtr.Weak.NONE) {
			return true;
		}
		return attack == weak;
	}

	private void checkWeak(){
		if (weakSet) {
			return;
		}
		weakSet = true;
		if ((int)weakType <= (int)GameCtr.Weak.MAGIC) {
			weak = weakType;
		} else {
			// Types above MAGIC take a value from w.random(3) as the real weakness, while getWeak
			// still shows QUESTION or NONE as they are.
			weak = (GameCtr.Weak)w.random(3);
		}
		//NONEは弱点なし (アイコンなし)
		if (weakType == GameCtr.Weak.NONE) {
			weakIconOff();
		} else {
			weakicon.setIcon(getWeak());
		}
	}

	//ランダムは当たるたびに弱点が変わる
	public override void damage(int damage){
		base.damage(damage);
		if (weakType == GameCtr.Weak.RANDOM) {
			checkWeak();
			// Shifts by 1 plus the draw, so a draw of 0 or 1 always lands on a different type:
			// weak 2 with a draw of 1 gives (2+1+1)%3 = 1.
			weak = (GameCtr.Weak)(((int)weak + 1 + w.random(2)) % 3);
			weakicon.setIcon(weak);
		}
	}

	public void weakIconOff(){
		weakicon.gameObject.SetActive(false);
	}

	//ラストボスの爆発 bomID:爆発音(bom1～3 = se 2～4)
	public void lastbossBom(int bomID){
		this.bomID = bomID;
		// With bomC at zero, the first burst fires on the next frame. One burst every 0.4 s over 2
		// s gives about five.
		bomTime = 2.0F;
		bomC = 0;
	}

	protected override void Update(){
		base.Update();
		if (bomTime <= 0) {
			return;
		}
		bomTime -= Time.deltaTime;
		bomC -= Time.deltaTime;
		if (bomC <= 0) {
			bomC = 0.4F;
			GameCtr.so.se(1 + bomID);
			shake();
		}
		if (bomTime <= 0) {
			Destroy(gameObject);
		}
	}
}
}
