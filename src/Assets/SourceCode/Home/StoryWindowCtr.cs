/*
 * Runs the story selection window. Pressing an unlocked icon plays the OK sound, creates the Story
 * prefab beside this window, passes it the story number, registers it with Home and then closes
 * the window. A locked icon or the back button plays the cancel sound. Closing is driven by scene:
 * at 1 it hides the icons and enables the shrink effect, and at 2 it waits 0.3 seconds before
 * destroying the window.
 */
using UnityEngine;

namespace Home {
public class StoryWindowCtr : MonoBehaviour {
	
	private GameData gd;
	
	public StoryIcon[] icons;
	public GOEffectFadeOutNormalToThin ef_small;
	private int scene;
	private float wait_time;
	private float wait_c;
	private bool wait_on;
	
	void Start () {
		gd = GameObject.Find("GameData").GetComponent<GameData>();
	}
	void Update () {
		if(scene == 1) {
			scene++;
			foreach(StoryIcon ic in icons) {
				ic.gameObject.SetActive(false);
			}
			ef_small.enabled = true;
			setWait(0.3f);
			
		}else if(scene == 2) {
			if(isWaitEnd()) {
				scene++;
				Destroy(gameObject);
			}
		}
		
		waitLoop();
	}
	public void button_icon(int x) {
		// Button numbers start at 1, so button 1 checks icons[0].
		if(icons[x-1].on) {
			gd.seOK();
		
			scene = 1;
			
			MyWork my = new MyWork();
			GameObject storyObject = (GameObject)Instantiate(my.loadR("Prefabs/Home/Story"));
			storyObject.transform.SetParent(transform.parent);
			storyObject.transform.localScale = Vector3.one;
			storyObject.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
			storyObject.GetComponent<Story.Story>().init(x);
			storyObject.SetActive(true);
			Home.setStoryOb(storyObject);
			Home.setStorySelect(x);
			
			
			
		}else {
			gd.seCancel();
		}
	}
	public void button_back() {
		gd.seCancel();
		scene = 1;
	}
	
	
	/// <summary>
	/// wait_on stays true until waitLoop has added up wait_time seconds, counting from the frame
	/// setWait is called.
	/// </summary>
	private void setWait(float time){ wait_time = time; wait_c = 0f; wait_on = true;}
	private bool isWaitEnd(){return !wait_on; }
	private void waitLoop(){
		if(!wait_on){ return;}
		wait_c += Time.deltaTime;
		if(wait_c >= wait_time){ wait_on = false;}
	}
}
}
