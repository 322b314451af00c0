/*
 * Drives the home-screen ranking window as a state machine that runs one scene per frame: a short
 * intro wait, at most once per day a chain of ranking requests, then showing ranks on the icons,
 * then idling until a button is pressed. changeScene only records the target, and Update runs the
 * current scene's loop before the next scene's init, so each init fires one frame after the
 * request. The network phase walks sub-steps in net_s order: each stage's score and time rank,
 * total score, total time, combined rank, then the daily reward check. Each sub-step has an init
 * that starts a request or skips, and a loop that polls rCGI, writes into gd.sd.rankData and
 * advances.
 */
using UnityEngine;
using Game;

namespace Home{
	public class RankingSelectWindow : MonoBehaviour {

		/// <summary>
		/// Added as a component onto this object by initTool; it supplies resource loading and the
		/// once-per-day check.
		/// </summary>
		private MyWork w;
		private GameData gd;
		private Canvas canvas;

		public GOEffectFadeOutNormalToThin ef_out;

		public RankingIcon[] rIcons;

		public CanvasGroup cGroup;

		/// <summary>
		/// Created anew in each net_init and reused for every request in the chain. Each loop polls
		/// checkEnd until it returns something other than NONE before the next request starts.
		/// </summary>
		private SimpleRanking rCGI;

		private RankingWindow rWin;

		private GameObject ob_loading;

		//シーン
		private Scene scene = Scene.NONE;

		/// <summary>
		/// Held apart from scene so that initScene can detect a change and run the matching init
		/// exactly once.
		/// </summary>
		private Scene nextScene = Scene.NONE;
		
		//タイミング
		private float wait_time = 0f;
		/// <summary>
		/// Time counted since setWait. wait_on goes false once it reaches wait_time.
		/// </summary>
		private float wait_c = 0f;
		private bool wait_on = false;

		//global
		private int net_s;
		/// <summary>
		/// net_first is false whenever the sub-step named by net_s still needs its init. Clearing
		/// it from any step makes the next net_loop call run the init of the new step.
		/// </summary>
		private bool net_first;
		/// <summary>
		/// The total indices stay -1 until their init computes them, and are only used after that.
		/// </summary>
		private int net_totalscore_index = -1;
		private int net_totaltime_index = -1;
		/// <summary>
		/// Slot 0 holds the total-score rank and slot 1 the total-time rank. They are written only
		/// on a successful reply, and net_total_init requires both to be above 0.
		/// </summary>
		private int[] net_total_rank = new int[2];
		private int net_total_index = -1;

		//net
		private int net_stage_index;
		/// <summary>
		/// Walks from PLAIN up to AORYU in enum order, one stage after another.
		/// </summary>
		private Game.GameCtr.StageType net_stage_type;
		/// <summary>
		/// 0 means no request is pending for the current stage index, and 1 means net_stage_loop is
		/// waiting on rCGI.
		/// </summary>
		private int net_stage_s;

		/// <summary>
		/// Both arrays are indexed by ranking index. Each fetched stage value is written into both,
		/// and the totals later add only the odd (score) or the even (time) slots.
		/// </summary>
		private int[] net_totalscore_scores;
		private int net_totalscore_score;
		private int[] net_totaltime_times;
		/// <summary>
		/// Kept unscaled here. It is multiplied by 100 when stored in the ranking data.
		/// </summary>
		private float net_totaltime_time;

		private int net_total_score;

		//統合したランキングの時は、順位を記録しておく。
		private NetResult[] netResult;
		
		/// <summary>
		/// The window starts in NONE, so asking for IN here makes the first Update run in_init.
		/// </summary>
		void Start () {
			initTool();
			changeScene(Scene.IN);
		}

		/// <summary>
		/// The null check on gd keeps the lookups and the MyWork component from being added more
		/// than once.
		/// </summary>
		void initTool(){
			if(gd==null){
				gd = GameObject.Find("GameData").GetComponent<GameData>();
				w			= this.gameObject.AddComponent<MyWork>();
				canvas = GameObject.Find("CanvasHome").GetComponent<Canvas>();
			}
		}

