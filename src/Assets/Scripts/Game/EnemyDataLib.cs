/*
 * Column indices for the enemy table; each wrapper casts Para to its index for the inherited
 * lookups, and BOSS holds 0, 1 or 2.
 */
namespace Game {
//敵の表 (Data/Game/enemy)
public class EnemyDataLib : MyDataLib {

	//列番号 (0列目はID)
	public enum Para {
		NAME = 1,
		NAME_EN,
		PREFAB_ID,
		WEAK,		//GameCtr.Weak
		BOSS,		//0:通常 1:ボス 2:ラストボス
		EVENT,
		KILLNUM,
		MISSOKNUM,
		KILLNUM_PLAYER,
		STRONG,
		SCORE
	}

	public EnemyDataLib () {
		loadT ("Data/Game/enemy");
	}

	public string getS(int id, Para p){
		return getS (id, (int)p);
	}

	public int get(int id, Para p){
		return get (id, (int)p);
	}
}
}
