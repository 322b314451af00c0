/*
 * Keeps a font size and a colour given as 0 to 255 channels, so 255 becomes 1.0.
 */
using UnityEngine;

//文字描画の設定
public class MyDraw : MonoBehaviour {

	int fontSize;
	Color color;

	public void setFontSize(int size){
		fontSize = size;
	}

	public void setColor(int r, int g, int b){
		color = new Color (r / 255f, g / 255f, b / 255f);
	}
}