		/// <summary>
		/// The current scene's loop runs before a pending init, so a new scene's loop first runs on
		/// the frame after its init. waitLoop runs last, so a wait set in an init already counts
		/// that frame's deltaTime.
		/// </summary>
		void Update () {
			loopScene();
			initScene();

			waitLoop();
		}

		//シーンに遷移する（次のフレームで）
		void changeScene(Scene scene){
			nextScene = scene;
		}

		//ウェイト開始
		void setWait(float time){
			wait_time = time;
			wait_c = 0.0f;
			wait_on = true;
		}

		//ウェイトを待つ
		bool isWaitEnd(){
			return !wait_on;
		}

		//ウェイト処理
		private void waitLoop(){
			if(wait_on == false){
				return;
			}
			
			// For example, a 0.2 second wait at 60 fps ends after about 12 frames.
			wait_c += Time.deltaTime;
			
			if(wait_c >= wait_time){
				wait_on = false;
			}
		}

		//シーン開始時の初期化
		void initScene(){
			// Returns unless a change is pending, so each init runs once per transition.
			if(scene==nextScene){
				return;
			}
			scene = nextScene;

			switch(scene){
			case Scene.IN:			in_init();			break;
			case Scene.NET:			net_init();			break;
			case Scene.SET:			set_init();			break;
			case Scene.WAIT:		wait_init();		break;
			case Scene.WAIT_RANKW:	wait_rank_init();	break;
			case Scene.OUT:			out_init();			break;
			case Scene.END:			end_init();			break;
			}
		}

		//シーンごとのループ処理
		void loopScene(){
			switch(scene){
			case Scene.IN:			in_loop();			break;
			case Scene.NET:			net_loop();			break;
			case Scene.SET:			set_loop();			break;
			case Scene.WAIT:		wait_loop();		break;
			case Scene.WAIT_RANKW:	wait_rank_loop();	break;
			case Scene.OUT:			out_loop();			break;
			case Scene.END:			end_loop();			break;
			}
		}

		//Scene: IN
		void in_init(){
			// IN only holds for 0.2 seconds before moving to NET.
			setWait(0.2f);
		}
		void in_loop(){
			if(isWaitEnd()){
				changeScene(Scene.NET);
			}
		}

