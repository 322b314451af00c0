/*
 * Loads a tab-separated text resource into a grid and finds cells by the ID in column 0. loadT
 * must run before any lookup.
 */
using UnityEngine;
using System.Collections.Generic;

//タブ区切りのデータ表を読み込んで、0列目のIDで引く
public class MyDataLib {

	public string[,] data;

	public void loadT(string resPath){
		string text = Resources.Load<TextAsset>(resPath).text;
		List<string[]> rows = new List<string[]>();
		int cols = 0;
		foreach(string line in text.Split('\n')){
			string l = line.TrimEnd('\r');
			if(l.Trim().Length == 0){
				continue;
			}
			string[] r = l.Split('\t');
			rows.Add(r);
			if(r.Length > cols){
				cols = r.Length;
			}
		}
		// Short rows are padded with empty strings up to the widest row, so every column below
		// that width can be read.
		data = new string[rows.Count, cols];
		for(int i = 0; i < rows.Count; i++){
			for(int j = 0; j < cols; j++){
				data[i, j] = j < rows[i].Length ? rows[i][j] : string.Empty;
			}
		}
	}

	public string getS(int id, int col){
		string ids = id.ToString();
		for(int i = 0; i < data.GetLength(0); i++){
			// The scan is linear, and the first row whose trimmed column 0 matches wins; an
			// unknown ID gives an empty string.
			if(data[i, 0].Trim() == ids){
				return data[i, col];
			}
		}
		return string.Empty;
	}

	public int get(int id, int col){
		int n = 0;
		// A missing or unparsable cell gives 0.
		int.TryParse(getS(id, col), out n);
		return n;
	}

	public float getF(int id, int col){
		float f = 0;
		// The invariant culture makes "1.5" parse the same on any device locale.
		float.TryParse(getS(id, col), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f);
		return f;
	}
}
