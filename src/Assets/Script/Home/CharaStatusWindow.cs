/*
 * Shows one player character's stats and abilities in a panel that fades in and out, and lets the
 * player spend meat to raise HP, speed time or an ability level, or to make this the character in
 * use. The six-argument init must run before open so that the data references are set. Update
 * drives a small state machine held in scene: 0 hidden, 1 fading in, 2 shown, 3 fading out, and 4
 * to 6 waiting on an info dialog. Each button_ handler works out a meat cost, opens the dialog and
 * sets the state. The matching loop method then polls the dialog, charges meat, saves and redraws
 * through init().
 */
using UnityEngine;
using UnityEngine.UI;

namespace Home{
public class CharaStatusWindow : MonoBehaviour {

//==========================
//ゲームデータ
GameData gd;
MyWork w;
Game.AbilityDataLib lib_a;
Game.PlayerCharacterDataLib lib_p;
Canvas canvas;
//ゲームオブジェクト
public CanvasGroup cgroup;
public Text text_name;
public Text text_power,text_guard,text_hp,text_limit;
public Text[] texts_ability,texts_ability_des;
public Button[] buttons_ability;
public Text text_description;
public Text text_use;
public Image img_use;
public GOEffectBigSmall ef_use;
public CharacterHome[] cHomes;

//定数
//開いたりするのに掛かる時間
float open_time = 0.3f;

//==========================
//オブジェクト
CharacterBase c = null;
CharacterHome cHome = null;

//==========================
//変数

//状態
int scene=0;
//アビリティ
int ability_select = -1;		//選択しているアビリティ配列番号
//インフォウインドウ
InfoWindow info=null;
/// <summary>
/// The cost is kept in a field because the button handler computes it but the matching loop only
/// charges it on a later frame, after the dialog is confirmed.
/// </summary>
int meat;//必要な肉
//カウント
float open_c=0;

//==========================
//関数

//最初に一度だけ呼ばれる関数
void Start () {
	cgroup.alpha = 0;
	canvas = GameObject.Find("CanvasHome").GetComponent<Canvas>();
}

//毎回呼ばれる関数
void Update () {
	loopOpen();
	loopClose();
	loopHp();
	loopLimit();
	loopAbility();
}

//--------------------
//非メインの関数

/** bの引数を取る関数を呼び出す */
public void init(){
	// Reuses the stored references to redraw every text after a change, so it only works after the
	// six-argument init has run once.
	init(gd,w,lib_a,lib_p,c,cHome);
}
/** 初期化する */
public void init(GameData gd,MyWork w,Game.AbilityDataLib lib,Game.PlayerCharacterDataLib lib_p,CharacterBase c,CharacterHome cHome){
	this.gd=gd;
	this.w=w;
	lib_a = lib;
	this.lib_p = lib_p;

	this.c = c;
	this.cHome = cHome;

	//取得できるものは取得して表示する
	if(!SaveData.english)	text_name.text = c.name;
	else	text_name.text = c.nameEn;
	text_power.text = ""+c.power;
	text_guard.text = ""+c.guard;
	text_hp.text = ""+c.hpmax;
	// Non-negative values get an explicit "+" and negative values keep their own sign, both cut to
	// two decimals by toRoundDown.
	if(c.limit>=0)	text_limit.text = "+"+w.toRoundDown(c.limit,2);
	else	text_limit.text = ""+w.toRoundDown(c.limit,2);
	// The loop runs over c.ability, so texts_ability, texts_ability_des and buttons_ability need
	// at least as many entries; a null slot shows a dash row with its button disabled.
	for(int i=0;i<c.ability.Length;i++){
		CharacterBase.Ability ability = c.ability[i];
		if(ability == null){
			texts_ability[i].text = "-----";
			texts_ability_des[i].text = string.Empty;
			buttons_ability[i].interactable = false;
			continue;
		}
		if(!SaveData.english){
			texts_ability[i].text = lib_a.getS(ability.id,Game.AbilityDataLib.Para.NAME);
			texts_ability_des[i].text = lib_a.getS(ability.id,Game.AbilityDataLib.Para.DESCRIPTION);
		}else{
			texts_ability[i].text = lib_a.getS(ability.id,Game.AbilityDataLib.Para.NAME_EN);
			texts_ability_des[i].text = lib_a.getS(ability.id,Game.AbilityDataLib.Para.DESCRIPTION_EN);
		}
		if(c.ability[i].lv>0)	texts_ability[i].text += "Lv"+c.ability[i].lv;
		buttons_ability[i].interactable = true;
	}
	if(!SaveData.english)	text_description.text = lib_p.getS(c.ID,Game.PlayerCharacterDataLib.Para.DESCRIPTION);
	else	text_description.text = lib_p.getS(c.ID,Game.PlayerCharacterDataLib.Para.DESCRIPTION_EN);
	
	// The in-use character gets a blue tint and the enabled effect, and the others get a white
	// tint; both tints use the same alpha.
	if(c.useCharacter){
		if(!SaveData.english)	text_use.text = "このｷｬﾗを使用中";
		else	text_use.text = "Using this character";
		ef_use.enabled=true;
		img_use.color = new Color(141f/255f,193f/255f,1f,178f/255f);
	}else{
		if(!SaveData.english)	text_use.text = "このｷｬﾗを使う";
		else	text_use.text = "Use this character";
		ef_use.enabled=false;
		img_use.color = new Color(1f,1f,1f,178f/255f);
	}
}

//開く
public void open(){
	scene=1;
	open_c=0;
	// Activating the object lets Update run the fade; close leaves it active until loopClose
	// finishes.
	this.gameObject.SetActive(true);
}
//閉じる
public void close(){
	scene=3;
	open_c=0;
}

public bool isEnd(){
	// True before the first open and again once the fade-out has ended.
	if(scene==0){	return true;}
	return false;
}

//レベルを上げるボタン
public void button_hp(){
	info=null;
	gd.seSelect();
	int max = lib_p.get(c.ID,Game.PlayerCharacterDataLib.Para.HP_MAX);
	if(c.hp<max){
		// The cost grows with the HP reached; for example, with max 20 and hp 9 it is
		// 10+40*(10/20)=30.
		meat = (int)(10+40f*((float)(c.hp+1)/(float)1/(float)max));
		if(!SaveData.english)
			info = Home.makeInfo("肉を使うとHPを1上げることができます。(最大"+max+")","肉x"+meat,null,null,canvas,gd);
		else
			info = Home.makeInfo("You can up HP by meat."+string.Format("(MaxHP{0})",max),string.Format("{0} Meat",meat),null,null,canvas,gd);
		scene=4;
	}else{
		if(!SaveData.english)	Home.makeInfo("HPは最大まで上がっています。",null,null,null,canvas,gd);
		else	Home.makeInfo("This HP is max.",null,null,null,canvas,gd);
	}
}
//レベルを上げる
void loopHp(){
	if(scene!=4){return;}
	if(info!=null){
		// A positive tap confirms the dialog, and cancelling dismisses it; in both cases the
		// dialog is ended and the state goes back to 2. With neither, the state stays 4 and the
		// loop waits for the next frame.
		if(info.getTapButton()>0){
			if(gd.getMeatNum()<meat){
				Home.makeInfoNoMeat(canvas,gd);
			}else{
				// HP and maximum HP rise together, and the game saves before init redraws the
				// numbers.
				c.hp++;
				c.hpmax++;
				gd.useMeat(meat);
				gd.save();
				init();
			}
			info.end();info=null;
			scene=2;
		}else if(info.isCancel()){
			info.end();info=null;
			scene=2;
		}
	}
}
//速度時間を上げるボタン
public void button_limit(){
	info=null;
	gd.seSelect();
	float max_add = lib_p.getF(c.ID,Game.PlayerCharacterDataLib.Para.LIMIT_MAX_ADD);
	float max = max_add + lib_p.getF(c.ID,Game.PlayerCharacterDataLib.Para.LIMIT);
	if(c.limit<max){
		// For example, with limit 0.49 and max 1.0 the cost is 100+300*(0.5/1.0)=250.
		meat = (int)(100+300f*((c.limit+0.01f)/max));
		if(!SaveData.english)
			info = Home.makeInfo("肉を使うと速度時間を0.01上げることができます。(最大"+max+")","肉x"+meat,null,null,canvas,gd);
		else
			info = Home.makeInfo("You can up Speed gauge by meat."+string.Format("(Max {0})",max),string.Format("{0} Meat",meat),null,null,canvas,gd);
		scene=5;
	}else{
		if(!SaveData.english)	Home.makeInfo("速度時間は最大まで上がっています。",null,null,null,canvas,gd);
		else	Home.makeInfo("This Speed gauge is max.",null,null,null,canvas,gd);
	}
}
//速度時間を上げる
void loopLimit(){
	if(scene!=5){return;}
	if(info!=null){
		if(info.getTapButton()>0){
			if(gd.getMeatNum()<meat){
				Home.makeInfoNoMeat(canvas,gd);
			}else{
				c.limit+=0.01f;
				gd.useMeat(meat);
				gd.save();
				init();
			}
			info.end();info=null;
			scene=2;
		}else if(info.isCancel()){
			info.end();info=null;
			scene=2;
		}
	}
}
//アビリティボタン
public void button_ability(int x){
	info=null;
	gd.seSelect();
	// x is 1-based, so x-1 picks the slot in c.ability.
	int max = lib_a.get(c.ability[x-1].id,Game.AbilityDataLib.Para.CUSTOM_NUM);
	if(c.ability[x-1].lv<max){
		meat = (int)(10+40f*((float)(c.hp+1)/(float)1/(float)max));
		int typeId = lib_a.get(c.ability[x-1].id,Game.AbilityDataLib.Para.TYPE_ID);
		int meat_min = lib_a.get(c.ability[x-1].id,Game.AbilityDataLib.Para.MEAT_MIN);
		int meat_max = lib_a.get(c.ability[x-1].id,Game.AbilityDataLib.Para.MEAT_MAX);
		// The cost is interpolated between the ability's MEAT_MIN and MEAT_MAX by the level
		// reached; for example, with min 50, max 150, lv 1 and a cap of 4 it is 50+100*(2/4)=100.
		meat = (int)(meat_min+(meat_max-meat_min)*((float)(c.ability[x-1].lv+1)/(float)1/(float)max));
		if(!SaveData.english)
			info = Home.makeInfo("肉を使うとﾚﾍﾞﾙを1上げることができます。"+string.Format("(最大{0})",max)+"ﾚﾍﾞﾙを上げると特殊能力の効果が高まります。","肉x"+meat,null,null,canvas,gd);
		else
			info = Home.makeInfo("You can up Level by meat."+string.Format("(Max {0})",max)+" Up power of ability if level up.",string.Format("{0} Meat",meat),null,null,canvas,gd);
		// Stores the 0-based slot so that loopAbility levels the same ability once it is
		// confirmed.
		ability_select = x-1;
		scene=6;
	}else{
		if(!SaveData.english)	Home.makeInfo("ﾚﾍﾞﾙは最大まで上がっています。",null,null,null,canvas,gd);
		else	Home.makeInfo("This Level is max.",null,null,null,canvas,gd);
	}
}
//アビリティを上げる
void loopAbility(){
	if(scene!=6){return;}
	if(info!=null){
		if(info.getTapButton()>0){
			if(gd.getMeatNum()<meat){
				Home.makeInfoNoMeat(canvas,gd);
			}else{
				c.ability[ability_select].lv++;
				gd.useMeat(meat);
				gd.save();
				init();
			}
			info.end();info=null;
			scene=2;
		}else if(info.isCancel()){
			info.end();info=null;
			scene=2;
		}
	}
}
//このキャラを使用するボタン
public void button_use(){
	// Pressing it on the character already in use does nothing, not even a sound.
	if(c.useCharacter)	return;
	gd.seOK();
	
	// Clears the flag on every saved character and refreshes the cHomes entry at the same index,
	// so cHomes must line up with gd.sd.chara.
	for(int i=0;i<gd.sd.chara.Length;i++){
		CharacterBase chara = gd.sd.chara[i];
		if(chara == null)	continue;
		chara.useCharacter = false;
		cHomes[i].setShow(chara.state);
	}
	c.useCharacter = true;
	init();
	cHome.setShow(c.state);
	gd.save();
}

//戻るボタン
public void button_back(){
	gd.seCancel();
	close();
}

//開く処理
void loopOpen(){
	if(scene!=1){return;}
	// Alpha is set before time advances; for example, at open_c 0.15 it is 0.15/0.3=0.5.
	cgroup.alpha = open_c/open_time;
	open_c+=Time.deltaTime;
	if(open_c>=open_time){
		cgroup.alpha = 1;
		scene++;
	}
}
//閉じる処理
void loopClose(){
	if(scene!=3){return;}
	cgroup.alpha = (open_time-open_c)/open_time;
	open_c+=Time.deltaTime;
	if(open_c>=open_time){
		cgroup.alpha = 0;
		scene=0;
		// Deactivating the object stops Update until the next open.
		this.gameObject.SetActive(false);
	}
}
}
}