		//Scene: NET
		void net_init(){
			// Outside DEBUG, a stored limit day for which isOverTimeDay reports false skips every
			// request and goes straight to showing the stored ranks.
			if(!GameData.DEBUG && gd.sd.rankData.limit_lastday.Length>0 && w.isOverTimeDay(ref gd.sd.rankData.limit_lastday)==false){
				gd.save();
				changeScene(Scene.SET);
				return;
			}

			// An empty limit day is passed by reference to isOverTimeDay and then saved, and the
			// chain of requests still runs below.
			if(gd.sd.rankData.limit_lastday.Length==0){
				w.isOverTimeDay(ref gd.sd.rankData.limit_lastday);
				gd.save();
			}

			// The loading overlay is parented under the home canvas and stays until wait_init
			// destroys it.
			ob_loading = (GameObject)Instantiate(w.loadR("Prefabs/Home/nowloading"));
			ob_loading.transform.SetParent(canvas.transform);
			ob_loading.transform.localPosition = Vector3.zero;
			ob_loading.transform.localScale = Vector3.one;
			ob_loading.SetActive(true);

			rCGI = new SimpleRanking();
			rCGI.init(gd, gd.sd.rankData, canvas);

			net_s = 0;
			net_first = false;

			// Ranking indices 0 to 2 are the totals. From index 3 on, each stage has an odd index
			// for score and the next even index for time, so PLAIN score is where the stage walk
			// begins.
			net_stage_index = GameCtr.getRankingIndex(GameCtr.StageType.PLAIN, RankingIcon.Type.NORMAL, RankingWindowLine.ScoreType.SCORE);
			net_stage_type = GameCtr.StageType.PLAIN;
			net_stage_s = 0;

			// All per-index arrays are sized to the saved ranking list so that any ranking index
			// can address them.
			net_totalscore_scores = new int[gd.sd.rankData.rankData.Count];
			net_totaltime_times = new int[gd.sd.rankData.rankData.Count];

			// A rank of 0 in a NetResult means no rank was obtained for that index this time.
			netResult = new NetResult[gd.sd.rankData.rankData.Count];
			for(int i=0 ; i<netResult.Length ; i++){
				netResult[i] = new NetResult();
			}
		}
		void net_loop(){
			// The init may skip its step by clearing net_first and moving net_s or the index. The
			// return at the end of this block then leaves the next init for the following frame.
			if(!net_first){
				net_first = true;

				if(net_s==0){
					net_stage_init();
				}else if(net_s==1){
					net_totalscore_init();
				}else if(net_s==2){
					net_totaltime_init();
				}else if(net_s==3){
					net_total_init();
				}else if(net_s==4){
					net_result_init();
				}else{
					changeScene(Scene.SET);
				}

				// Past step 4 the else branch has already requested SET, and no loop branch
				// matches.
				if(!net_first){return;}
			}

			if(net_s==0){
				net_stage_loop();
			}else if(net_s==1){
				net_totalscore_loop();
			}else if(net_s==2){
				net_totaltime_loop();
			}else if(net_s==3){
				net_total_loop();
			}else if(net_s==4){
				net_result_loop();
			}
		}

		//ステージの順位の取得
		void net_stage_init(){
			// The stage's saved result is indexed by stage type. A null result means the stage has
			// no record and both its rankings are skipped.
			ResultData data = gd.sd.results[(int)(net_stage_type)];
			if(data!=null){
				//ステージデータがあった
				
				//次が奇数（ハイスコア取得）、偶数（ベストタイム）で存在チェック
				if(net_stage_index%2==1){
					//ハイスコアが記録されているか
					if(data.score>0){
						rCGI.rankingGetRank(net_stage_index);
						net_stage_s = 1;
					}else{
						//記録が無いため
						net_stage_index++;
						// With no high score, the index moves on to the same stage's time ranking
						// (odd to even) and init runs again on the next frame.
						net_first = false;
					}
				}else{
					//ベストタイムが記録されているか
					if(data.time>0){
						rCGI.rankingGetRank(net_stage_index);
						net_stage_s = 1;
					}else{
						//記録が無いため
						net_stage_next(true, false);
					}
				}

			}else{
				//ステージデータがなかった記録が無いためnext
				net_stage_next(false, false);
			}
		}
		void net_stage_loop(){
			if(net_stage_s==0){
				return;
			}else if(net_stage_s==1){
				// NONE means the reply has not arrived yet. Any other result ends the request, and
				// on a failure only the error flag is set.
				SimpleRanking.Result r = rCGI.checkEnd();
				if(r!=SimpleRanking.Result.NONE){
					//通信完了したら

					if(r==SimpleRanking.Result.OK){

						//ゲットできたらデータを書き換える。
						Json j = rCGI.getDownData();

						// The previous rank and score move into the last fields before the
						// server's rank, entry count and score replace them.
						SimpleRankingData.RankingData d = gd.sd.rankData.rankData[net_stage_index];
						d.lastRank = d.rank;
						d.rank = j.getInt("rank");
						d.entryNum = j.getInt("num");
						
						d.lastScore = d.score;
						d.score = j.getInt("score");

						// The same fetched value goes into both arrays. Odd indices are later read
						// as scores and even ones as times.
						net_totalscore_scores[net_stage_index] = d.score;
						net_totaltime_times[net_stage_index] = d.score;

						d.error = false;

						netResult[net_stage_index].rank = d.rank;
						netResult[net_stage_index].entryNum = d.entryNum;

					}else{
						gd.sd.rankData.rankData[net_stage_index].error = true;
					}

					// An even index means a time was just fetched, so the walk moves to the next
					// stage's score. An odd index moves on to the same stage's time.
					net_stage_next(net_stage_index%2==0, net_stage_index%2==1);
					net_stage_s = 0;
				}
			}
		}

