using UnityEngine;

using Game;

public class GameData : MonoBehaviour {

	public bool autoRun = false;

	public static bool DEBUG = false;

	public static bool NETOFF = false;

	public static bool LOAD_USERSAVE = false;

	public static string APPVERSION = "1.0.4";
	
	[HideInInspector]
	public MyTouch t;
	[HideInInspector]
	public MySound s;
	public MyWork w;


	public AbilityDataLib lib_a;
	public PlayerCharacterDataLib lib_p;



	public GameCtr.StageType selectStage = GameCtr.StageType.NONE;

	public GameCtr.StageType unlockStage_now = GameCtr.StageType.NONE;
	public int unlockStory_now = 0;

	public string passCode = string.Empty;

	/// <summary>
	/// If another object named GameData already exists, this copy destroys itself, so one instance
	/// is kept across scene loads.
	/// </summary>
	void Awake () {
		GameObject ob = GameObject.Find("GameData");
		if(ob != null && ob != gameObject) {		
			Destroy(gameObject);
			return;
		}
	}

	public SaveData sd = new SaveData();

	public int unlockAngo_now = -1;


	public static string[] medalShop_iphone_ids = new string[]{
		"zubababa_1" , 
		"zubababa_3" , 
		"zubababa_6" , 
		"zubababa_10" , 
		"zubababa_30" , 
	};


	public static string INFO_PATH = "lvup/info.dat";
	public static string GAME_MAINPATH = "lvup";

	public static bool saveNow = false;

	public string savePath = "hakusaiandnegi";

	//---------------------------------------
	//Start from here !!!
	//---------------------------------------
	void Start () {
		// Keeps GameData alive across scene loads.
		DontDestroyOnLoad (gameObject);
		
		
		w = gameObject.AddComponent<MyWork> ();
		
		w.setAngo32 ("YOUR_32_CHAR_ENCRYPTION_KEY_HERE", "YOUR_32_CHAR_ENCRYPTION_IV_HERE_");

		// The language flag comes from the device, not from the save.
		SaveData.english = !w.japanese ();

		t = new MyTouch ();
		
		s = gameObject.AddComponent<MySound> ();

		s.init ();
		
		lib_a = new AbilityDataLib ();
		lib_p = new PlayerCharacterDataLib ();

		w.changeFramerate(-1);

		string[] str = {"ok" , "select" , "cancel"};
		// The order here fixes the indices used by seOK, seSelect and seCancel (0, 1, 2).
		s.seLoad2 (str);

		// initValue sets defaults before load. load replaces sd when a save exists, so these
		// defaults apply only on a first run, where load saves them.
		initValue ();
		initShow ();

		load ();

		// Volumes are applied after load so they come from the saved values.
		s.setVolumeBgm (sd.volumeBgm);
		s.setVolumeSe (sd.volumeSe);
		
		// The lite mode flag from the save overrides the earlier framerate call with 30.
		if(sd.liteMode){
			w.changeFramerate(30);
		}

		AdBanner.setBanner ();
	}
	
	void initValue (){

		sd.stageUnlock [1] = true;

		sd.storyUnlock [1] = true;

		for (int i = 0; i < 4; i++) {
			sd.chara [i] = new CharacterBase ();
			sd.chara [i].setChara (i + 1 , lib_p);
		}

		sd.chara [0].state = CharacterBase.State.NORMAL;
		sd.chara [0].useCharacter = true;
	}

	void initShow (){
	}


	//---------------------------------------
	//Update is called once per frame
	//---------------------------------------
	void Update () {
		// The back key quits the app, except while saveNow is set.
		if(!saveNow){
			if (Application.platform == RuntimePlatform.Android) {
				//Android BackKey
				if (Input.GetKey (KeyCode.Escape)) {
					Application.Quit ();
				}
			}
		}
	}

	public void se(int idd){
		s.se2 (idd);
	}

	public void se(string path){
		s.se ("sound/se/" + path);
	}


	public void seOK(){
		se (0);
	}

	public void seSelect(){
		se (1);
	}

	public void seCancel(){
		se (2);
	}

	//資源系----------------------------------------------

	public void addGp(int x){
		sd.gp += x;
		
		// Caps at 99999999. Only the upper bound is enforced here.
		if (sd.gp > 99999999) {
			sd.gp = 99999999;
		}
	}

	public void addMedal(int x){
		sd.medal += x;
		
		if (sd.medal > 99999999) {
			sd.medal = 99999999;
		}
	}
	
	public void useGp(int x){
		sd.gp -= x;
		// Spending more than is held floors the total at 0 instead of failing.
		if (sd.gp < 0) {
			sd.gp = 0;
		}
	}
	
	public void useMedal(int x){
		sd.medal -= x;
		if (sd.medal < 0) {
			sd.medal = 0;
		}
	}

	/// <summary>
	/// Meat has neither cap nor floor. isUseMeat tells whether x can be paid without going
	/// negative.
	/// </summary>
	public void addMeat(int x){
		sd.meat += x;
	}
	
