/*
 * Chest character whose motions fire animator triggers; the explosion also enables the vibration
 * effect on the animator's object.
 */
using UnityEngine;

namespace Game {
//宝箱
public class Box : CharacterCtr {

	public enum Type {
		NORMAL,
		FAKE,
		MIMIC
	}
	public Type type;
	public WeakIcon weakIcon;

	public void motionOpen(){
		anim.SetTrigger("open");
	}

	//爆発 (揺れる)
	public void bom(){
		anim.SetTrigger("bom");
		anim.GetComponent<GOEffectVibration>().enabled = true;
	}
}
}
