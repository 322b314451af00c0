/*
 * Floating damage number: init sets the text, lifts it one unit above the given point and enlarges
 * big hits 1.5 times. The object destroys itself one second later.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game {
//ダメージ数字
public class DamagePoint : MonoBehaviour {

	public Text text;
	public GOEffectJump jump;

	private float time;

	public void init(int damage, Vector3 pos){
		init(damage, pos, false);
	}
	public void init(int damage, Vector3 pos, bool big){
		text.text = damage.ToString();
		pos.y += 1.0F;
		transform.position = pos;
		if (big) {
			transform.localScale = Vector3.one * 1.5F;
		}
	}

	void Update(){
		//GOEffectJumpはStartで止まるので最初のフレームで跳ねさせる
		if (time == 0) {
			jump.start();
		}
		time += Time.deltaTime;
		if (time >= 1.0F) {
			Destroy(gameObject);
		}
	}
}
}