	public void useMeat(int x){
		sd.meat -= x;
	}

	public bool isUseMeat(int x){
		if (sd.meat >= x) {
			return true;
		} else {
			return false;
		}
	}
	
	public int getMeatNum(){
		return sd.meat;
	}

	//-------------------------------------------------------

	public void save(){
		// In DEBUG nothing is written, so debug runs leave the stored save untouched.
		if (DEBUG) {
			return;
		}

		saveNow = true;

		w.savePrefAngo (savePath , LitJson.JsonMapper.ToJson(sd));

		saveNow = false;
	}

	public void load(){
		if (DEBUG) {
			// In DEBUG, sd is loaded from the user save file only with LOAD_USERSAVE. Otherwise
			// the defaults stay.
			if(LOAD_USERSAVE){
				string datastr_ = w.loadText("usersave/usersave.dat");
				datastr_ = w.trimSuper(datastr_);
				sd = LitJson.JsonMapper.ToObject<SaveData>(datastr_);
			}
			return;
		}

		SaveData c;
		if (w.isSaveData (savePath)) {
			c = LitJson.JsonMapper.ToObject<SaveData> (w.trimSuper(w.loadPrefAngo (savePath)));
		} else {
			// No save yet: the current defaults are written and kept.
			save();
			return;
		}

		// sd is replaced whole. Fields missing from the stored JSON get SaveData's constructor
		// values, not the initValue ones.
		sd = c;
	}

	public string getSaveDataStr(){
		return w.loadPrefAngo (savePath);
	}
	
	public void passwordShop(int itemID){
		// Unknown ids grant nothing but still trigger a save.
		switch(itemID){
		case 1000:
			addMedal(1);
			break;
		case 1001:
			addGp(10);
			break;
		case 1002:
			addGp(5);
			break;
		}
		
		save ();
	}

	public void passwordShopEnd(GameObject go){
		Instantiate(w.loadR("Prefabs/Home/Home"));

		Destroy (go);
	}
	
	public void makeWindowOK(string coment , string comentEn){
		makeWindowOK (string.Empty , coment , string.Empty , comentEn , null);
	}

	public void makeWindowOK(string coment , string comentEn , MyWork.ClickMethod method){
		makeWindowOK (string.Empty , coment , string.Empty , comentEn , method);
	}

	public void makeWindowOK(string title , string coment , string titleEn , string comentEn , MyWork.ClickMethod method){
		GameObject go = (GameObject)Instantiate(w.loadR("Prefabs/My/MyWindow"));
		
		GameObject bannerCanvas = GameObject.Find ("BannerCanvas");
		// only() is paired with onlyOff() in both close handlers below.
		UICanvasSetCamera.only (bannerCanvas.GetComponent<Canvas> ());

		// Setting parent keeps the world transform, so the local position and scale are reset
		// right after.
		go.transform.parent = bannerCanvas.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;

		MyWindowCtr ctr = go.GetComponent<MyWindowCtr>();
		if (method == null) {
			ctr.init (title ,coment, titleEn , comentEn , SaveData.english , new MyWork.ClickMethod (delegate() {
			
				UICanvasSetCamera.onlyOff ();
				seSelect ();
			}));
		} else {
			ctr.init (title ,coment, titleEn , comentEn , SaveData.english , new MyWork.ClickMethod (delegate() {
			
				UICanvasSetCamera.onlyOff ();
				seSelect ();
				// The caller's method runs after the window's own close sound.
				method ();
			}));
		}
	}

	public bool isSecretStageUnlock(){
		// Requires clears of stage 6 ≥3, stage 5 ≥5, stage 4 ≥5, at least 100 plays in total, and
		// two NORMAL characters besides slot 0.
		if (sd.stageClearNum [6] >= 3 && sd.stageClearNum [5] >= 5 && sd.stageClearNum [4] >= 5) {
			int play_ = 0;
			foreach(int num in sd.stagePlayNum){
				play_ += num;
			}
			if(play_ >= 100){
				int chara_ = 0;
				for(int i = 1 ; i < sd.chara.Length ; i++){
					if(sd.chara[i] != null && sd.chara[i].state == CharacterBase.State.NORMAL){
						chara_++;
					}
				}
				if(chara_ >= 2){
					return true;
				}
			}
		}
		return false;
	}

	public CharacterBase getCharacter(int id){
		// Returns the first match. Null slots are skipped, and null means no match.
		for(int i = 0 ; i < sd.chara.Length ; i++){
			CharacterBase c = sd.chara[i];
			if(c == null){
				continue;
			}
			if(c.ID == id){
				return c;
			}
		}
		
		return null;
	}

	public CharacterBase getCharacterUsing(){
		for(int i = 0 ; i < sd.chara.Length ; i++){
			CharacterBase c = sd.chara[i];
			if(c == null){
				continue;
			}
			if(c.useCharacter){
				return c;
			}
		}
		
		return null;
	}
}
