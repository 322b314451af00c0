/*
 * Stage layout where each data row is a section ending at the depth in column 0, with rows in
 * ascending order. The constructor collects the positions of section bosses whose enemy BOSS
 * column is 1. Each per-depth query first finds the section row.
 */
using System.Collections.Generic;

namespace Game {
//青い異空間のステージ構成 (Data/Game/aoryu: 1行が1区間、ID = 区間の最後の深度)
public class StageDataAoryu : MyDataLib {

	//列番号 (0列目はID)
	private enum Para {
		GROUND = 1,
		BOSS,		//区間の最後のボス
		ENEMY_MIN,
		ENEMY_MAX,
		EVENT_PER,	//敵の代わりにイベント
		ZOMBIE_PER	//イベントがゾンビ
	}
	public class Boss {
		public int pos;
	}

	public const int STAGE_LENGTH = 180;
	public List<Boss> boss;

	public StageDataAoryu(EnemyDataLib lib_e) {
		loadT ("Data/Game/aoryu");
		boss = new List<Boss> ();
		for (int i = 0; i < data.GetLength (0); i++) {
			int id = int.Parse (data [i, (int)Para.BOSS]);
			if (id > 0 && lib_e.get (id, EnemyDataLib.Para.BOSS) == 1) {
				Boss b = new Boss ();
				b.pos = int.Parse (data [i, 0]);
				boss.Add (b);
			}
		}
	}

	//sindoを含む区間の行
	private int part(int sindo) {
		int i = 0;
		// Scans for the first row whose end depth is at least sindo: with ends 30, 60 and 90,
		// depth 45 falls in row 1.
		while (int.Parse (data [i, 0]) < sindo) {
			i++;
		}
		return i;
	}

	private int getMap(int sindo, Para p) {
		return int.Parse (data [part (sindo), (int)p]);
	}

	public int getGround(int sindo) {
		return getMap (sindo, Para.GROUND);
	}

	public int getBossID(int sindo) {
		return sindo == int.Parse (data [part (sindo), 0]) ? getMap (sindo, Para.BOSS) : 0;
	}

	//0はイベント
	public int getEnemyID(int sindo) {
		if (UnityEngine.Random.Range (0, 100) < getMap (sindo, Para.EVENT_PER)) {
			return 0;
		}
		// Range with ints excludes the upper bound, so the +1 makes ENEMY_MAX reachable.
		return UnityEngine.Random.Range (getMap (sindo, Para.ENEMY_MIN), getMap (sindo, Para.ENEMY_MAX) + 1);
	}

	public GameCtr.EVENT_PREFABSID getEventID(int sindo) {
		return StageDataDevilLordLib.getEventRandom (getMap (sindo, Para.ZOMBIE_PER));
	}
}
}
