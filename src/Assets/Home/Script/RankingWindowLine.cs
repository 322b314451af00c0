/*
 * Fills one row of a ranking list from a string array of per-player fields indexed by DataPara,
 * and shows a detail popup when the row is tapped. Start finds the home canvas and GameData, adds
 * a MyWork helper used to format times, and blanks the row. setData colours the row, picks a rank
 * or own-entry sprite, formats the main score by ScoreType, and fills the sub panel for NORMAL
 * rows. The accepted array stays in data so button can later read combo and play counts from it.
 */
using UnityEngine;

namespace Home
{
	public class RankingWindowLine : MonoBehaviour 
	{
		/// <summary>
		/// Selects which field is the main number and how it is formatted; TIME_HOUR goes through
		/// calcSecondToStr instead of calcSecondToStrMinute.
		/// </summary>
		public enum ScoreType
		{
			NONE = 0,
			SCORE = 1,
			TIME = 2,	//このTIMEは分秒です。
			TIME_HOUR = 3,
		};

		private MyWork w;
		private GameData gd;
		private Canvas canvas;

		public RankingIcon.Type type = RankingIcon.Type.NONE;
		public ScoreType scoreType = ScoreType.NONE;
		public UnityEngine.UI.Image img_back;
		public UnityEngine.UI.Text text_rank;
		public UnityEngine.UI.Image img_rankOkan;
		public Sprite[] sprites_okan;
		public UnityEngine.UI.Text text_name;
		public UnityEngine.UI.Text text_score;
		public GameObject ob_sub;
		public UnityEngine.UI.Text text_useCharaName;
		public UnityEngine.UI.Text text_sindo;
		public UnityEngine.UI.Image img_timeIcon;
		public Sprite[] sprites_time;
		public UnityEngine.UI.Text text_subScore;
		public GameObject ob_syura;

		/// <summary>
		/// Row fields from the last accepted setData call; null when the row is empty, which makes
		/// button show nothing.
		/// </summary>
		private string[] data;
		public enum DataPara
		{
			NAME = 0,
			USERID,
			UPDAY,
			UPNUM,
			BASESCORE,
			SCORE,
			TIME,
			SINDO,
			COMBO,
			ULTRACOMBO,
			PLAYNUM,
			CLEARNUM,
			USECHARAID,
			SYURA,
		};

		private void Start()
		{
			canvas = GameObject.Find("CanvasHome").GetComponent<Canvas>();
			gd = GameObject.Find("GameData").GetComponent<GameData>();
			w = this.gameObject.AddComponent<MyWork>();

			setNoData();
		}

		private void Update() 
		{
		}

		public void setNoData()
		{
			// A grey translucent background marks an empty row; setData switches to white with the
			// same alpha.
			img_back.color = new Color(133.0f / 255.0f, 133.0f / 255.0f, 133.0f / 255.0f, 0.68235296f);
			text_rank.text = "-----";
			img_rankOkan.enabled = false;
			text_name.text = "-----";
			text_score.text = "-----";
			ob_sub.SetActive(false);

		}

