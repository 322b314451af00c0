/*
 * Sets up the work and draw components on its own object, finds the GameData component on the
 * object named "GameData", and sets the font to size 12 and white. Each frame it counts frames and
 * quits on the Android back key unless a save is in progress. It then runs the current scene and
 * applies any scene requested through changeScene.
 */
using UnityEngine;

public class GameMain : MonoBehaviour {

	public static int FRAMERATE = 60;
	public static float FRAMESCALE = 1f;

	public enum Scene {
		NONE,
	}
	
	MyWork w;
	MyDraw d;

	[HideInInspector]
	public MySound s;

	MyTouch t;

	GameData gd;

	int fc;

	Scene scene;
	Scene nextScene;

	bool pc_start_pauseskip;

	string test = string.Empty;

	void OnApplicationPause(bool pause){
		if (pause) {
		} else {
			if(pc_start_pauseskip){
				pc_start_pauseskip = false;
			}
		}
	}

	void Start () {

		w = gameObject.AddComponent<MyWork> ();
		d = gameObject.AddComponent<MyDraw> ();
		t = new MyTouch ();

		gd = GameObject.Find ("GameData").GetComponent<GameData> ();

		//Font size--------------------------------
		d.setFontSize (12);
		d.setColor (255 , 255 , 255);
	}

	void Update () {
		
		fc++;
		// Resets once the count reaches 1001, so fc stays between 0 and 1000.
		if (fc > 1000) {
			fc = 0;
		}

		if(!GameData.saveNow){
			if (Application.platform == RuntimePlatform.Android) {
				//Android BackKey
				if (Input.GetKey (KeyCode.Escape)) {
					Application.Quit ();
				}
			}
		}

		// The current scene runs before initScene swaps in a requested one, so a changeScene call
		// first runs in the next frame.
		taskScene ();
		initScene ();
	}

	void OnGUI () {
		if (Event.current.type.Equals (EventType.Repaint)) {
		}
	}

	//Scene-----------------------------------------------

	public void changeScene (Scene scene) {
		nextScene = scene;
	}

	bool isScene (Scene scene) {
		if (this.scene == scene) {
			return true;
		} else {
			return false;
		}
	}
	
	void initScene() {
		
		// With no pending change, scene setup is skipped, so it runs once per switch.
		if(scene == nextScene){
			return;
		}
		
		scene = nextScene;
		
		switch(scene){
		}
	}
	
	void taskScene() {
		switch(scene){
		}
	}
}
