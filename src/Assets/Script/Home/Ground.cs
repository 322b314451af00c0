/*
 * Turns the attached object about Y while the player drags sideways, then after release eases it
 * to the nearest multiple of 90 degrees. Input code must call swipeTap on every frame the touch is
 * held, because swipeLoop clears the flag each frame.
 */
using UnityEngine;

namespace Home{
public class Ground : MonoBehaviour {

//==========================
//ゲームデータ

//ゲームオブジェクト
Transform tra;

//定数
public static float SWIPE_NULL = float.MaxValue;

//==========================
//オブジェクト
//なし
//==========================
//変数
bool swipe_on;
/// <summary>
/// SWIPE_NULL marks that no previous pointer x is stored, which isSwipe reads as not swiping.
/// </summary>
float swipe_x=SWIPE_NULL;
float swipe_scrollW;
bool swipe_autoOnce=false;
bool swipe_tap=false;
int swipe_wait=0;

bool autoRotation_on=false;
bool autoRotation_rotation=false;
float autoRotation_y;

//==========================
//関数

// Use this for initialization
void Start () {
	tra = transform;
	swipeOn();
}

// Update is called once per frame
void Update () {
	swipeLoop();
	autoRotation();
}

/** detegをそのまま角回転させて適応する*/
public void setRotationY(int deg){
	// Caches the transform here too, since this may be called before Start.
	if(tra == null){
		tra = transform;
	}
	Vector3 e = tra.rotation.eulerAngles;
	e.y = deg;
	tra.rotation = Quaternion.Euler(e);
}

/** スワイプ可能な状態にする */
public void swipeOn(){
	swipe_on = true;
}
/** スワイプ不可能な状態にする */
public void swipeOff(){
	swipe_on = false;
}

/** スワイプしているか */
public bool isSwipe(){
	if(swipe_x!=SWIPE_NULL)	return true;
	return false;
}

/** スワイプを再現する */
void swipeLoop(){
	if(swipe_tap){
		//少しでも慣性がつくように
		swipe_wait++;
		// Returning here also skips the reset of swipe_tap, so rotation is applied only about
		// every other held frame.
		if(swipe_wait<2)	return;
		swipe_wait=0;

		//慣性スワイプでなければ自動回転を停止する
		if(!swipe_autoOnce)	autoRotationStop();

		//マウス位置を取得
		float x = Input.mousePosition.x;
		// A delta is taken only against a stored previous x.
		if(swipe_x!=SWIPE_NULL){//すでにタップしている
			swipe_scrollW = x - swipe_x;
		}
		//値を更新
		swipe_x = x;
		//動かして表示する
		if(swipe_scrollW!=0){
			int speed = 50;
			// A mobile platform uses a lower factor; the turn is -delta*speed*deltaTime degrees.
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)	speed = 7;

			tra.Rotate(new Vector3(0,(-swipe_scrollW)*speed*Time.deltaTime,0));
			swipe_autoOnce = true;
		}
	}else{
		// On release, a drag that rotated the object starts the snap.
		swipe_x = SWIPE_NULL;
		//慣性スワイプ開始
		if(swipe_autoOnce)
		{
			swipe_autoOnce=false;
			autoRotationStart();
		}
	}
	swipe_tap=false;
}
/** タッチ中なら何度でも呼ぶ */
public void swipeTap(){
	swipe_tap = true;
}

//------------------
void autoRotationStart(){
	autoRotation_on=true;
}
void autoRotationStop(){
	autoRotation_on=false;
	autoRotation_rotation=false;
}
void autoRotation(){
	if(!autoRotation_on)	return;
	
	if(!autoRotation_rotation){
		if(autoRotation_y!=tra.rotation.eulerAngles.y){
			float y = tra.rotation.eulerAngles.y;
			for(int i=0;i<5;i++){
				// The buckets are (-45,45], (45,135] and so on up to (315,405]; for example, y=300
				// gives i=3 and a target of 270.
				if(y>i*90-45 && y<=i*90+45){
					autoRotation_y = i*90;
					// eulerAngles.y stays below 360, so a target of 360 would never be met; 359 is
					// used and then replaced by 0 when the snap ends.
					if(autoRotation_y>=360){
						autoRotation_y = 359;
					}
					autoRotation_rotation = true;
					break;
				}
			}
		}
	}
	if(autoRotation_rotation){
		Vector3 e = tra.rotation.eulerAngles;
		// Eases toward the target at 100 degrees per second.
		e.y = Mathf.MoveTowards(e.y,autoRotation_y,100*Time.deltaTime);
		tra.rotation = Quaternion.Euler(e);

		//自動回転終了
		if(Mathf.Abs(tra.rotation.eulerAngles.y-autoRotation_y)<0.01f){
			if(autoRotation_y>=359){
				e.y=0;
				tra.rotation = Quaternion.Euler(e);
			}
			autoRotation_on=false;
			autoRotation_rotation=false;
		}
	}
}
}
}
