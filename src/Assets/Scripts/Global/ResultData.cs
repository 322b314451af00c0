/*
 * Holds one stage result: score, time, combo and other counters, several of them paired with a
 * _new flag, plus ranking places for score and time with their gains; rankingScoreAdd reads it to
 * build the upload.
 */
namespace Game
{
	//ステージのリザルト(セーブされる)
	public class ResultData
	{
		public GameCtr.StageType stage;
		public GameCtr.Scene scene;
		public string name = string.Empty;
		public int sindo;
		public bool sindo_new;
		public int maxcombo;
		public bool maxcombo_new;
		public int maxultracombo;
		public bool maxultracombo_new;
		public int bonus1;
		public int bonus2;
		public int score;
		public bool score_new;
		public float time;
		public bool time_new;
		public int meat;
		public int playNum;
		public int clearNum;
		public bool syura;
		public int useCharaID;
		public int rank_score;
		public int rank_score_up;
		public int rank_time;
		public int rank_time_up;
	}
}
