using System.Collections.Generic;

namespace Game {
//青い異空間のステージ構成
public class StageDataAoryu {

	public class Boss {
		public int pos;
	}

	public static int STAGE_LENGTH { get { throw new System.NotImplementedException(); } } // TODO #10
	public List<Boss> boss;

	public StageDataAoryu(EnemyDataLib lib_e) { throw new System.NotImplementedException(); } // TODO #10
	public int getGround(int sindo) { throw new System.NotImplementedException(); } // TODO #10
	public int getBossID(int sindo) { throw new System.NotImplementedException(); } // TODO #10
	public int getEnemyID(int sindo) { throw new System.NotImplementedException(); } // TODO #10
	public GameCtr.EVENT_PREFABSID getEventID(int sindo) { throw new System.NotImplementedException(); } // TODO #10
}
}
