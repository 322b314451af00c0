/*
 * Turns Unity's bottom-left mouse position into top-left pixels by flipping y.
 */
using UnityEngine;

namespace Util {
//カメラ・画面座標
public class MyCamera {

	//マウス位置(画面ピクセル、左上が原点)
	public static Vector2 getMousePos(){
		Vector3 m = Input.mousePosition;
		return new Vector2 (m.x, Screen.height - m.y);
	}
}
}
