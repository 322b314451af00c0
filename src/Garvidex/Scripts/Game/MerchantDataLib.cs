namespace Game {
//商人の表 (Data/Game/merchant)
public class MerchantDataLib : MyDataLib {

	//列番号 (0列目はID)
	public enum Para {
		ITEM = 1,
		ITEM_EN,
		TYPE,
		ITEM_P,
		CURSE
	}
	public enum Type {
		SWORD = 1,
		SHIELD,
		RECOVER,
		RESURRECTION
	}

	public MerchantDataLib () {
		loadT ("Data/Game/merchant");
	}

	public string getS(int id, Para p){
		return getS (id, (int)p);
	}

	public int get(int id, Para p){
		return get (id, (int)p);
	}

	public int[] getIDRandom(GameCtr.StageType stage, int[] stageClearNum, bool[] stageUnlock) { throw new System.NotImplementedException(); } // TODO #9
	public string[] getSerifRandom(GameCtr.StageType stage, int[] stageClearNum, bool[] stageUnlock) { throw new System.NotImplementedException(); } // TODO #9
}
}
