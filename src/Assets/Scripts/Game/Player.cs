/*
 * Player character that adds equipment bonuses, item counts, ability multipliers and poison state
 * to the shared base. Attack and defence include equipment. The poison timers add Time.deltaTime
 * on each call, so each call advances them by one frame.
 */
using UnityEngine;

namespace Game {
//プレイヤー
public class Player : CharacterCtr {

	//ステータスの顔
	public int faceIndex;
	//毒のエフェクト
	public GameObject ef_poison;

	private float limit;
	/// <summary>
	/// Multipliers start at 1 until an ability sets them.
	/// </summary>
	private float abilityRecoverPer = 1;
	private float abilityScorePer = 1;
	private int equipPower;
	private int equipGuard;
	private int onigiri;
	private int grass;
	private float poisonCount;
	private GameCtr.PoisonType poison = GameCtr.PoisonType.NONE;
	private float poisonTime;

	public string getName(){ return name; }
	public int getHpMax(){ return hpMax; }
	public int getPower(){ return power; }
	public int getGuard(){ return guard; }
	public int getEquipPower(){ return equipPower; }
	public int getEquipGuard(){ return equipGuard; }
	public void addEquipPower(int x){ equipPower += x; }
	public void addEquipGuard(int x){ equipGuard += x; }
	public void setLimit(float x){ limit = x; }
	public float getLimit(){ return limit; }
	public void setAbilityRecoverPer(float x){ abilityRecoverPer = x; }
	public float getAbilityRecoverPer(){ return abilityRecoverPer; }
	public void setAbilityScorePer(float x){ abilityScorePer = x; }
	public float getAbilityScorePer(){ return abilityScorePer; }
	public void addOnigiri(int x){ onigiri += x; }
	public int getOnigiri(){ return onigiri; }
	public void addGrass(int x){ grass += x; }
	public int getGrass(){ return grass; }
	public void setPoisonCount(float x){ poisonCount = x; }

	public int getFaceIndex(){ return faceIndex; }

	//装備込み
	public override int getAttack(){ return power + equipPower; }
	public override int getDiffence(){ return guard + equipGuard; }

	//0斬 1突 2魔
	public void motionAttack(int type){
		string[] motions = { "zan", "tuki", "magic" };
		// type indexes the trigger names, so only 0 to 2 are valid.
		anim.SetTrigger(motions[type]);
	}
	public void motionDead(){
		anim.SetTrigger("dead");
	}

	//毒
	public void setPoison(GameCtr.PoisonType type){
		poison = type;
		// Restarting the timer gives each new poisoning the full time before natural recovery;
		// recoverPoison leaves the timer as it is.
		poisonTime = 0;
		ef_poison.SetActive(true);
	}
	public void recoverPoison(){
		poison = GameCtr.PoisonType.NONE;
		ef_poison.SetActive(false);
	}
	public bool isPoison(){ return poison == GameCtr.PoisonType.NORMAL; }
	public bool isBigPoison(){ return poison == GameCtr.PoisonType.BIG; }
	//毒の時間を進めて自然回復の時間ならtrue
	public bool upAutoRecoverPoisonTime(){
		poisonTime += Time.deltaTime;
		// Stays true from the moment poisonTime reaches POISON_AUTORECOVER_TIME until setPoison
		// resets it.
		return poisonTime >= GameCtr.POISON_AUTORECOVER_TIME;
	}
	//毒ダメージまでの時間を進める
	public float upPoisonCount(){
		// Only setPoisonCount resets this count; otherwise it keeps growing.
		poisonCount += Time.deltaTime;
		return poisonCount;
	}
}
}
