/*
 * Name-entry window for the ranking. button_ok plays the OK sound through the GameData object
 * found in Start and raises a flag. getName must be polled: it returns the typed text once per
 * press and null otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleRankingNameInputWindow : MonoBehaviour {

	private GameData gd;
	
	public InputField text_input; //! テキスト入力欄

	// Use this for initialization
	void Start () {
		gd = GameObject.Find("GameData").GetComponent<GameData>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public string getName() {
		// The flag is cleared on read, so each press yields the name only once.
		if( buttonOK ) {
			buttonOK = false;
			return text_input.text;
		}
		return null;
	}

	public GOEffectShake ef_shake;
	public void shake() {
		if( ef_shake.enabled ) {
			ef_shake.rePlay();
		}
		else {
			ef_shake.enabled = true;
		}

	}

	public Button button;
	public void buttonEnable() {
		button.interactable = true;
	}
	public void buttonDisable() {
		button.interactable = false;
	}

	private bool buttonOK;
	public void button_ok() {
		gd.seOK();
		buttonOK = true;
	}
}
