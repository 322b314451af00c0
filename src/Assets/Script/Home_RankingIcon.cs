/*
 * A Unity UI component that fills one ranking panel: a title, a score row and a time row, each
 * with a rank label, a value label and a button, plus a lock overlay. On Start it finds the
 * GameData object, and for NORMAL panels it reads the saved result for its stage. setShow then
 * draws the panel with dashes and both buttons disabled. The public setRank methods are called
 * later to write a rank and enable a button, and the two total methods also fill in the score
 * value. Every label switches between Japanese and English on SaveData.english.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Home
{
	public class RankingIcon : MonoBehaviour
	{
		MyWork w;

		GameData gd;

		/// <summary>
		/// Only assigned for NORMAL panels. It stays null for other types, and for a NORMAL panel
		/// null means the stage has no saved result.
		/// </summary>
		Game.ResultData result;

		public enum Type
		{
			NONE = 0,
			NORMAL,
			TOTAL_SCORE,
			TOTAL_TIME,
			TOTAL,
			}

		//種類
		public Type type;

		//ステージの種類
		public Game.GameCtr.StageType stageType;

		public Text text_title;

		public Button button_score;
		public Text text_score_rank;
		public Text text_score_score;

		public Button button_time;
		public Text text_time_rank;
		public Text text_time_time;

		public GameObject ob_lock;

		// Use this for initialization
		void Start ()
		{

			//便利ツール
			w = gameObject.AddComponent<MyWork> ();
			// The scene must contain an object named GameData that carries a GameData component,
			// or this line throws.
			gd = GameObject.Find ("GameData").GetComponent<GameData> ();

			if (type == Type.NORMAL) {

			// The stage enum value is cast to an index into the saved results array, so the enum
			// order must match that array.
			result = gd.sd.results [(int)stageType];

			}

			// Must run after result is read, since the NORMAL branch depends on it.
			setShow ();

		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		/// <summary>
		/// Japanese text puts 位 after the number, while English shows only the number; for example,
		/// x=3 gives "Score 3". It also re-enables the button that setShow disabled.
		/// </summary>
		public void setRankScore(int x)
		{

			if (!SaveData.english) {
				text_score_rank.text = "スコア " + x + "位";
			} else {
				text_score_rank.text = "Score " + x;
			}

		button_score.interactable = true;
		
		}
		public void setRankTime(int x)
		{

			if (!SaveData.english) {
				text_time_rank.text = "タイム " + x + "位";
			} else {
				text_time_rank.text = "Time " + x;
			}

		button_time.interactable = true;

		}
		/// <summary>
		/// Writes a bare rank into the score row with no "Score" prefix.
		/// </summary>
		public void setRankTotal(int x)
		{

			if (!SaveData.english) {
				text_score_rank.text = x + "位";
			} else {
				text_score_rank.text = string.Empty + x;
			}

			button_score.interactable = true;
			
		}
		public void setRankTotalScore(int rank,int score)
		{

			button_score.interactable = true;

			if (!SaveData.english) {
				text_score_rank.text = rank + "位";
			} else {
				text_score_rank.text = string.Empty + rank;
			}
			text_score_score.text = string.Empty + score;

			button_score.interactable = true;
			
		}
		/// <summary>
		/// Both the rank and the formatted time go into the score row and score button, not the
		/// time row.
		/// </summary>
		public void setRankTotalTime(int rank,float time)
		{

			button_score.interactable = true;

			if (!SaveData.english) {
				text_score_rank.text = rank + "位";
			} else {
				text_score_rank.text = string.Empty + rank;
			}
			text_score_score.text = string.Empty + w.calcSecondToStr(time);

			button_score.interactable = true;
			
		}

		//スコア、タイム順位を表示する
		void setShow(){

			if (type == Type.NORMAL) {

				// With no saved result, the panel shows dashes everywhere and the lock overlay.
				if (result == null) {

				text_title.text = "-----";

				button_score.interactable = false;
				if (!SaveData.english) {
					text_score_rank.text = "スコア -----位";
				} else {
					text_score_rank.text = "Score -----";
				}
				text_score_score.text = "-----";

				button_time.interactable = false;

				if (!SaveData.english) {
					text_time_rank.text = "タイム -----位";
				} else {
					text_time_rank.text = "Time -----";
				}
				text_time_time.text = "-----";

				ob_lock.SetActive (true);

					// The AORYU panel is hidden entirely instead of being shown locked.
					if (stageType == Game.GameCtr.StageType.AORYU) {

						this.gameObject.SetActive (false);

					}

			} else {

				text_title.text = Game.GameCtr.getStageName(stageType);

				//ハイスコアは不可
				button_score.interactable = false;
				if (!SaveData.english) {
					text_score_rank.text = "スコア -----位";
				} else {
					text_score_rank.text = "Score -----";
				}
				text_score_score.text = string.Empty + result.score;

						
					// A time of zero or less counts as no recorded time and is shown as dashes.
					// Otherwise it is formatted with calcSecondToStrMinute.
					if (result.time > 0) {

						//ハイタイム
						button_time.interactable = false;

						if (!SaveData.english) {
							text_time_rank.text = "タイム -----位";
						} else {
							text_time_rank.text = "Time -----";
						}
						text_time_time.text = string.Empty + w.calcSecondToStrMinute (result.time);
						
					} else {
						
						//ハイタイム                        
						button_time.interactable = false;

						if (!SaveData.english) {
							text_time_rank.text = "タイム -----位";
						} else {
							text_time_rank.text = "Time -----";
						}
						text_time_time.text = "-----";
						
					}
						
				// The stage has a result, so the lock is removed.
				ob_lock.SetActive (false);

				}

			} else if (type == Type.TOTAL) {

				if (!SaveData.english) {
					text_title.text = "総合ランク";
				} else {
					text_title.text = "Total rank";
				}

				//ハイスコアは不可
				button_score.interactable = false;
				if (!SaveData.english) {
					text_score_rank.text = "-----位";
				} else {
					text_score_rank.text = "-----";
				}
				text_score_score.text = "-----";

				//ハイタイム
				button_time.interactable = false;
				if (!SaveData.english) {
					text_time_rank.text = "タイム -----位";
				} else {
					text_time_rank.text = "Time -----";
				}
				text_time_time.text = "-----";

				// TOTAL stays unlocked, while TOTAL_SCORE and TOTAL_TIME show the lock. None of
				// the setRank methods change ob_lock.
				ob_lock.SetActive (false);

			} else if (type == Type.TOTAL_SCORE) {

				if (!SaveData.english) {
					text_title.text = "累計スコアランク";
				} else {
					text_title.text = "Total score rank";
				}

				//ハイスコアは不可
				button_score.interactable = false;
				if (!SaveData.english) {
					text_score_rank.text = "-----位";
				} else {
					text_score_rank.text = "-----";
				}
				text_score_score.text = "-----";

				//ハイタイム
				button_time.interactable = false;
				if (!SaveData.english) {
					text_time_rank.text = "タイム -----位";
				} else {
					text_time_rank.text = "Time -----";
				}
				text_time_time.text = "-----";

				ob_lock.SetActive (true);

			} else if (type == Type.TOTAL_TIME) {

				if (!SaveData.english) {
					text_title.text = "累計タイムランク";
				} else {
					text_title.text = "Totals Time rank";
				}

				//ハイスコアは不可
				button_score.interactable = false;
				if (!SaveData.english) {
					text_score_rank.text = "-----位";
				} else {
					text_score_rank.text = "-----";
				}
				text_score_score.text = "-----";

				//ハイタイム
				button_time.interactable = false;
				if (!SaveData.english) {
					// Only this time row leaves out the "タイム"/"Time" prefix.
					text_time_rank.text = "-----位";
				} else {
					text_time_rank.text = "-----";
				}
				text_time_time.text = "-----";

				ob_lock.SetActive (true);

			}

		}

		}


}