		public void setData(RankingIcon.Type type, ScoreType scoretype, int rank, string[] data)
		{
			this.type = type;
			this.scoreType = scoretype;
			this.data = data;

			// An array shorter than 2 or with an empty user ID counts as no entry: data is cleared
			// and the row keeps whatever setNoData drew.
			if(data.Length < 2 || data[(int)DataPara.USERID].Length < 1)
			{
				this.data = null;
				return;
			}

			img_back.color = new Color(1,1,1, 0.68235296f);
			text_rank.text = string.Empty + rank;

			// Ranks 1 to 3 use sprites_okan[0..2], so rank 2 picks sprites_okan[1].
			if(rank <= 3)
			{
				img_rankOkan.sprite = sprites_okan[rank-1];
				img_rankOkan.enabled = true;
			}

			// A row whose name equals the saved user name gets sprites_okan[3] and a light blue
			// background, replacing any top-three sprite.
			if(getDStr(data, DataPara.NAME).Equals(gd.sd.rankData.userName))
			{
				img_rankOkan.sprite = sprites_okan[3];
				img_rankOkan.enabled = true;
				img_back.color = new Color(139.0f / 255.0f, 207.0f / 255.0f, 1.0f, 0.68235296f);
			}
			text_name.text = getDStr(data, DataPara.NAME);

			if(scoreType == ScoreType.SCORE)
			{
				text_score.text = string.Empty + getD(data, DataPara.SCORE);
			}
			else if(scoreType == ScoreType.TIME)
			{
				// TIME is stored in hundredths of a second: 12345 becomes 123.45 seconds before
				// formatting.
				text_score.text = w.calcSecondToStrMinute((float)getD(data, DataPara.TIME) / 100.0f);
			}
			else if(scoreType == ScoreType.TIME_HOUR)
			{
				text_score.text = w.calcSecondToStr((float)getD(data, DataPara.TIME) / 100.0f);
			}

			if(type == RankingIcon.Type.NORMAL)
			{
				if(!SaveData.english)
				{
					text_useCharaName.text = gd.lib_p.getS(getD(data, DataPara.USECHARAID), Game.PlayerCharacterDataLib.Para.NAME);
				}
				else
				{
					text_useCharaName.text = gd.lib_p.getS(getD(data, DataPara.USECHARAID), Game.PlayerCharacterDataLib.Para.NAME_EN);
				}
				text_sindo.text = string.Empty + getD(data, DataPara.SINDO);

				// Score rankings show the time as the sub value with the first time icon; time
				// rankings show the score with the second.
				if(scoreType == ScoreType.SCORE)
				{
					// A stored time of 0 is shown as dashes rather than as a formatted zero.
					if(getD(data, DataPara.TIME) == 0)
					{
						text_subScore.text = "-----";
					}
					else
					{
						text_subScore.text = w.calcSecondToStrMinute((float)getD(data, DataPara.TIME) / 100.0f);
					}

					img_timeIcon.sprite = sprites_time[0];
				}
				else
				{
					text_subScore.text = string.Empty + getD(data, DataPara.SCORE);
					img_timeIcon.sprite = sprites_time[1];
				}

				if(getD(data, DataPara.SYURA) == 0)
				{
					ob_syura.SetActive(false);
				}
				else
				{
					ob_syura.SetActive(true);
				}

				ob_sub.SetActive(true);
			}
		}

		public string getDStr(DataPara p)
		{
			return data[(int)p];
		}
		/// <summary>
		/// These overloads read the stored data array; int.Parse throws if the field is not an
		/// integer.
		/// </summary>
		public int getD(DataPara p)
		{
			return int.Parse(getDStr(data, p));
		}
		public string getDStr(string[] data, DataPara p)
		{
			return data[(int)p];
		}
		public int getD(string[] data, DataPara p)
		{
			return int.Parse(getDStr(data, p));
		}

		public void button()
		{
			gd.seSelect();

			// The select sound plays even when the row is empty.
			if(data == null)
			{
				return;
			}

			string str = string.Empty;
			if(!SaveData.english)
			{
				str = string.Concat(
					"ｺﾝﾎﾞ:", getD(DataPara.COMBO),
				    "   ｳﾙﾄﾗｺﾝﾎﾞ:", getD(DataPara.ULTRACOMBO),
				    "   ｽﾃｰｼﾞﾌﾟﾚｲ回数:", getD(DataPara.PLAYNUM),
				    "   ｽﾃｰｼﾞｸﾘｱ回数:", getD(DataPara.CLEARNUM));
			}
			else
			{
				str = string.Concat(
					"Combo:", getD(DataPara.COMBO),
				    "   UltraCombo:", getD(DataPara.ULTRACOMBO),
				    "   StagePlay:", getD(DataPara.PLAYNUM),
				    "   StageClear:", getD(DataPara.CLEARNUM));
			}

			Home.makeInfo(str, null, null, null, canvas, gd);
		}		
	}
}
