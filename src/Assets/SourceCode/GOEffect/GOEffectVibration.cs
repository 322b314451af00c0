/*
 * Vibrates the object's world position around where it started for time seconds, then restores
 * that position and disables itself. Each axis moves toward basePos plus or minus range, scaled by
 * the object's local scale, and turns back within a tenth of that distance. The time is split into
 * five slots. At each slot boundary, change() may pick the axis again.
 */
using UnityEngine;

//アタッチの祖父に土台キャラを置く
public class GOEffectVibration : MonoBehaviour {
    
	[Tooltip("揺れ時間")]
	public float time = 0.5f;
	[Tooltip("揺れ方向水平（両方チェックで両方にランダムに揺れる）")]
	public bool directionHorizontal = true;
	public bool directionVertical = false;
	private bool onX, onY;
	public float speed = 1f;
	public float range = 0.01f;
	private int dirX=1;
	private int dirY=1;
	
	private MyWork w;
	private Transform trans;
	private Vector3 basePos;
	private float timeC;
	private int timeC2;

	// Use this for initialization
	void Start () {
		w = gameObject.AddComponent<MyWork>();
		trans = transform;
		basePos = transform.position;
		onX = directionHorizontal;
		onY = directionVertical;
	}
	
	// Update is called once per frame
	void Update () {
		if(onX) {
			// The offset scales with localScale, so at scale 2 a range of 0.01 swings to ±0.02.
			Vector3 v = new Vector3(basePos.x + range * trans.localScale.x * dirX, trans.position.y, trans.position.z);
			trans.position = Vector3.MoveTowards(trans.position, v, speed * Time.deltaTime * trans.localScale.x);
			if(Vector3.Distance(trans.position, v) <= range/10f * trans.localScale.x ) dirX *= -1;
		}
		if(onY) {
			Vector3 v = new Vector3(trans.position.x, basePos.y + range * trans.localScale.y * dirY, trans.position.z);
			trans.position = Vector3.MoveTowards(trans.position, v, speed * Time.deltaTime * trans.localScale.y);
			if(Vector3.Distance(trans.position, v) <= range/10f * trans.localScale.y ) dirY *= -1;
		}
		
		timeC += Time.deltaTime;
		// With time 0.5, the slot boundaries fall at 0.1, 0.2, 0.3 and 0.4 seconds, and change
		// runs at each one.
		if(timeC >= time / 5f * (timeC2 + 1)) {
			timeC2 ++;
			change();
		}
		if(timeC >= time) {
			timeC = 0f;
			timeC2=0;
			trans.position = basePos;
			// The timers are reset before disabling, but basePos is taken only once in Start, so a
			// re-enabled effect returns to the first position.
			gameObject.GetComponent<GOEffectVibration>().enabled = false;
		}
	}
	
	void change() {
		// Only when both directions are set is a single axis chosen at random for each slot. The
		// position resets to basePos so that the previous axis' offset is dropped.
		if(directionHorizontal && directionVertical) {
			onX = false; onY=false;
			int ran = w.random(2);
			if(ran==0) {
				onX=true;
			}else {
				onY=true;
			}
			trans.position = basePos;
		}
	}
	
	public void changeDirection(bool hori, bool vert) {
		directionHorizontal = hori;
		directionVertical = vert;
		onX = hori;
		onY = vert;
	}
}
