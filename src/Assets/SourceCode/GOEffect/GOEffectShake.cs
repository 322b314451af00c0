/*
 * Shakes the object's local position between basePos minus and plus range/2 on the enabled axes.
 * The shared dir flips when the first enabled axis reaches its target within 0.01. When time is
 * positive, the shake stops after that many seconds. stop() puts the kote-flagged coordinates back
 * to basePos and resets the timer, so rePlay runs a full new period. setTime restarts the shake
 * with a new duration.
 */
using UnityEngine;

public class GOEffectShake : MonoBehaviour {
    
	[Tooltip("指定秒で停止")]
	public float time;
    public float range = 1f;
    public float speed = 5f;
    public bool x, y = true, z;
    [Tooltip("固定系は初期位置で固定したくない座標がある場合にオフにして利用")]
    public bool koteX = true, koteY = true, koteZ = true;

	private Transform tra;
	private Vector3 basePos;
    private float timeC;
	private bool stopflag;
	private Vector3 v;
	private int dir = 1;
	private float tage;

	// Use this for initialization
	void Start () {
		tra = transform;
		basePos = tra.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if(stopflag) return;
		
		
		// A time of zero or less shakes until stop is called.
		if(time > 0f) {
			timeC += Time.deltaTime;
			if(timeC >= time) {
				stop();
				return;
			}
		}
		
		v = tra.localPosition;
		if(x) {
			tage = basePos.x + (range / 2f) * dir;
			v.x = tage;
		}
		
		if(y) {
			tage = basePos.y + (range / 2f) * dir;
			v.y = tage;
		}
		
		if(z) {
			tage = basePos.z + (range / 2f) * dir;
			v.z = tage;
		}
		// All enabled axes move together along one vector, so diagonal shakes move slower on each
		// axis than speed.
		tra.localPosition = Vector3.MoveTowards(tra.localPosition, v, speed * Time.deltaTime);
		
		// Only the first enabled axis, checked in x, y, z order, decides when to turn; the other
		// axes follow the same dir.
		if(x) {
			if(tra.localPosition.x >= v.x-0.01f) {
				if(tra.localPosition.x <= v.x+0.01f) {
					dir *= -1;
				}
			}
		}else if(y) {
			if(tra.localPosition.y >= v.y-0.01f) {
				if(tra.localPosition.y <= v.y+0.01f) {
					dir *= -1;
				}
			}
		}else if(z) {
			if(tra.localPosition.z >= v.z-0.01f) {
				if(tra.localPosition.z <= v.z+0.01f) {
					dir *= -1;
				}
			}
		}
		
	}
	
	public void stop() {
		// Axes with kote off keep their current offset instead of snapping back.
		Vector3 v = basePos;
		if(!koteX) v.x = tra.localPosition.x;
		if(!koteY) v.y = tra.localPosition.y;
		if(!koteZ) v.z = tra.localPosition.z;
		tra.localPosition = v;
		stopflag = true;
		timeC = 0f;
	}
	
	public void rePlay() {
		stopflag = false;
	}
	
	public void setTime(float time) {
		this.time = time;
		timeC = 0f;
		stopflag = false;
	}
}