		//次へ　args:タイム（偶数）の後か、スコア（奇数）の後か
		private void net_stage_next(bool ifTime, bool ifScore){
			// With neither flag set, the walk is on a score index for a stage without data. Adding
			// 2 keeps it on the next stage's score, and after AORYU the stage step ends.
			if(ifTime==false && ifScore==false){
				//このステージは記録なし

				//次にステージがあるか
				if(net_stage_type == GameCtr.StageType.AORYU){
					//まだ他にランキングあるか調べる。
					net_s++;
					net_first = false;
				}else{
					// Relies on stage types being consecutive integers in enum order.
					net_stage_type = (GameCtr.StageType)((int)(net_stage_type)+1);	//次のステージ
					net_stage_index+=2;						//次のランキング
					net_first = false;
				}
				
			}else if(ifTime){
				//タイムの次は次のステージのスコア（奇数）
			
				if(net_stage_type == GameCtr.StageType.AORYU){
					//まだ他にランキングあるか調べる。
					net_s++;
					net_first = false;
				}else{
					//奇数
					net_stage_type = (GameCtr.StageType)((int)(net_stage_type)+1);	//次のステージ
					// From a time index (even), adding 1 lands on the next stage's score index
					// (odd).
					net_stage_index++;						//次のランキング
					net_first = false;
				}
				
			}else if(ifScore){
				//スコアの次はタイム（偶数）
				
				net_stage_index++;								//次のランキング
				net_first = false;
			}
		}

		//トータルスコアの順位の取得
		void net_totalscore_init(){
			//先に各スコアを記録しているかチェック（スコアは通信しないので、状態のチェックだけする。）
			bool otherOK = true;
			int total = 0;
			// Adds the odd indices from 3 upward, one score per stage. A stage without a fetched
			// score cancels the submission and skips the step.
			for(int i=3 ; i<net_totalscore_scores.Length ; i++){
				if(i%2==0){
					continue;
				}
				if(net_totalscore_scores[i] > 0){
					total += net_totalscore_scores[i];
				}else{
					//記録がないものがあった
					otherOK = false;
					break;
				}
			}
			
			//全てOKであれば記録
			if(otherOK){
				net_totalscore_index = GameCtr.getRankingIndex(GameCtr.StageType.NONE, RankingIcon.Type.TOTAL_SCORE, RankingWindowLine.ScoreType.SCORE);
				net_totalscore_score = total;
				// The summed score is submitted with a zero time. The reply carries the rank for
				// that total.
				rCGI.rankingScoreAdd(net_totalscore_index, total, 0f);
			}else{
				//スキップ
				net_s++;
				net_first = false;
			}
		}
		void net_totalscore_loop(){
			SimpleRanking.Result r = rCGI.checkEnd();
			if(r!=SimpleRanking.Result.NONE){
				//通信完了したら
				
				if(r==SimpleRanking.Result.OK){

					//ゲットできたらデータを書き換える。
					Json j = rCGI.getDownData();
					
					SimpleRankingData.RankingData d = gd.sd.rankData.rankData[net_totalscore_index];
					d.lastRank = d.rank;
					d.rank = j.getInt("rank");
					d.entryNum = j.getInt("num");
					
					d.lastScore = d.score;
					d.score = net_totalscore_score;
					
					d.error = false;
					
					netResult[net_totalscore_index].rank = d.rank;
					netResult[net_totalscore_index].entryNum = d.entryNum;
					
					net_total_rank[0] = d.rank;

				}else{
					gd.sd.rankData.rankData[net_totalscore_index].error = true;
				}
				
				net_s++;
				net_first = false;
			}
		}
		
