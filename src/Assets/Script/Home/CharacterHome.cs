/*
 * Shows one character's spot on the home screen: after a ten-frame countdown it looks the
 * character up in GameData by ID, turns on only the object for its state, and shows the
 * play-character icon when the character is in use.
 */
using UnityEngine;

namespace Home{
public class CharacterHome : MonoBehaviour {
	MyWork w;
	GameData gd;
	//実際は親から取り出す
	[HideInInspector]
	public CharacterBase c;
	public int ID;

	public GameObject[] obs;
	public GameObject icon_playchara;

	//必要な物が間に合ってないときに行う処理
	int loadwait = 10;

	void Start(){	
		w = gameObject.AddComponent<MyWork>();
		gd = GameObject.Find("GameData").GetComponent<GameData>();
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down once per Update, so init runs on the tenth frame and never again, since
		// loadwait then stays at zero.
		if(loadwait > 0){
			loadwait--;
			if( loadwait == 0){
				init();
			}
		}
	}

	void init(){
		c = gd.getCharacter(ID);
		setShow(c.state);
	}

	//自分の状態に合わせて表示する物を変える
	public void setShow(CharacterBase.State state){
		foreach(GameObject ob in obs){
			ob.SetActive(false);
		}
		// State values start at 1: state 1 turns on obs[0].
		obs[(int)state-1].SetActive(true);
		if(c.useCharacter){
			icon_playchara.SetActive(true);
		}else{
			icon_playchara.SetActive(false);
		}
	}
}
}
