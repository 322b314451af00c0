/*
 * Moves the object along local y from its start position, restarting the cycle every loopTime
 * seconds. Direction 0 flips the sign each cycle. Otherwise it snaps back to the start.
 */
using UnityEngine;

//アタッチの祖父に土台キャラを置く
public class GOEffectUpDown : MonoBehaviour {
    
	[Tooltip("上下移動方向：1上 -1下 0振動")]
	public int direction = 1;
	private int dir=1;
	public float range = 0.5f;
	public float speed = 1f;
	public float loopTime = 0.35f;
	
	private float time;
	private Transform trans;
	private Vector3 basePos;

	// Use this for initialization
	void Start () {
		
		dir = direction;
		if(direction == 0) {
			dir = 1;
		}
		trans = transform;
		basePos = trans.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		
		// The offset scales with frame time and elapsed time. At 60 fps with the defaults it peaks
		// near 0.006 times the x scale.
		float addy = Mathf.Clamp( (speed*dir)*Time.deltaTime*time, -range, range) * trans.localScale.x;
		trans.localPosition = new Vector3(basePos.x, basePos.y + addy, basePos.z);
		
		
		time += Time.deltaTime;
		if(time >= loopTime) {
			time = 0f;
			
			if(direction == 0) {
				dir *= -1;
			}else {
				trans.localPosition = basePos;
			}
			
		}
	}
}
