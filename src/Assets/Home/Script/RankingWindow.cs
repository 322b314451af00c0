/*
 * Drives a ranking popup on the home canvas through a per-frame state machine: fade-in wait, two
 * server requests (top entries, then the entries around the player's own rank), filling the labels
 * and line rows, then idling until cancel fades it out and deactivates it. The caller passes the
 * ranking slot through init and polls isEnd. Server replies are stored in the shared save data
 * under that slot, so a later open inside the display limit can show the stored lists without any
 * request. Each Update runs the current state's loop, applies any queued state change, then
 * advances the timer.
 */
using UnityEngine;
using SimpleJSON;

namespace Home
{
	public class RankingWindow : MonoBehaviour 
	{
		/// <summary>
		/// Index into gd.sd.rankData.rankData; it must be set through init before the IN wait ends,
		/// because SENDINIT reads it.
		/// </summary>
		private int rankingIndex = -1;

		public void init(int rankingIndex)
		{
			initTool();

			this.rankingIndex = rankingIndex;
		}

		/// <summary>
		/// Reaches true only after the cancel button has run the OUT fade and the GameObject has
		/// been deactivated.
		/// </summary>
		public bool isEnd()
		{
			if(scene == Scene.END)
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// gd, w and canvas are looked up lazily by initTool, so any public entry point can run
		/// before Start.
		/// </summary>
		private GameData gd;
		private MyWork w;
		private Canvas canvas;
		public UnityEngine.UI.Text text_stageName;
		public UnityEngine.UI.Text text_rankingName;
		public UnityEngine.UI.Text text_entryNum;
		public UnityEngine.UI.Text text_name;
		public UnityEngine.UI.Text text_score;
		public UnityEngine.UI.Image img_scoreIcon;
		public Sprite[] sprites_scoreIcon;
		public UnityEngine.UI.Text text_rank;
		public RankingWindowLine[] line_top;
		public RankingWindowLine[] line_my;
		public GOEffectFadeOutNormalToThin ef_out;
		private SimpleRanking rCGI;
		private GameObject ob_loading;

		private void Start()
		{
			initTool();
			setNoData();
			changeScene(Scene.IN);
		}

		/// <summary>
		/// Only queues the change; sceneInit applies it later in the same Update, so the new
		/// state's init runs before its first loop on the following frame.
		/// </summary>
		private void changeScene(Scene scene)
		{
			nextScene = scene;
		}

		/// <summary>
		/// Starts a countdown that waitLoop advances by Time.deltaTime; wait_on stays true until
		/// time seconds have built up.
		/// </summary>
		private void setWait(float time)
		{
			wait_time = time;
			wait_c = 0;
			wait_on = true;
		}

		private bool isWaitEnd()
		{
			if(wait_on)
			{
				return false;
			}

			return true;
		}

		private float wait_time = 0;
		private float wait_c = 0;
		private bool wait_on = false;

		private void waitLoop()
		{
			if(!wait_on)
			{
				return;
			}

			wait_c += Time.deltaTime;
			if(wait_c >= wait_time)
			{
				wait_on = false;
			}
		}

		private enum Scene
		{
			NONE = 0,
			IN = 1,
			SENDINIT = 2,
			RECEIVEWAIT = 3,
			SENDINIT2 = 4,
			RECEIVEWAIT2 = 5,
			SET = 6,
			WAIT = 7,
			OUT = 8,
			END = 9,
		};
		private Scene scene = Scene.NONE;
		private Scene nextScene = Scene.NONE;

		private void initTool()
		{
			// Guarded on gd so MyWork is added to this GameObject only once, even though Start,
			// init, setNoData and setData all call this.
			if(gd == null)
			{
				gd = GameObject.Find("GameData").GetComponent<GameData>();
				w = this.gameObject.AddComponent<MyWork>();
				canvas = GameObject.Find("CanvasHome").GetComponent<Canvas>();
			}
		}

		/// <summary>
		/// A changeScene made by a loop is applied in the same frame; a setWait made by an init
		/// starts counting in that same frame too.
		/// </summary>
		private void Update() 
		{
			sceneLoop();
			sceneInit();
			waitLoop();
		}

		/// <summary>
		/// Placeholders stay visible whenever setInit finds too little stored data and skips
		/// setData.
		/// </summary>
		public void setNoData()
		{
			initTool();

			text_stageName.text = "-----";
			text_rankingName.text = "-----";
			text_entryNum.text = "-----";
			text_name.text = "-----";
			text_score.text = "-----";
			text_rank.text = "-----";
		}

		public void setData(Game.GameCtr.StageType stage, RankingIcon.Type rankingType, int entrynum, string myName, RankingWindowLine.ScoreType scoreType, int score, int rank, string rankingdata, string rankingdataMy)
		{
			initTool();

			text_stageName.text = Game.GameCtr.getStageName(stage);
			if(text_stageName.text == null)
			{
				text_stageName.text = string.Empty;
			}
			// Score values are hundredths of a second for time types: 12345 becomes 123.45 seconds
			// before formatting.
			text_rankingName.text = Game.GameCtr.getRankingName(stage, rankingType, scoreType);
			text_entryNum.text = string.Empty + entrynum;
			text_name.text = gd.sd.rankData.userName;
			if(scoreType == RankingWindowLine.ScoreType.SCORE)
			{
				text_score.text = string.Empty + score;
				img_scoreIcon.sprite = sprites_scoreIcon[0];
			}
			else
			{
				img_scoreIcon.sprite = sprites_scoreIcon[1];
				if(scoreType == RankingWindowLine.ScoreType.TIME)
				{
					text_score.text = w.calcSecondToStrMinute((float)score / 100.0f);
				}
				else
				{
					text_score.text = w.calcSecondToStr((float)score / 100.0f);
				}
			}
			text_rank.text = string.Empty + rank;
			if(!SaveData.english)
			{
				text_rank.text += "位";
			}
			else
			{
				text_rank.text = "Rank" + text_rank.text;
			}

			string[] slinesTop = rankingdata.Split('\n');
			// At most 30 top rows are filled, matching the 1..30 range requested in sendinitInit;
			// row i is labelled rank i+1.
			for(int i = 0; i < slinesTop.Length && i < 30; ++i)
			{
				line_top[i].setData(rankingType, scoreType, i+1, slinesTop[i].Split('\t'));
			}

			string[] slinesMy = rankingdataMy.Split('\n');
			// The around-me list begins ten places above the player, clamped at 1: rank 25 labels
			// rows from 15, rank 4 labels rows from 1.
			int index = rank - 10;
			if(index < 1)
			{
				index = 1;
			}
			// Up to 21 rows: ten above, the player, ten below, the same span sendinit2Init
			// requests.
			for(int i = 0; i < slinesMy.Length && i < 10+10+1; ++i)
			{
				line_my[i].setData(rankingType, scoreType, index+i, slinesMy[i].Split('\t'));
			}
		}

		/// <summary>
		/// Runs a state's init only once, on the first Update where nextScene differs from scene.
		/// </summary>
		private void sceneInit()
		{
			if(scene == nextScene)
			{
				return;
			}
			scene = nextScene;

			switch(scene)
			{
			case Scene.IN:
				inInit();
				break;
			case Scene.SENDINIT:
				sendinitInit();
				break;
			case Scene.RECEIVEWAIT:
				receivewaitInit();
				break;
			case Scene.SENDINIT2:
				sendinit2Init();
				break;
			case Scene.RECEIVEWAIT2:
				receivewait2Init();
				break;
			case Scene.SET:
				setInit();
				break;
			case Scene.WAIT:
				waitwaitInit();
				break;
			case Scene.OUT:
				outInit();
				break;
			case Scene.END:
				endInit();
				break;
			default:
				break;
			}
		}

		private void sceneLoop()
		{
			switch(scene)
			{
			case Scene.IN:
				inLoop();
				break;
			case Scene.SENDINIT:
				sendinitLoop();
				break;
			case Scene.RECEIVEWAIT:
				receivewaitLoop();
				break;
			case Scene.SENDINIT2:
				sendinit2Loop();
				break;
			case Scene.RECEIVEWAIT2:
				receivewait2Loop();
				break;
			case Scene.SET:
				setLoop();
				break;
			case Scene.WAIT:
				waitwaitLoop();
				break;
			case Scene.OUT:
				outLoop();
				break;
			case Scene.END:
				endLoop();
				break;
			default:
				break;
			}
		}

		private void inInit()
		{
			setWait(0.2f);
		}
		
		private void inLoop()
		{
			if(isWaitEnd())
			{
				changeScene(Scene.SENDINIT);
			}
		}

		private void sendinitInit()
		{
			//ﾗﾝｷﾝｸﾞ表示制限の更新日時を見てそれが経過していたら情報を取りに行く。
			//指定日時は期間バイナリではなくwindowを開く度に他の人の情報を取れないようにするのが目的なので…。

			//残り時間の無い場合はスルー（ﾃﾞﾊﾞｯｸﾞ）
			if(!GameData.DEBUG)
			{
				// When a display limit is stored and isOverTimeDay reports false, no request is
				// made and the stored lists are shown instead. Under GameData.DEBUG this shortcut
				// is skipped and every open fetches.
				if(gd.sd.rankData.rankData[rankingIndex].limit_lastday.Length > 0 &&
				   !w.isOverTimeDay(ref gd.sd.rankData.rankData[rankingIndex].limit_lastday))
				{
					gd.save();	//一応

					changeScene(Scene.SET);
					return;
				}
			}

			if(gd.sd.rankData.rankData[rankingIndex].limit_lastday.Length == 0)
			{
				w.isOverTimeDay(ref gd.sd.rankData.rankData[rankingIndex].limit_lastday);	//初日は次回から中身が入る。
				gd.save();
			}
			//次回からは更新情報を取りに行くマン。

			//ﾛｰﾃﾞｨﾝｸﾞﾏｰｸの出現
			ob_loading = (GameObject)Instantiate(w.loadR("Prefabs/Home/nowloading"));
			ob_loading.transform.SetParent(canvas.transform);
			ob_loading.transform.localPosition = Vector3.zero;
			ob_loading.transform.localScale = Vector3.one;
			ob_loading.SetActive(true);

			//情報取ってくるｱｸｼｮﾝ
			rCGI = new SimpleRanking();
			rCGI.init(gd, gd.sd.rankData, null);

			// First request: ranks 1 to 30 for this slot.
			rCGI.rankingInfoGet(rankingIndex, 1, 30);

			changeScene(Scene.RECEIVEWAIT);
		}

		private void sendinitLoop()
		{
		}

		private void receivewaitInit()
		{
		}
		
		private void receivewaitLoop()
		{
			// NEUTRAL means the request is still pending; any other result ends this wait.
			SimpleRanking.Result result = rCGI.checkEnd();
			if(result != SimpleRanking.Result.NEUTRAL)
			{
				if(result == SimpleRanking.Result.OK)
				{
					Json data = rCGI.getDownData();

					SimpleRankingData.RankingData rdata = gd.sd.rankData.rankData[rankingIndex];
					rdata.rankingdata = data.getStr("top");
					rdata.entryNum = data.getInt("num");
					rdata.error = false;
				}
				else
				{
					// A failed top request still goes on to the second request; only the error
					// flag records the failure.
					gd.sd.rankData.rankData[rankingIndex].error = true;
				}
				changeScene(Scene.SENDINIT2);
			}
		}
		
		private void sendinit2Init()
		{
			// Uses the rank stored in save data, so the window spans ten places either side: rank
			// 25 asks for 15 to 35.
			int s = gd.sd.rankData.rankData[rankingIndex].rank-10;
			int e = gd.sd.rankData.rankData[rankingIndex].rank+10;

			rCGI.rankingInfoGet(rankingIndex, s, e);
			changeScene(Scene.RECEIVEWAIT2);
		}
		
		private void sendinit2Loop()
		{
		}
		
		private void receivewait2Init()
		{
		}
		
		private void receivewait2Loop()
		{
			SimpleRanking.Result result = rCGI.checkEnd();
			if(result != SimpleRanking.Result.NEUTRAL)
			{
				if(result == SimpleRanking.Result.OK)
				{
					Json data = rCGI.getDownData();

					SimpleRankingData.RankingData rdata = gd.sd.rankData.rankData[rankingIndex];
					rdata.rankingdataMy = data.getStr("top");
					rdata.error = false;
				}
				else
				{
					gd.sd.rankData.rankData[rankingIndex].error = true;
				}
				changeScene(Scene.SET);
			}
		}		

		private void setInit()
		{
			SimpleRankingData.RankingData rdata = gd.sd.rankData.rankData[rankingIndex];
			// Stored lists shorter than ten characters are treated as no data, leaving the
			// setNoData placeholders and the cancel button active.
			if(rdata.rankingdata.Length < 10 || rdata.rankingdataMy.Length < 10)
			{
				changeScene(Scene.WAIT);
				return;
			}

			RankingIcon.Type type = RankingIcon.Type.NONE;
			// Slots 0, 1 and 2 are the three total rankings; every later slot is a normal stage
			// ranking.
			if(rankingIndex < 3)
			{
				if(rankingIndex == 0)
				{
					type = RankingIcon.Type.TOTAL;
				}
				else if(rankingIndex == 1)
				{
					type = RankingIcon.Type.TOTAL_SCORE;
				}
				else if(rankingIndex == 2)
				{
					type = RankingIcon.Type.TOTAL_TIME;
				}
			}
			else
			{
				type = RankingIcon.Type.NORMAL;
			}

			RankingWindowLine.ScoreType scoretype = RankingWindowLine.ScoreType.NONE;
			// Slots 0 and 1 rank by score, slot 2 by hours of time; from slot 3, odd slots are
			// score and even slots time, so slot 5 is score and slot 6 is time.
			if(rankingIndex < 2)
			{
				scoretype = RankingWindowLine.ScoreType.SCORE;
			}
			else if(rankingIndex == 2)
			{
				scoretype = RankingWindowLine.ScoreType.TIME_HOUR;
			}
			else
			{
				if(rankingIndex % 2 == 1)
				{
					scoretype = RankingWindowLine.ScoreType.SCORE;
				}
				else
				{
					scoretype = RankingWindowLine.ScoreType.TIME;
				}
			}


			setData(Game.GameCtr.getStageTypeByRankingIndex(rankingIndex), 
			        type, 
			        rdata.entryNum, 
			        gd.sd.rankData.userName, 
			        scoretype, 
			        rdata.score, 
			        rdata.rank,
			        rdata.rankingdata, 
			        rdata.rankingdataMy);

			changeScene(Scene.WAIT);
		}
		
		private void setLoop()
		{
		}
	
		private void waitwaitInit()
		{
			// Reached from both setInit paths, so the loading mark is removed whether or not data
			// was shown; it is null when the fetch was skipped.
			if(ob_loading != null)
			{
				Destroy(ob_loading);
			}
		}
		
		private void waitwaitLoop()
		{
		}

		private void outInit()
		{
			// The fade-out effect runs during the same 0.2 second wait used by OUT.
			ef_out.enabled = true;
			setWait(0.2f);
		}
		
		private void outLoop()
		{
			if(isWaitEnd())
			{
				changeScene(Scene.END);
			}
		}

		private void endInit()
		{
			// Deactivation stops further Update calls, so END is never left and isEnd stays true.
			this.gameObject.SetActive(false);
		}
		
		private void endLoop()
		{
		}
		
		public void button_cancel()
		{
			// Cancel is ignored during fade-in, network waits and fade-out, so a request is never
			// left half done.
			if(scene != Scene.WAIT)
			{
				return;
			}

			gd.seCancel();
			changeScene(Scene.OUT);
		}
	}
}
