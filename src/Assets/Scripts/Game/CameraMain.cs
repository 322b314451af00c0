/*
 * Each frame places the camera at the player's position plus offset and aims it lookZ ahead along
 * z. setLR mirrors the offset sideways by setting the sign of its x.
 */
using UnityEngine;

namespace Game {
//メインカメラ
public class CameraMain : MonoBehaviour {

	public GameCtr gameCtr;
	//プレイヤーからの位置（xは左右で反転）
	public Vector3 offset = new Vector3(3, 3, -5);
	//プレイヤーの前方を見る
	public float lookZ = 2;

	void Update () {
		if (gameCtr.player == null) {
			return;
		}
		Vector3 p = gameCtr.player.transform.position;
		transform.position = p + offset;
		transform.LookAt(p + new Vector3(0, 0, lookZ));
	}

	public void setLR(MyWork.Direction d) {
		if (d == MyWork.Direction.RIGHT) {
			offset.x = Mathf.Abs(offset.x);
		} else {
			offset.x = -Mathf.Abs(offset.x);
		}
	}
}
}
