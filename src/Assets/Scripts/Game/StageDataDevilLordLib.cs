/*
 * Stage layout read from a table chosen by level. The first row holds common values read by ID
 * through get, and each later row is a section ending at the depth in column 0. A depth maps to
 * its section for ground, a board at the section's first depth and a boss at its last. Enemies
 * come from unlocked stages, and events come from a static picker that the other stage layout also
 * uses.
 */
using System.Collections.Generic;

namespace Game {
//魔王討伐のステージ構成 (Data/Game/devillord{レベル})
//1行目(ID 1)は共通、2行目からは区間 (ID = 区間の最後の深度)
public class StageDataDevilLordLib : MyDataLib {

	//列番号 (0列目はID)
	public enum CommonPara {
		SINDO = 1,
		LASTBOSS,
		GOLDSLIME_PER,
		GOLDSLIME_NUM
	}
	//区間の列番号
	private enum MapPara {
		GROUND = 1,
		BOARD,		//区間の最初の看板
		BOSS,		//区間の最後のボス
		EVENT_PER,	//敵の代わりにイベント
		ZOMBIE_PER	//イベントがゾンビ
	}
	public class Boss {
		public int pos;
	}

	public List<Boss> boss;

	//解放したステージの敵 (平原,森,洞窟)
	private static readonly int[][] STAGE_ENEMY = { new int[]{ 1, 2 }, new int[]{ 5, 6, 7 }, new int[]{ 10, 11, 12 } };
	private static readonly GameCtr.EVENT_PREFABSID[] EVENTS = {
		GameCtr.EVENT_PREFABSID.BOX, GameCtr.EVENT_PREFABSID.FAKE, GameCtr.EVENT_PREFABSID.MIMIC, GameCtr.EVENT_PREFABSID.MERCHANT,
		GameCtr.EVENT_PREFABSID.PRIEST, GameCtr.EVENT_PREFABSID.VILLAGER_MAN, GameCtr.EVENT_PREFABSID.VILLAGER_GIRL, GameCtr.EVENT_PREFABSID.FAIRY
	};

	public StageDataDevilLordLib(int level, EnemyDataLib lib_e) {
		loadT ("Data/Game/devillord" + level);
		boss = new List<Boss> ();
		// Starts at row 1 to skip the common row; only bosses whose BOSS column is 1 are listed.
		for (int i = 1; i < data.GetLength (0); i++) {
			int id = int.Parse (data [i, (int)MapPara.BOSS]);
			if (id > 0 && lib_e.get (id, EnemyDataLib.Para.BOSS) == 1) {
				Boss b = new Boss ();
				b.pos = int.Parse (data [i, 0]);
				boss.Add (b);
			}
		}
	}

	public int get(int id, CommonPara p) {
		return get (id, (int)p);
	}

	//sindoを含む区間の行
	private int part(int sindo) {
		int i = 1;
		while (int.Parse (data [i, 0]) < sindo) {
			i++;
		}
		return i;
	}

	private int getMap(int sindo, MapPara p) {
		return int.Parse (data [part (sindo), (int)p]);
	}

	public int getGround(int sindo) {
		return getMap (sindo, MapPara.GROUND);
	}

	public int getBoardID(int sindo) {
		int i = part (sindo);
		// A section starts one past the previous row's end, or at 1 for the first section: with
		// ends 20 and 40, depth 21 gets the second section's board.
		int start = i == 1 ? 1 : int.Parse (data [i - 1, 0]) + 1;
		return sindo == start ? getMap (sindo, MapPara.BOARD) : 0;
	}

	public int getBossID(int sindo) {
		return sindo == int.Parse (data [part (sindo), 0]) ? getMap (sindo, MapPara.BOSS) : 0;
	}

	//0はイベント
	public int getEnemyID(int sindo, bool[] stageUnlock) {
		if (UnityEngine.Random.Range (0, 100) < getMap (sindo, MapPara.EVENT_PER)) {
			return 0;
		}
		List<int> ids = new List<int> ();
		for (int i = 0; i < STAGE_ENEMY.Length; i++) {
			// Each unlocked stage from PLAIN onward adds its enemy IDs; with the first and third
			// unlocked, the pool is 1, 2, 10, 11, 12.
			if (stageUnlock [(int)GameCtr.StageType.PLAIN + i]) {
				ids.AddRange (STAGE_ENEMY [i]);
			}
		}
		return ids [UnityEngine.Random.Range (0, ids.Count)];
	}

	public GameCtr.EVENT_PREFABSID getEventID(int sindo) {
		return getEventRandom (getMap (sindo, MapPara.ZOMBIE_PER));
	}

	//イベントをひとつ (商人・神父・村人はzombiePer%でゾンビ)
	public static GameCtr.EVENT_PREFABSID getEventRandom(int zombiePer) {
		GameCtr.EVENT_PREFABSID e = EVENTS [UnityEngine.Random.Range (0, EVENTS.Length)];
		if (e >= GameCtr.EVENT_PREFABSID.MERCHANT && e <= GameCtr.EVENT_PREFABSID.VILLAGER_GIRL && UnityEngine.Random.Range (0, 100) < zombiePer) {
			// Moves the event to its zombie counterpart, which requires the zombie values to keep
			// the same order and spacing as MERCHANT through VILLAGER_GIRL.
			e += GameCtr.EVENT_PREFABSID.MERCHANT_Z - GameCtr.EVENT_PREFABSID.MERCHANT;
		}
		return e;
	}
}
}
