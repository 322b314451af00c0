/*
 * Shows an integer in the linked Text if one is set; init shows 0.
 */
using UnityEngine;
using UnityEngine.UI;

//数字を表示する
public class MyUIImageNum : MonoBehaviour {

	public Text text;

	public void init(){
		setNum (0);
	}

	public void setNum(int num){
		if (text != null) {
			text.text = string.Empty + num;
		}
	}
}
