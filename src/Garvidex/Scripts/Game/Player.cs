namespace Game {
//プレイヤー
public class Player : CharacterCtr {

	private float limit;
	private float abilityRecoverPer = 1;
	private float abilityScorePer = 1;
	private int equipPower;
	private int equipGuard;
	private int onigiri;
	private int grass;
	private float poisonCount;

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

	public int getFaceIndex() { throw new System.NotImplementedException(); } // TODO #9
	public void motionAttack(int type) { throw new System.NotImplementedException(); } // TODO #9
	public void motionDead() { throw new System.NotImplementedException(); } // TODO #9
	public void setPoison(GameCtr.PoisonType type) { throw new System.NotImplementedException(); } // TODO #9
	public void recoverPoison() { throw new System.NotImplementedException(); } // TODO #9
	public bool isPoison() { throw new System.NotImplementedException(); } // TODO #9
	public bool isBigPoison() { throw new System.NotImplementedException(); } // TODO #9
	public bool upAutoRecoverPoisonTime() { throw new System.NotImplementedException(); } // TODO #9
	public float upPoisonCount() { throw new System.NotImplementedException(); } // TODO #9
}
}
