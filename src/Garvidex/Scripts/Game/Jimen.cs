using UnityEngine;

namespace Game {
//地面
public class Jimen : MonoBehaviour {

	public static bool comboEf;

	public static void comboEfOn() { throw new System.NotImplementedException(); } // TODO #9
	public static void comboEfOff() { throw new System.NotImplementedException(); } // TODO #9
	public void init(int pos, CharacterCtr chara, CharacterCtr player) { throw new System.NotImplementedException(); } // TODO #9
}
}