		//トータルタイムの順位の取得
		void net_totaltime_init(){
			//先に各スコアを記録しているかチェック（スコアは通信しないので、状態のチェックだけする。）
			bool otherOK = true;
			float total = 0;
			// Mirrors the score sum over the even indices from 4 upward, which hold each stage's
			// best time.
			for(int i=3 ; i<net_totaltime_times.Length ; i++){
				if(i%2==1){
					continue;
				}
				if(net_totaltime_times[i] > 0){
					total += net_totaltime_times[i];
				}else{
					//記録がないものがあった
					otherOK = false;
					break;
				}
			}
			
			//全てOKであれば記録
			if(otherOK){
				net_totaltime_index = GameCtr.getRankingIndex(GameCtr.StageType.NONE, RankingIcon.Type.TOTAL_TIME, RankingWindowLine.ScoreType.TIME_HOUR);
				net_totaltime_time = total;
				rCGI.rankingScoreAdd(net_totaltime_index, 0, total);
			}else{
				//スキップ
				net_s++;
				net_first = false;
			}
		}
		void net_totaltime_loop(){
			SimpleRanking.Result r = rCGI.checkEnd();
			if(r!=SimpleRanking.Result.NONE){
				//通信完了したら
				
				if(r==SimpleRanking.Result.OK){

					//ゲットできたらデータを書き換える。
					Json j = rCGI.getDownData();
					
					SimpleRankingData.RankingData d = gd.sd.rankData.rankData[net_totaltime_index];
					d.lastRank = d.rank;
					d.rank = j.getInt("rank");
					d.entryNum = j.getInt("num");
					
					d.lastScore = d.score;
					// The time is stored as an integer in hundredths, and set_init divides by 100
					// again. For example, 123.45 is stored as 12345.
					d.score = (int)(net_totaltime_time * 100f);
					
					d.error = false;
					
					netResult[net_totaltime_index].rank = d.rank;
					netResult[net_totaltime_index].entryNum = d.entryNum;
					
					net_total_rank[1] = d.rank;

				}else{
					gd.sd.rankData.rankData[net_totaltime_index].error = true;
				}
				
				net_s++;
				net_first = false;
			}
		}

		//トータルの順位の取得
		void net_total_init(){
			//先に各スコアを記録しているかチェック（スコアは通信しないので、状態のチェックだけする。）
			bool otherOK = true;
			// Both totals must be ranked first. The combined value is their mean with integer
			// division, so ranks 5 and 8 give 13 / 2 = 6, and it is never below 1.
			int total = 0;
			for(int i=0 ; i<net_total_rank.Length ; i++){
				if(net_total_rank[i] > 0){
					total += net_total_rank[i];
				}else{
					//記録がないものがあった
					otherOK = false;
					break;
				}
			}
			
			//全てOKであれば記録
			if(otherOK){
				net_total_index = GameCtr.getRankingIndex(GameCtr.StageType.NONE, RankingIcon.Type.TOTAL, RankingWindowLine.ScoreType.SCORE);
				net_total_score = total / 2;
				if(net_total_score<1){
					net_total_score = 1;
				}
				rCGI.rankingScoreAdd(net_total_index, net_total_score, 0f);
			}else{
				//スキップ
				net_s++;
				net_first = false;
			}
		}
		void net_total_loop(){
			SimpleRanking.Result r = rCGI.checkEnd();
			if(r!=SimpleRanking.Result.NONE){
				//通信完了したら

				if(r==SimpleRanking.Result.OK){
					
					//ゲットできたらデータを書き換える。
					Json j = rCGI.getDownData();
					
					SimpleRankingData.RankingData d = gd.sd.rankData.rankData[net_total_index];
					d.lastRank = d.rank;
					d.rank = j.getInt("rank");
					d.entryNum = j.getInt("num");
					
					netResult[net_total_index].rank = d.rank;
					netResult[net_total_index].entryNum = d.entryNum;
					
					d.lastScore = d.score;
					d.score = net_total_score;
					
					d.error = false;
					
				}else{
					gd.sd.rankData.rankData[net_total_index].error = true;
				}
				
				net_s++;
				net_first = false;
			}
		}

