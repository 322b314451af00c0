/*
 * Decoration that destroys itself once the player is more than six positions past it; one placed
 * at 10 goes when the player reaches 17.
 */
using UnityEngine;

namespace Game {
//地面の飾り
public class JimenSub : MonoBehaviour {

	private int pos;
	private CharacterCtr player;

	public void init(int pos, CharacterCtr player){
		this.pos = pos;
		this.player = player;
	}

	//後ろに離れたら消える
	void Update(){
		if (player.pos - pos > 6) {
			Destroy(gameObject);
		}
	}
}
}
