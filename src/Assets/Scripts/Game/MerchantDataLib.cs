/*
 * Merchant table lookups plus a random stock of two items and a random greeting chosen by
 * language. STAGE_ITEMS rows start at the CAVE stage, so the stage value minus CAVE selects the
 * row.
 */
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

	//ステージごとの品揃え (CAVEから)
	private static readonly int[][] STAGE_ITEMS = {
		new int[]{ 1, 2, 3, 4 },
		new int[]{ 3, 4, 5, 6 },
		new int[]{ 3, 4, 5, 6, 7, 8, 9, 10 },
		new int[]{ 3, 4, 7, 8, 9, 10, 11, 12 },
		new int[]{ 3, 4, 7, 8, 9, 10, 11, 12 }
	};
	private static readonly string[] SERIF = { "いらっしゃい！", "安くしとくよ～", "何か買っていくかい？", "掘り出し物があるよ" };
	private static readonly string[] SERIF_EN = { "Welcome!", "Good prices!", "Buy something?", "I have rare items" };

	//違う品を2つ (呪いの品は1つまで)
	public int[] getIDRandom(GameCtr.StageType stage, int[] stageClearNum, bool[] stageUnlock) {
		int[] items = STAGE_ITEMS [(int)stage - (int)GameCtr.StageType.CAVE];
		int a = items [UnityEngine.Random.Range (0, items.Length)];
		int b = a;
		// Redraws b until it differs from a and the pair is not both cursed (CURSE column 1); a is
		// never redrawn.
		while (b == a || (get (a, Para.CURSE) == 1 && get (b, Para.CURSE) == 1)) {
			b = items [UnityEngine.Random.Range (0, items.Length)];
		}
		return new int[]{ a, b };
	}

	public string[] getSerifRandom(GameCtr.StageType stage, int[] stageClearNum, bool[] stageUnlock) {
		string[] ss = SaveData.english ? SERIF_EN : SERIF;
		// Returns a one-element array. Range with ints excludes the upper bound, so every line can
		// be picked.
		return new string[]{ ss [UnityEngine.Random.Range (0, ss.Length)] };
	}
}
}
