/*
 * Swings the object's rotation back and forth around its starting Euler angles on the chosen axes.
 * It turns at speed2 degrees per second and picks the opposite target each time the current one is
 * exactly reached.
 */
using UnityEngine;

public class GOEffectRotateRe : MonoBehaviour {
    
	public float speed = 1f;
	[Tooltip("この指定数*/speedの範囲になる")]
	public float speedRandomPer = 5f;
    
	[Tooltip("一回回転後に指定速度内でランダムに速度変更")]
	public bool speedRandom;
    public float range = 20f;
    public bool x, y=true, z;
    
    private Transform tra;
    private Vector3 baseRotation;
    private Vector3 targetRotation;
    private int dir = 1;
	private float speed2;

	// Use this for initialization
	void Start () {
		tra = transform;
		baseRotation = tra.rotation.eulerAngles;
		speed2 = speed;
		makeTarget();
	}
	
	// Update is called once per frame
	void Update () {
		{//回転
			tra.rotation = Quaternion.RotateTowards(tra.rotation, Quaternion.Euler(targetRotation), speed2*Time.deltaTime);
		}
		
		if(tra.rotation == Quaternion.Euler(targetRotation)) {
			makeTarget();
		
		}
	}
	
	
	private void makeTarget() {
		targetRotation = baseRotation;
		// Targets sit at half of range on either side of the start, so range 20 swings between -10
		// and +10 degrees.
		if(x) targetRotation.x += (range / 2f) * dir;
		if(y) targetRotation.y += (range / 2f) * dir;
		if(z) targetRotation.z += (range / 2f) * dir;
		dir *= -1;
		
		// With speed 1 and speedRandomPer 5, the new speed falls between 0.2 and 5.
		if(speedRandom) speed2 = Random.Range(speed/speedRandomPer, speed*speedRandomPer);
		
	}
}
