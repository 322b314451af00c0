using UnityEngine;
using System;

//ランキングサーバーとの通信
public class SimpleRanking
{
	public enum Result {
		NONE,
		NEUTRAL = NONE,	//通信中
		OK,
		ERROR
	}

	//サーバーのURL (起動オプションやテストが設定する)
	public static string url = string.Empty;

	GameData gd;
	SimpleRankingData data;
	Canvas canvas;

	WWW www;
	Json down;

	//初回の名前入力 0:入力待ち 1:登録中 2:エラー表示
	int first_s;
	bool first_end;
	string first_name;
	SimpleRankingNameInputWindow nameWindow;
	Home.InfoWindow info;

	public void init(GameData gd, SimpleRankingData data, Canvas canvas){
		this.gd = gd;
		this.data = data;
		this.canvas = canvas;
	}

	//初回の名前入力
	public void firstStart(){
		// A saved user ID means registration is done, so isFirstEnd turns true at once and no
		// window is made.
		if (gd.sd.userID.Length > 0) {
			first_end = true;
			return;
		}
		GameObject g = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Prefabs/Home/SimpleRankingNameInputWindow"));
		g.transform.SetParent (canvas.transform);
		g.transform.localScale = Vector3.one;
		g.SetActive (true);
		nameWindow = g.GetComponent<SimpleRankingNameInputWindow> ();
		first_s = 0;
	}

	public bool isFirstEnd(){
		return first_end;
	}

	public void firstLoop(){
		if (first_s == 0) {
			string s = nameWindow.getName ();
			// null means no name has been confirmed yet; a blank name shakes the window and waits
			// for another.
			if (s == null) {
				return;
			}
			if (s.Trim ().Length == 0) {
				nameWindow.shake ();
				return;
			}
			first_name = s.Trim ();
			nameWindow.buttonDisable ();
			WWWForm f = new WWWForm ();
			f.AddField ("name", first_name);
			send ("regist", f);
			first_s = 1;
		} else if (first_s == 1) {
			Result r = checkEnd ();
			if (r == Result.NONE) {
				return;
			}
			UnityEngine.Object.Destroy (nameWindow.gameObject);
			if (r == Result.OK) {
				gd.sd.userID = down.getStr ("userid");
				gd.sd.userPass = down.getStr ("pass");
				data.userName = first_name;
				gd.save ();
				first_end = true;
			} else {
				if (!SaveData.english) {
					info = Home.Home.makeInfo ("ランキングサーバーに接続できませんでした。次回の起動時に名前を登録します。", canvas, gd);
				} else {
					info = Home.Home.makeInfo ("Could not connect to the ranking server. Your name will be entered at the next start.", canvas, gd);
				}
				// userID stays empty, so the next firstStart shows the window again; state 2 only
				// waits for the message to be closed.
				first_s = 2;
			}
		} else if (info.isCancel ()) {
			first_end = true;
		}
	}

	/// <summary>
	/// Needs a send first. Gives NONE while the request runs and ERROR on a transport error or on a
	/// body Json cannot parse. Otherwise it gives OK and keeps the parsed body for getDownData.
	/// </summary>
	public Result checkEnd(){
		if (!www.isDone) {
			return Result.NONE;
		}
		if (www.error != null) {
			return Result.ERROR;
		}
		try {
			down = new Json (www.text);
		} catch (Exception) {
			return Result.ERROR;
		}
		return Result.OK;
	}

	public Json getDownData(){
		return down;
	}

	public void rankingScoreAdd(int rankingIndex, Game.ResultData rd){
		WWWForm f = form (rankingIndex);
		f.AddField ("score", rd.score);
		// Time goes in rounded hundredths, so 61.237 seconds becomes 6124.
		f.AddField ("time", (int)Math.Round (rd.time * 100));
		f.AddField ("sindo", rd.sindo);
		f.AddField ("combo", rd.maxcombo);
		f.AddField ("ultracombo", rd.maxultracombo);
		f.AddField ("playnum", rd.playNum);
		f.AddField ("clearnum", rd.clearNum);
		f.AddField ("usecharaid", rd.useCharaID);
		f.AddField ("syura", rd.syura ? 1 : 0);
		send ("scoreadd", f);
	}

	public void rankingScoreAdd(int rankingIndex, int score, float time){
		WWWForm f = form (rankingIndex);
		f.AddField ("score", score);
		f.AddField ("time", (int)Math.Round (time * 100));
		send ("scoreadd", f);
	}

	public void rankingGetRank(int rankingIndex){
		send ("getrank", form (rankingIndex));
	}

	public void rankingInfoGet(int rankingIndex, int from, int to){
		WWWForm f = form (rankingIndex);
		f.AddField ("from", from);
		f.AddField ("to", to);
		send ("infoget", f);
	}

	public void rankingCheckResult(){
		send ("checkresult", new WWWForm ());
	}

	WWWForm form(int rankingIndex){
		WWWForm f = new WWWForm ();
		f.AddField ("index", rankingIndex);
		return f;
	}

	void send(string cmd, WWWForm f){
		f.AddField ("userid", gd.sd.userID);
		f.AddField ("pass", gd.sd.userPass);
		www = new WWW (url + "/" + cmd, f);
	}
}
