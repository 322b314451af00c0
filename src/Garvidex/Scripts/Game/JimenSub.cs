using UnityEngine;

namespace Game {
//地面の飾り
public class JimenSub : MonoBehaviour {

	public void init(int pos, CharacterCtr player) { throw new System.NotImplementedException(); } // TODO #9
}
}