		void net_result_init(){
			//結果の通信を行うか
			bool errorOK = true;
			bool hasError = false;
			// Any error flag among the first RANKING_NAME.Length entries blocks the reward request
			// and shows the network error notice.
			for(int i=0 ; i<GameCtr.RANKING_NAME.Length ; i++){
				if(gd.sd.rankData.rankData[i].error){
					errorOK = false;
					hasError = true;
					break;
				}
			}
			
			//エラーが無くゲットしたランキングが一個もない場合はあきらめる。
			bool noRank = true;
			if(errorOK){
				for(int i=0 ; i<netResult.Length ; i++){
					if(netResult[i].rank > 0){
						noRank = false;
						break;
					}
				}

				if(noRank){
					errorOK = false;
				}
			}

			if(errorOK == false){
				if(hasError){
					if(SaveData.english == false){
						Home.makeInfo("通信エラーなどのため順位報酬を獲得できませんでした！"
						              ,null,null,null,canvas,gd);
					}else{
						Home.makeInfo("You can not get Ranking reward because network error!"
						              ,null,null,null,canvas,gd);
					}
				}else if(noRank){
					if(SaveData.english == false){
						Home.makeInfo("まだランキング未参加のため順位報酬を獲得できませんでした！"
						              ,null,null,null,canvas,gd);
					}else{
						Home.makeInfo("You can not get Ranking reward because not entry network ranking!"
						              ,null,null,null,canvas,gd);
					}

					// Clearing the stored limit day makes the next opening of this window run the
					// requests again instead of skipping them.
					gd.sd.rankData.limit_lastday = string.Empty;
				}

				net_s++;
				net_first = false;
			}else{
				// Only reached when there are no errors and at least one rank was obtained this
				// run.
				rCGI.rankingCheckResult();
			}
		}
		void net_result_loop(){
			SimpleRanking.Result r = rCGI.checkEnd();
			
			if(r!=SimpleRanking.Result.NONE){
				//通信完了したら
				if(r==SimpleRanking.Result.OK){
					Json j = rCGI.getDownData();

					int nozoki = j.getInt("rankresultok");
					// A reward is granted only when the server returns 0 for this flag, or in
					// DEBUG. Any other value ends the step without a message.
					if(nozoki==0 || GameData.DEBUG){
						//*** ランキング報酬
						makeRankResult();
					}else{
						//非公開
					}
				}else{
					//*** エラー処理
					if(SaveData.english == false){
						Home.makeInfo("通信エラーなどのため順位報酬を獲得できませんでした！"
						              ,null,null,null,canvas,gd);
					}else{
						Home.makeInfo("You can not get Ranking reward because network error!"
						              ,null,null,null,canvas,gd);
					}
				}
				
				net_s++;
				net_first = false;
			}
		}

