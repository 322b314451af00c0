/*
 * A one-button message window. init picks the plain or the English strings by the flag. The OK
 * button runs the optional close callback, then destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

//OKボタンだけのウインドウ
public class MyWindowCtr : MonoBehaviour {

	public Text text_title;
	public Text text_coment;

	MyWork.ClickMethod onClose;

	public void init(string title, string coment, string titleEn, string comentEn, bool english, MyWork.ClickMethod onClose){
		if (!english) {
			text_title.text = title;
			text_coment.text = coment;
		} else {
			text_title.text = titleEn;
			text_coment.text = comentEn;
		}
		this.onClose = onClose;
	}

	public void button_ok(){
		if (onClose != null) {
			onClose ();
		}
		Destroy (gameObject);
	}
}
