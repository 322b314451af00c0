/*
 * Reads the villager table and picks quests and greeting lines for a villager type. getIDRandom
 * keeps the villager's quests that are allowed at the current stage and returns two of them,
 * chosen at random.
 */
using System.Collections.Generic;

namespace Game {
//村人の表 (Data/Game/villager)
public class VillagerDataLib : MyDataLib {

	//列番号 (0列目はID)
	public enum Para {
		/// <summary>
		/// The first member is set to 1 and the rest count up from it, so each member's value is
		/// its column number.
		/// </summary>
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

	//村人ごとの依頼
	private static readonly int[][] QUESTS = { new int[]{ 1, 2, 3, 4 }, new int[]{ 5, 6, 7, 8 } };
	private static readonly string[][] SERIF = { new string[]{ "やあ", "困ってるんだ", "頼みがある" }, new string[]{ "こんにちは", "助けてください", "お願いがあるの" } };
	private static readonly string[][] SERIF_EN = { new string[]{ "Hi", "I'm in trouble", "I have a favor to ask" }, new string[]{ "Hello", "Please help me", "I have a wish" } };

	//違う依頼を2つ (UPMAXが強さ：魔王討伐は1まで、改は2まで)
	public int[] getIDRandom(GameCtr.StageType stage, int[] stageClearNum, bool[] stageUnlock, EventChara.VillagerType type) {
		List<int> ids = new List<int> ();
		foreach (int id in QUESTS [(int)type]) {
			// (int)type indexes QUESTS, so only types 0 and 1 are valid. A quest stays if its
			// UPMAX is no more than the number of steps the stage lies past CAVE.
			if (get (id, Para.UPMAX) <= (int)stage - (int)GameCtr.StageType.CAVE) {
				ids.Add (id);
			}
		}
		int a = UnityEngine.Random.Range (0, ids.Count);
		// The offset runs from 1 to Count-1, so b differs from a whenever there are two or more
		// ids. For example, with Count 4, a 3 and Range giving 2, b is (3+1+2)%4, which is 2. With
		// one id, both picks are the same quest.
		int b = (a + 1 + UnityEngine.Random.Range (0, ids.Count - 1)) % ids.Count;
		return new int[]{ ids [a], ids [b] };
	}

	public string[] getSerifRandom(GameCtr.StageType stage, int[] stageClearNum, bool[] stageUnlock, EventChara.VillagerType type) {
		string[] ss = SaveData.english ? SERIF_EN [(int)type] : SERIF [(int)type];
		return new string[]{ ss [UnityEngine.Random.Range (0, ss.Length)] };
	}
}
}