		//ランキングの報酬
		private void makeRankResult(){
			//まず検索
			int[] vals = new int[netResult.Length];
			// Only entries with a rank are scored. The strict comparison keeps the lowest index on
			// ties, and max starts at 0, so maxIndex stays -1 only when nothing is ranked.
			int max = 0;
			int maxIndex = -1;
			for(int i=0 ; i<netResult.Length ; i++){
				if(netResult[i].rank>0){
					vals[i] = calcRankMeat(netResult[i].rank, netResult[i].entryNum);
					if(vals[i]>max){
						max = vals[i];
						maxIndex = i;
					}
				}
			}

			//順位がなかったら
			if(maxIndex==-1){
				return;
			}

			//ゲット
			gd.addMeat(max);
			gd.save();

			string name = string.Empty;
			// Indices 0, 1 and 2 map to the combined, total-score and total-time rankings.
			if(maxIndex<3){
				if(maxIndex==0){
					name = GameCtr.getRankingName(GameCtr.StageType.NONE, RankingIcon.Type.TOTAL, RankingWindowLine.ScoreType.SCORE);
				}else if(maxIndex==1){
					name = GameCtr.getRankingName(GameCtr.StageType.NONE, RankingIcon.Type.TOTAL_SCORE, RankingWindowLine.ScoreType.SCORE);
				}else if(maxIndex==2){
					name = GameCtr.getRankingName(GameCtr.StageType.NONE, RankingIcon.Type.TOTAL_TIME, RankingWindowLine.ScoreType.TIME_HOUR);
				}
			}else{
				// Stage indices map back to a stage type. For example, 5 gives (5-3)/2+1 = 2, and
				// odd means score while even means time.
				GameCtr.StageType t = (GameCtr.StageType)((maxIndex-3)/2+1);
				name = GameCtr.getStageName(t) + ":";
				if(maxIndex%2==1){
					name += GameCtr.getRankingName(t, RankingIcon.Type.NORMAL, RankingWindowLine.ScoreType.SCORE);
				}else{
					name += GameCtr.getRankingName(t, RankingIcon.Type.NORMAL, RankingWindowLine.ScoreType.TIME);
				}
			}

			gd.s. se("sound/se/game/heal2");

			//○表示
			if(SaveData.english==false){
				Home.makeInfo("一日一回の順位報酬獲得！　肉x"+max+"入手！　(今回の最高成績:"+name+":参加者数"+netResult[maxIndex].entryNum+":順位"+netResult[maxIndex].rank+")"
				              ,null,null,null,canvas,gd);
			}else{
				Home.makeInfo("Get daily Ranking reward! Get "+max+"Meat! (Best Ranking:"+name+":Entry "+netResult[maxIndex].entryNum+":Rank "+netResult[maxIndex].rank+")"
				              ,null,null,null,canvas,gd);
			}
			
		}

		//肉の報酬計算
		private int calcRankMeat(int rank, int entrynum){
			int x = 1;
			if(rank>=10){
				// From rank 10 on, the base falls linearly with position among entrynum-10
				// players. For example, rank 20 of 110 gives 150 × 80/100 = 120, and the base
				// never goes below 20.
				x = (int)(150f*(((entrynum-10)-rank)/1f/(entrynum-10)));
				if(x<20){
					x = 20;
				}
			}else if(rank<10 && rank>3){
				// (10-rank)/6 is integer division, so rank 4 gets 200 and ranks 5 to 9 get 170.
				x = 170 + (int)(30f*((10-rank)/6));
			}else if(rank==3){
				x = 250;
			}else if(rank==2){
				x = 300;
			}else if(rank==1){
				x = 400;
			}

			float per = 1f;
			// Fewer than 500 entries scales the base down in proportion, 500 to 999 leaves it
			// unchanged, and 1000 or more gives 1.5 times. For example, rank 1 with 250 entries
			// gives 400 × 0.5 = 200.
			if(entrynum<500){
				per = entrynum/500f;
			}else if(entrynum>=500 && entrynum<1000){
			}else{
				per = 1.5f;
			}
			// The floor of 20 is applied again after scaling, so a small entry count still pays at
			// least 20.
			x = (int)(x * per);

			if(x<20){x=20;}

			return x;
		}

