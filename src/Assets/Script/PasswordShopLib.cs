/*
 * Loads the password shop table and looks up entered passwords. data is indexed [row, column] in
 * Para order. check matches against column PASS or PASS_EN, skips entries shorter than 2
 * characters, and returns the first match's parsed ID.
 */
using UnityEngine;

public class PasswordShopLib : MyDataLib {

	public enum Para{
		ID,
		PASS,
		PASS_EN,
		RARE,
		TITLE,
		MEMO,
		PLATFORM,
		INDEX_INGAME,
		MEMO2
	}
	
		public PasswordShopLib () {

		loadT ("Data/Home/passwordshop");
	
	}

	
	public string getS(int id,Para p){
		return getS (id, (int)p);
	}

	public int get(int id,Para p){
		return get (id, (int)p);
	}

	//入力したパスワードが存在するかチェック
	//-1はなし
	public int check(string pass,bool english){

		for (int i = 0; i < data.GetLength (0); i++) {
			
			string s = string.Empty;

			if (!english) {
				s = data [i, 1];
			} else {
				s = data [i, 2];
			}

			// A blank or one-character cell means that language has no password for the row.
			if(s.Length<2)continue;

			if(pass.Equals(s)){

				return int.Parse(data[i,0]);

			}
		}
		
		return -1;
	}
	
}
