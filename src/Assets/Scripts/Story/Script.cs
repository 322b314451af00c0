/*
 * Holds a story script as a list of commands, read from a text resource split on ';', with pos as
 * the read cursor that getCom advances.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Story{
	public class Script{

		public List<CommandData > list = new List<CommandData >();
		public int pos;

		public Script(string path){
			MyWork w=new MyWork ();

			string[] lines = w.loadRText (path).Split(';');

            for (int i=0;i<lines.Length;i++){
				list.Add(new CommandData(lines[i]));
			}
		}
		public CommandData getCom(){ 
			if (pos >= list.Count) {
				return null;
			}
			CommandData com = list [pos];
			pos++;
			return com ;
		}
		/// <summary>
		/// Searches forward from pos only, so a label earlier in the script is not found; when
		/// nothing matches, pos stays where it was.
		/// </summary>
		public void comGoto(string label){
			for (int i = pos; i < list.Count; i++) {
				if(list[i].com.Equals ("label")){
					if(list[i].paras[0].Equals(label)){
						pos=i+1;
						break;
					}
				}
			}
		}
	}
}
