/*
 * Helpers used as a component: encrypted PlayerPrefs storage, environment and network checks,
 * resource loading, trimming, random and number helpers, time formatting and animator loop
 * counting. Only the encryption keeps state: setAngo32 must set the key and IV before savePrefAngo
 * or loadPrefAngo runs.
 */
using UnityEngine;
using System;
using System.Text;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

//いろいろ便利な処理
public class MyWork : MonoBehaviour {

	public delegate void ClickMethod();

	public enum Direction {
		LEFT,
		RIGHT
	}

	//暗号の鍵とIV(どちらも32文字)
	byte[] angoKey;
	byte[] angoIv;

	//---------------------------------------
	//暗号化してセーブ (Rijndael 256bitブロック CBC PKCS7 → Base64)
	//---------------------------------------
	public void setAngo32(string key32, string iv32){
		// What counts is the UTF-8 byte length, not the character count. CBC needs an IV as long
		// as the 256-bit block, which is 32 bytes.
		angoKey = Encoding.UTF8.GetBytes (key32);
		angoIv = Encoding.UTF8.GetBytes (iv32);
	}

	byte[] ango(bool encrypt, byte[] src){
		IBufferedCipher c = new PaddedBufferedBlockCipher (new CbcBlockCipher (new RijndaelEngine (256)), new Pkcs7Padding ());
		c.Init (encrypt, new ParametersWithIV (new KeyParameter (angoKey), angoIv));
		return c.DoFinal (src);
	}

	public void savePrefAngo(string key, string data){
		PlayerPrefs.SetString (key, Convert.ToBase64String (ango (true, Encoding.UTF8.GetBytes (data))));
		PlayerPrefs.Save ();
	}

	public string loadPrefAngo(string key){
		return Encoding.UTF8.GetString (ango (false, Convert.FromBase64String (PlayerPrefs.GetString (key))));
	}

	public bool isSaveData(string key){
		return PlayerPrefs.HasKey (key);
	}

	//---------------------------------------
	//環境
	//---------------------------------------
	public bool japanese(){
		return Application.systemLanguage == SystemLanguage.Japanese;
	}

	public void changeFramerate(int fps){
		Application.targetFrameRate = fps;
	}

	public bool isNet(){
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	//PCではランキングサーバーにつながるか
	public bool isNetPC(){
		try {
			Uri u = new Uri (SimpleRanking.url);
			using (System.Net.Sockets.TcpClient c = new System.Net.Sockets.TcpClient ()) {
				// Wait returns false if the connection is not made within 1000 ms. A bad URL, or a
				// refused connection surfacing through Wait, lands in the catch and gives false.
				return c.ConnectAsync (u.Host, u.Port).Wait (1000);
			}
		} catch (Exception) {
			return false;
		}
	}

	public void browser(string url){
		Application.OpenURL (url);
	}

	//---------------------------------------
	//リソース
	//---------------------------------------
	public UnityEngine.Object loadR(string resPath){
		return Resources.Load (resPath);
	}

	public string loadRText(string resPath){
		return Resources.Load<TextAsset> (resPath).text;
	}

	//デバッグ用
	public string loadText(string path){
		return Resources.Load<TextAsset> (path).text;
	}

	//前後の空白、BOM、NULを取る
	public string trimSuper(string s){
		int start = 0;
		int end = s.Length;
		while (start < end && isTrimChar (s [start])) {
			start++;
		}
		while (end > start && isTrimChar (s [end - 1])) {
			end--;
		}
		return s.Substring (start, end - start);
	}

	bool isTrimChar(char c){
		return char.IsWhiteSpace (c) || c == '\uFEFF' || c == '\0';
	}

	//---------------------------------------
	//計算
	//---------------------------------------
	//0～n-1
	public int random(int n){
		return UnityEngine.Random.Range (0, n);
	}

	//percent%でtrue
	public bool kakuritu(int percent){
		return random (100) < percent;
	}

	public bool hitPointRect(Vector2 point, Rect r){
		return r.Contains (point);
	}

	//タグが一致したときだけ当たりを返す
	public RaycastHit hitRay(Vector3 screenPos, string tag){
		RaycastHit hit;
		if (Physics.Raycast (Camera.main.ScreenPointToRay (screenPos), out hit) && hit.transform.tag == tag) {
			return hit;
		}
		return default(RaycastHit);
	}

	//小数点以下digits桁で切り捨て
	public float toRoundDown(float v, int digits){
		// The math uses decimal, and Floor rounds toward minus infinity. Example: 1.239 with 2
		// digits gives 123.9, floored to 123, so 1.23. The value -1.231 gives -1.24.
		decimal p = (decimal)Math.Pow (10, digits);
		return (float)(Math.Floor ((decimal)v * p) / p);
	}

	//カウンターをtargetに近づける増分 (差の1/10、最低1)
	public int numUp(int target, int now){
		// Integer division truncates toward zero. A difference of 27 gives 2, and -27 gives -2.
		// Differences under 10 give 1 or -1 from Sign, and 0 gives 0, so the counter still reaches
		// its target.
		int d = target - now;
		int up = d / 10;
		if (up == 0) {
			up = Math.Sign (d);
		}
		return up;
	}

	//12.34
	public string calcSecondToStr(float sec){
		int cs = (int)Math.Round (sec * 100.0);
		return (cs / 100) + "." + (cs % 100).ToString ("00");
	}

	//1:02.34
	public string calcSecondToStrMinute(float sec){
		// The time is counted in hundredths. Example: 62.3 s is 6230, giving 1 minute, 230/100 =
		// 02 and 30, so "1:02.30". Minutes have no upper limit.
		int cs = (int)Math.Round (sec * 100.0);
		return (cs / 6000) + ":" + (cs % 6000 / 100).ToString ("00") + "." + (cs % 100).ToString ("00");
	}

	//日付が変わっていたらtrue(lastdayを今日にする)
	public bool isOverTimeDay(ref string lastday){
		// InvariantCulture keeps the digits in the Gregorian form whatever the device locale. The
		// date is local time.
		string today = DateTime.Now.ToString ("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
		if (lastday == today) {
			return false;
		}
		lastday = today;
		return true;
	}

	//stateのアニメーションが何回ループしたか
	public int getAnimatorLoopNum(Animator a, string state){
		AnimatorStateInfo info = a.GetCurrentAnimatorStateInfo (0);
		if (info.IsName (state)) {
			// The integer part of normalizedTime is the number of completed loops, so 2.4 gives 2.
			// This reads layer 0 only.
			return (int)info.normalizedTime;
		}
		return 0;
	}
}
