/*
 * Character table columns and typed wrappers, including getF for decimal cells. DESCRIPTION_EN is
 * pinned to 15 because columns 12 to 14 hold ability IDs.
 */
namespace Game {
//キャラクターの表 (Data/Game/playercharacter)
public class PlayerCharacterDataLib : MyDataLib {

	//列番号 (0列目はID、12～14列目は特殊能力ID 0はなし)
	public enum Para {
		NAME = 1,
		NAME_EN,
		HP,
		HP_MAX,
		LIMIT,
		LIMIT_MAX_ADD,
		POWER,
		GUARD,
		MEAT_BUY,		//使用可能にする肉
		MEAT_Q,			//情報解禁の肉 0なら最初から情報解禁
		DESCRIPTION,
		DESCRIPTION_EN = 15
	}

	public PlayerCharacterDataLib () {
		loadT ("Data/Game/playercharacter");
	}

	public string getS(int id, Para p){
		return getS (id, (int)p);
	}

	public int get(int id, Para p){
		return get (id, (int)p);
	}

	public float getF(int id, Para p){
		return getF (id, (int)p);
	}
}
}
