/*
 * Settings panel: on Start it copies language, volumes, lite mode and password flags from
 * GameData's save data into the UI. Button and slider handlers write changes back to the save data
 * and the sound player. The help and back buttons both save and then destroy the panel object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Config : MonoBehaviour {
	MyWork w;
	GameData gd;

	public Image button_jap_color;
	public Image button_eng_color;
	public Slider slider_bgm;
	public Slider slider_se;
	public Image button_lite_color;

	//パスワード
	public Text text_pass;
	//英日切り替え用
	public UITextJpOrEn[] jpen;

	void Start(){
		w = gameObject.AddComponent<MyWork>();
		gd = GameObject.Find("GameData").GetComponent<GameData>();
		init();
	}

	void Update(){
	}

	public void init(){
		//英語に変更されてるか
		if(!SaveData.english)	click_jap();
		else	click_eng();
		slider_bgm.value = gd.sd.volumeBgm;
		slider_se.value = gd.sd.volumeSe;
		if(gd.sd.liteMode){
			button_lite_color.color = enabledColor();
		}else{
			button_lite_color.color = disabledColor();
		}
		setPassText();
	}

	public void click_jap(){
		gd.seSelect();
		button_jap_color.color = enabledColor();
		button_eng_color.color = disabledColor();
		SaveData.english = false;
		upTextJpEn();
	}

	public void click_eng(){
		gd.seSelect();
		button_jap_color.color = disabledColor();
		button_eng_color.color = enabledColor();
		SaveData.english = true;
		upTextJpEn();
	}

	public void changeBgm(){
		gd.sd.volumeBgm = slider_bgm.value;
		gd.s.setVolumeBgm(gd.sd.volumeBgm);
	}

	public void changeSe(){
		gd.sd.volumeSe = slider_se.value;
		gd.s.setVolumeSe(gd.sd.volumeSe);
	}

	public void click_lite(){
		gd.seSelect();
		// This reads the flag before the last line flips it. Turning lite mode on caps the frame
		// rate at 30, and turning it off passes -1.
		if(gd.sd.liteMode){
			w.changeFramerate(-1);
			button_lite_color.color = disabledColor();
		}else{
			w.changeFramerate(30);//軽量化ﾓｰﾄﾞの時、動作が重くて進めなくなるのを防ぐため
			button_lite_color.color = enabledColor();
		}
		gd.sd.liteMode = !gd.sd.liteMode;
	}

	public void button_qualaria(){
		gd.seOK();
		w.browser("http://games.example/index.html");
	}

	public void button_help(){
		gd.seOK();
		Home.Home.helpInvoke();
		end();
	}

	public void backButton(){
		gd.seCancel();
		end();
	}

	//保存して閉じる
	void end(){
		gd.save();
		Destroy(gameObject);
	}

	//有効にしたﾎﾞﾀﾝの色
	Color enabledColor(){
		return new Color(64f/255f,136f/255f,1f);
	}
	//無効にしたﾎﾞﾀﾝの色
	Color disabledColor(){
		return new Color(167f/255f,167f/255f,167f/255f);
	}

	//日本語英語両方のテキストを上げて表示させたいやつ
	void upTextJpEn(){
		// Refreshes every bilingual text, then rebuilds the password line, since its words also
		// depend on the language.
		for(int i=0;i<jpen.GetLength(0);i++){
			jpen[i].up();
		}
		setPassText();
	}

	void setPassText(){
		string pass = string.Empty;
		// Each unlocked ango entry adds its word in the current language and each locked one adds
		// ?????, each followed by four spaces. For example, flags {true,false} give word 0, then
		// ?????.
		for(int i=0;i<gd.sd.ango.GetLength(0);i++){
			if(gd.sd.ango[i]){
				if(!SaveData.english)	pass += SaveData.angoJp[i] + "    ";
				else	pass += SaveData.angoEn[i] + "    ";
			}else	pass += "?????    ";
		}
		text_pass.text = pass;
	}
}
