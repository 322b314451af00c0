using System.Collections.Generic;

namespace Game {
//魔王討伐のステージ構成
public class StageDataDevilLordLib {

	//列番号 (0列目はID)
	public enum CommonPara {
		SINDO = 1,
		LASTBOSS,
		GOLDSLIME_PER,
		GOLDSLIME_NUM
	}
	public class Boss {
		public int pos;
	}

	public List<Boss> boss;

	public StageDataDevilLordLib(int level, EnemyDataLib lib_e) { throw new System.NotImplementedException(); } // TODO #10
	public int get(int id, CommonPara p) { throw new System.NotImplementedException(); } // TODO #10
	public int getGround(int sindo) { throw new System.NotImplementedException(); } // TODO #10
	public int getBoardID(int sindo) { throw new System.NotImplementedException(); } // TODO #10
	public int getBossID(int sindo) { throw new System.NotImplementedException(); } // TODO #10
	public int getEnemyID(int sindo, bool[] stageUnlock) { throw new System.NotImplementedException(); } // TODO #10
	public GameCtr.EVENT_PREFABSID getEventID(int sindo) { throw new System.NotImplementedException(); } // TODO #10
}
}
