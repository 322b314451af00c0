/*
 * Spins the object at speed degrees per second about each enabled axis, reversed by rotateReverse.
 * stop() makes it turn back toward its Start rotation and halt there. restart() resumes spinning.
 */
using UnityEngine;

public class GOEffectRotate : MonoBehaviour {
    
	public float speed = 30f;
    public bool x, y = true, z;
    public bool rotateReverse;
    
    private Transform tra;
    private Vector3 rotate;
    private bool stopFlag;
    private bool stopstart;
    private Vector3 baseRotation;

	// Use this for initialization
	void Start () {
		tra = transform;
		baseRotation = tra.rotation.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
		if(stopFlag) return;
		rotate = Vector3.zero;
		int revnum = 1;
		if(rotateReverse) revnum = -1;
		if(x) rotate.x = speed * revnum * Time.deltaTime;
		if(y) rotate.y = speed * revnum * Time.deltaTime;
		if(z) rotate.z = speed * revnum * Time.deltaTime;
		
		if(stopstart) {
			bool stx = false, sty = false, stz = false;
			// This eases back toward the world rotation from Start at speed degrees per second,
			// instead of spinning.
			tra.rotation = Quaternion.RotateTowards(tra.rotation, Quaternion.Euler(baseRotation), speed*Time.deltaTime);
			if(x) {
				if(tra.rotation.eulerAngles.x == baseRotation.x) {
					stx = true;
				}
			}
			if(y) {
				if(tra.rotation.eulerAngles.y == baseRotation.y) {
					sty = true;
				}
			}
			if(z) {
				if(tra.rotation.eulerAngles.z == baseRotation.z) {
					stz = true;
				}
			}
			// Only one enabled axis needs to match its Euler angle exactly for the rotation to
			// halt.
			if(stx || sty || stz) {
				stopFlag = true;
				stopstart = false;
			}
			
		}else {
			tra.Rotate(rotate);
		}
		
	}
	
	public void stop() {
		stopstart = true;
	}
	public void restart() {
		stopFlag = false;
	}
}
