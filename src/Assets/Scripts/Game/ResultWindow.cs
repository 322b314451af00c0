/*
 * Result screen that fills its rows in init and then reveals one row every lineTime seconds from
 * Update. It plays sound 25 when a row has a record mark and 24 otherwise. Rows are queued only
 * when they apply: bonuses and time only on a clear, and rank rows only when a rank exists. The
 * window ends when button_end sets the flag that isEnd reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Game {
//結果発表
public class ResultWindow : MonoBehaviour {

	//各行（最初は非表示）
	public Text text_stage;
	public Text text_title;
	public Text text_sindo;
	public Text text_maxcombo;
	public Text text_maxultracombo;
	public Text text_bonus1;
	public Text text_bonus2;
	public Text text_score;
	public Text text_time;
	public Text text_meat;
	public Text text_rank_score;
	public Text text_rank_time;

	//記録更新マーク（最初は非表示）
	public GameObject ob_new_sindo;
	public GameObject ob_new_maxcombo;
	public GameObject ob_new_maxultracombo;
	public GameObject ob_new_score;
	public GameObject ob_new_time;
	public Text text_rank_score_up;
	public Text text_rank_time_up;

	public float lineTime = 0.3F;

	private MySound so;
	private GameData gd;
	private bool end = false;

	//順番に出す行とその更新マーク
	private List<GameObject> lines = new List<GameObject>();
	/// <summary>
	/// news runs parallel to lines and holds null for rows without a mark, so both lists share one
	/// index.
	/// </summary>
	private List<GameObject> news = new List<GameObject>();
	private int line_c = 0;
	private float wait_c = 0;

	public void init(GameData gd, MySound so, ResultData rd)
	{
		this.gd = gd;
		this.so = so;

		addLine(text_stage, GameCtr.getStageName(rd.stage), null, false);
		// The title depends only on the scene; any scene other than CLEAR shows GAME OVER.
		addLine(text_title, rd.scene == GameCtr.Scene.CLEAR ? "STAGE CLEAR!" : "GAME OVER", null, false);
		addLine(text_sindo, str("到達深度 ", "Depth ") + rd.sindo, ob_new_sindo, rd.sindo_new);
		addLine(text_maxcombo, str("最大コンボ ", "Max Combo ") + rd.maxcombo, ob_new_maxcombo, rd.maxcombo_new);
		addLine(text_maxultracombo, str("最大ウルトラコンボ ", "Max Ultra Combo ") + rd.maxultracombo, ob_new_maxultracombo, rd.maxultracombo_new);
		if (rd.scene == GameCtr.Scene.CLEAR)
		{
			addLine(text_bonus1, str("ノーミスボーナス +", "No Miss Bonus +") + rd.bonus1, null, false);
			addLine(text_bonus2, str("パーフェクトボーナス +", "Perfect Bonus +") + rd.bonus2, null, false);
		}
		addLine(text_score, str("スコア ", "Score ") + rd.score, ob_new_score, rd.score_new);
		if (rd.scene == GameCtr.Scene.CLEAR)
		{
			addLine(text_time, str("タイム ", "Time ") + gd.w.calcSecondToStrMinute(rd.time), ob_new_time, rd.time_new);
		}
		addLine(text_meat, str("肉x" + rd.meat + "入手！", "Get " + rd.meat + " Meat!"), null, false);
		if (rd.rank_score > 0)
		{
			// The UP mark is queued only for a positive rise; a rank_score_up of 0 shows the row
			// without a mark.
			addLine(text_rank_score, str("スコア " + rd.rank_score + "位", "Score Rank " + rd.rank_score), text_rank_score_up.gameObject, rd.rank_score_up > 0);
			text_rank_score_up.text = rd.rank_score_up + "UP";
		}
		if (rd.rank_time > 0)
		{
			addLine(text_rank_time, str("タイム " + rd.rank_time + "位", "Time Rank " + rd.rank_time), text_rank_time_up.gameObject, rd.rank_time_up > 0);
			text_rank_time_up.text = rd.rank_time_up + "UP";
		}
	}

	public bool isEnd()
	{
		return end;
	}

	//ホームへ
	public void button_end()
	{
		gd.seOK();
		end = true;
	}

	void addLine(Text t, string s, GameObject ob_new, bool on)
	{
		t.text = s;
		lines.Add(t.gameObject);
		// A mark is stored only when on is true, so a record that was not beaten shows no mark.
		news.Add(on ? ob_new : null);
	}

	string str(string jp, string en)
	{
		return SaveData.english ? en : jp;
	}

	//一行ずつ表示
	void Update()
	{
		if (line_c >= lines.Count)
		{
			return;
		}
		wait_c += Time.deltaTime;
		if (wait_c < lineTime)
		{
			return;
		}
		// Resetting to zero drops the leftover time, so with lineTime 0.3, nine rows take a little
		// over 2.7 seconds.
		wait_c = 0;

		lines[line_c].SetActive(true);
		if (news[line_c] != null)
		{
			news[line_c].SetActive(true);
			so.se(25);
		}
		else
		{
			so.se(24);
		}
		line_c++;
	}
}
}
