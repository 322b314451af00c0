using UnityEngine;

namespace Game {
//メインカメラ
public class CameraMain : MonoBehaviour {

	public void setLR(MyWork.Direction d) { throw new System.NotImplementedException(); } // TODO #9
}
}
