/*
 * Ground tile that places a character as its child and removes itself, together with that child,
 * once the player is more than three positions past it. A static flag toggles the combo effect on
 * every tile at once, and each tile calls SetActive only when its effect's state differs.
 */
using UnityEngine;

namespace Game {
//地面
public class Jimen : MonoBehaviour {

	public static bool comboEf;

	//コンボ中の地面のエフェクト
	public GameObject ef_combo;

	private int pos;
	private CharacterCtr player;

	public static void comboEfOn(){ comboEf = true; }
	public static void comboEfOff(){ comboEf = false; }

	//posの地面にキャラを乗せる (pos0はキャラなし)
	public void init(int pos, CharacterCtr chara, CharacterCtr player){
		this.pos = pos;
		this.player = player;
		if (chara == null) {
			return;
		}
		chara.pos = pos;
		chara.transform.SetParent(transform);
		chara.transform.localPosition = new Vector3(0, 1.3F + chara.posOffsetY, 0);
		chara.gameObject.SetActive(true);
	}

	void Update(){
		if (ef_combo.activeSelf != comboEf) {
			ef_combo.SetActive(comboEf);
		}
		//後ろに離れたら消える (乗っているキャラも)
		if (player.pos - pos > 3) {
			Destroy(gameObject);
		}
	}
}
}
