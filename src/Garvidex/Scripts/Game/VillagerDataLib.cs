namespace Game {
//村人の表 (Data/Game/villager)
public class VillagerDataLib : MyDataLib {

	//列番号 (0列目はID)
	public enum Para {
		TYPE = 1,
		QUEST,
		QUEST_EN,
		PER,
		UPMAX,
		ENEMY_ID,
		ENEMY_ID_ZOMBIE,
		SCORE
	}
	public enum Type {
		EXTERMINATION = 1,
		EXPLORE,
		BATTLE
	}

	public VillagerDataLib () {
		loadT ("Data/Game/villager");
	}

	public string getS(int id, Para p){
		return getS (id, (int)p);
	}

	public int get(int id, Para p){
		return get (id, (int)p);
	}

	public int[] getIDRandom(GameCtr.StageType stage, int[] stageClearNum, bool[] stageUnlock, EventChara.VillagerType type) { throw new System.NotImplementedException(); } // TODO #10
	public string[] getSerifRandom(GameCtr.StageType stage, int[] stageClearNum, bool[] stageUnlock, EventChara.VillagerType type) { throw new System.NotImplementedException(); } // TODO #10
}
}
