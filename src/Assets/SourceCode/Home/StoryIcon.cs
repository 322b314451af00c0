/*
 * Shows one story slot on the home screen from the save data held by the GameData object. An
 * unlocked slot shows its title in the current language and a new marker until it has been read. A
 * locked slot shows a question mark over a dark background. on records whether the slot is
 * unlocked, and StoryWindowCtr reads it to decide whether a press opens the story.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Home {
public class StoryIcon : MonoBehaviour {

	public Text text_title;
	public string title = string.Empty, titleEn = string.Empty;
	private GameData gd;
	public Image[] stars;
	public GameObject ob_stars;
	public Image back;
	public GameObject question;
	public GameObject ob_new;
	/// <summary>
	/// Index into gd.sd.storyUnlock and gd.sd.storyRead.
	/// </summary>
	public int id;
	public bool on;

	void Start () {
		gd = GameObject.Find("GameData").GetComponent<GameData>();
		init();
	}
	void Update () {
	
	}
	private void init() {
		
		if(gd.sd.storyUnlock[id]) {
			setShow();
			on = true;
		}else {
			setQuestion();
		}
		
	}
	private void setShow() {
		text_title.gameObject.SetActive(true);
		ob_stars.SetActive(true);
        question.SetActive(false);
        back.color = new Color(90f/255f, 159f/255f, 255f/255f, 0.6f);
		
		{//タイトル
			if (!SaveData.english) {
				text_title.text = title;
			}
			else {
				text_title.text = titleEn;
			}
		}
		
		{
			// The stars are switched on above and then hidden here, so they always end up hidden.
			ob_stars.SetActive(false);
		}
		
		{//閲覧フラグの有無を表示
			if(gd.sd.storyRead[id]) {
				ob_new.SetActive(false);
			}else {
				ob_new.SetActive(true);
			}
			
		}
	}
	private void setQuestion() {
		text_title.gameObject.SetActive(false);
		ob_stars.SetActive(false);
        question.SetActive(true);
        back.color = new Color(0f, 0f, 0f, 0.6f);
	}
}
}