		//Scene: SET
		private void set_init(){

			for(int i=0 ; i<gd.sd.rankData.rankData.Count ; i++){

				if(i<=2){

					// The first three icons show the totals, and only when the entry has no error,
					// a positive score and a positive rank.
					SimpleRankingData.RankingData d = gd.sd.rankData.rankData[i];
					if(i==0){
						if(d.error==false && d.score>0 && d.rank>0){
							//ここで記録する。
							rIcons[i].setRankTotal(d.rank);
						}
						
					}else if(i==1){
						if(d.error==false && d.score>0 && d.rank>0){
							//ここで記録する。
							rIcons[i].setRankTotalScore(d.rank, d.score);
						}
					}else{
						if(d.error==false && d.score>0 && d.rank>0){
							//ここで記録する。
							rIcons[i].setRankTotalTime(d.rank, d.score/100f);
						}
					}


				}else{

					// Stages without a saved result are skipped. The stage number comes from the
					// same (i-3)/2+1 mapping as makeRankResult.
					if(gd.sd.results[(i-3)/2+1] == null){
						continue;
					}
					// A stage's score and time share one icon. For example, indices 5 and 6 both
					// use icon 4.
					int icon_index = (i-3)/2+3; 

					SimpleRankingData.RankingData d = gd.sd.rankData.rankData[i];
					if(d.error==false && i%2==1 && d.score>0 && d.rank>0){
						//ここで記録する。
						rIcons[icon_index].setRankScore(d.rank);
					}
					if(d.error==false && i%2==0 && d.score>0 && d.rank>0){
						//ここで記録する。
						rIcons[icon_index].setRankTime(d.rank);
					}
				}
			}

			changeScene(Scene.WAIT);
		}
		void set_loop(){

		}
		
		//Scene: WAIT
		void wait_init(){
			// The overlay exists only when NET went through the request path. When NET skipped
			// straight to SET, it is null.
			if(ob_loading!=null){
				Destroy(ob_loading);
			}
		}
		void wait_loop(){
		}

		//Scene: WAIT_RANKW
		void wait_rank_init(){
		
		}
		void wait_rank_loop(){
			// The opened window is polled every frame. Once it reports the end, it is destroyed
			// and this window is shown again.
			if(rWin.isEnd()){
				Destroy(rWin.gameObject);
				cGroup.alpha = 1.0f;
				changeScene(Scene.WAIT);
			}
		}

		//Scene: OUT
		void out_init(){
			// The fade effect starts now and END follows 0.2 seconds later.
			ef_out.enabled = true;
			setWait(0.2f);
		}
		void out_loop(){
			if(isWaitEnd()){
				changeScene(Scene.END);
			}
		}
		
		//Scene: END
		void end_init(){
			Destroy(this.gameObject);			
		}
		void end_loop(){

		}

		/* Button */
		public void button_rank(int x){
			// The detail window is parented under the home canvas and gets x through init. This
			// window is hidden by setting the alpha to 0 until the detail window ends.
			gd.seOK();
			
			GameObject ob = (GameObject)Instantiate(w.loadR("Prefabs/Home/RankingWindow"));
			ob.transform.SetParent(canvas.transform);
			ob.transform.localPosition = Vector3.zero;
			ob.transform.localScale = Vector3.one;
			rWin = ob.GetComponent<RankingWindow>();
			rWin.init(x);
			ob.SetActive(true);
			
			cGroup.alpha = 0.0f;
			
			changeScene(Scene.WAIT_RANKW);
		}

		/* Button */
		public void button_cancel(){
			// Cancel is ignored in every scene but WAIT, so it cannot interrupt the requests or an
			// open detail window.
			if(scene!=Scene.WAIT){
				return;
			}
			
			gd.seCancel();
			changeScene(Scene.OUT);
		}

		/* 列挙型 */
		//シーンの種類
		private enum Scene{
			/// <summary>
			/// NONE is the starting value, so the first changeScene(IN) counts as a change and
			/// triggers in_init.
			/// </summary>
			NONE,
			IN,
			NET,
			SET,
			WAIT,
			WAIT_RANKW,
			OUT,
			END
		}

		//Net結果
		private class NetResult{
			/// <summary>
			/// rank and entryNum are copied from successful replies. They stay 0 for rankings that
			/// were skipped or failed.
			/// </summary>
			public int rank;
			public int entryNum;
		}
	}
}
