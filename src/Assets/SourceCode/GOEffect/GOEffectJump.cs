/*
 * Bounces the object vertically above its start position, keeping x and z fixed. It starts
 * disabled until start() is called. It stops after four ground contacts.
 */
using UnityEngine;

public class GOEffectJump : MonoBehaviour {
    
	public  float jumpHeight = 1f;
	public  float gravity = 1f;
	public  float jumpSpeed = 50f;
	
	private Transform trans;
	private Vector3 basePos;
	private float power;
	private int boundNum;
	private bool endflag;
	
	
	// Use this for initialization
	void Start () {
		trans = transform;
		basePos = transform.position;
		power = jumpSpeed * 10f;
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(endflag) {
			endflag = false;
			start();
		}
		
		power -= gravity * Time.deltaTime;
		
		// power is added once per frame as a distance, not scaled by time. Only gravity is scaled
		// by time.
		float addY = trans.position.y + power;
		
		if(addY >= basePos.y + jumpHeight) {
			power = 0f;
			addY = basePos.y + jumpHeight;
		}else if(addY <= basePos.y) {
			// Each ground contact reverses the motion and halves its strength.
			power *= -1f;
			power /= 2f;
			addY = basePos.y;
			
			boundNum++;
			if(boundNum >= 4) {
				// If the component is enabled again, the next Update calls start() to reset before
				// moving.
				endflag = true;
				enabled = false;
			}
		}
	
		
		trans.position = new Vector3(basePos.x, addY, basePos.z);
	}
	
	public void start() {
		power = jumpSpeed * 10f;
		enabled = true;
		boundNum = 0;
	}
}
