using UnityEngine;

namespace Game {
//ダメージ数字
public class DamagePoint : MonoBehaviour {

	public void init(int damage, Vector3 pos) { throw new System.NotImplementedException(); } // TODO #9
	public void init(int damage, Vector3 pos, bool big) { throw new System.NotImplementedException(); } // TODO #9
}
}
