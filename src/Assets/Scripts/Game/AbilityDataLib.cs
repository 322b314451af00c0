/*
 * Names the columns of the ability table so callers can pass a Para value, which each wrapper
 * casts to its column index for the inherited getS and get lookups.
 */
namespace Game {
//特殊能力の表 (Data/Game/ability)
public class AbilityDataLib : MyDataLib {

	//列番号 (0列目はID)
	public enum Para {
		NAME = 1,
		NAME_EN,
		DESCRIPTION,
		DESCRIPTION_EN,
		TYPE_ID,		//1:回復量アップ(%) 2:スコア倍率
		CUSTOM_NUM,		//最大レベル
		DEFAULT_VALUE,
		UP_VALUE,		//1レベルごとの上昇値
		MEAT_MIN,
		MEAT_MAX
	}

	public AbilityDataLib () {
		loadT ("Data/Game/ability");
	}

	public string getS(int id, Para p){
		return getS (id, (int)p);
	}

	public int get(int id, Para p){
		return get (id, (int)p);
	}
}
}
