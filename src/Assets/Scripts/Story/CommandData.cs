/*
 * Parses one script line "com:a,b,c" into a command name, string parameters and their integer
 * forms. Entries that fail int.Parse stay 0, and paras stays null when there are no parameters.
 */
using UnityEngine;

public class CommandData {

	public string com = string.Empty;
	public string[] paras;
	public int[] parai;

	
	public CommandData(string line){
		string[] strs = line.Split (':');
		com = strs [0].Trim ();
		if (strs.Length > 1) {
			if (strs [1].Length > 0) {
				paras = strs [1].Split (',');
				parai = new int[paras.Length];
				for (int i=0; i<paras.Length; i++) {
					try{
						parai [i] = int.Parse (paras [i]);
					}catch(System.Exception){
					}
				}
			}
		}
	}
}
