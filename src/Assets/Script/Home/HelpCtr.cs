/*
 * Help pager: page counts from 1 and is clamped to 1..ob_page.Length, with an n/total label.
 * Moving pages shows only the matching page object. Ending hides this object, which isEnd reports.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpCtr : MonoBehaviour {

GameData gd;

public GameObject[] ob_page;
public Text text_page;

int page=1;

//--------------------
//非メインの関数
	void Start(){
		gd = GameObject.Find("GameData").GetComponent<GameData>();
		setTextPage();
	}
	void Update(){
	}

	public bool isEnd(){
		return !gameObject.activeSelf;
	}

	public void button_back(){
		gd.seSelect();
		page--;
		// Going below page 1 resets the counter without redrawing, so the view stays as it is.
		if(page>=1){
			changePage();
		}else{
			page=1;
		}
	}

	public void button_next(){
		gd.seSelect();
		page++;
		if(page<=ob_page.Length){
			changePage();
		}else{
			page=ob_page.Length;
		}
	}

	public void button_end(){
		gd.seCancel();
		gameObject.SetActive(false);
	}

	void changePage(){
		setTextPage();
		foreach(GameObject ob in ob_page){
			ob.SetActive(false);
		}
		ob_page[page-1].SetActive(true);
	}

	void setTextPage(){
		text_page.text = string.Empty+page+"/"+ob_page.Length;
	}
}
