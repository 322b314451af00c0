/*
 * Saved ranking state: the user's name and one RankingData per board. The constructor creates 17
 * entries, indexes 0 to 16. Each entry keeps the last fetched tables, the rank and score with
 * their previous values, and an error flag.
 */
using System.Collections.Generic;

//ランキングのセーブ情報
public class SimpleRankingData
{
	public class RankingData
	{
		//順位表示制限の日付
		public string limit_lastday = string.Empty;
		//上位と自分周辺の表(改行とタブ区切り)
		public string rankingdata = string.Empty;
		public string rankingdataMy = string.Empty;
		public int entryNum;
		public int rank;
		public int lastRank;
		public int score;
		public int lastScore;
		public bool error;
	}

	//0:総合 1:総合スコア 2:総合タイム 3～:ステージごとのスコア、タイム
	public List<RankingData> rankData = new List<RankingData>();
	public string userName = string.Empty;
	public string limit_lastday = string.Empty;

	public SimpleRankingData()
	{
		for (int i = 0; i < 17; i++) {
			rankData.Add (new RankingData ());
		}
	}
}
