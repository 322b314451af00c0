/*
 * Shifts the object by range along each enabled world axis, negated when scrollReverse is set. It
 * slides back at speed units per second and removes this component on arrival.
 */
using UnityEngine;
//アタッチの祖父に土台キャラを置く
public class GOEffectInScroll : MonoBehaviour {

    public  bool x = true, y, z;
    public  bool scrollReverse;
    public  float   range = 0.5f;
    public  float   speed = 5f;

    private Transform   tra;
	private Vector3     basePos;
	private int         dir = 1;
	private Vector3     vv;
	
	void Start () {
		tra = transform;
		basePos = tra.position;
		
		if(scrollReverse) dir = -1;
		
		Vector3 v = tra.position;
        if(x) v.x += range * dir;
        if(y) v.y += range * dir;
        if(z) v.z += range * dir;
		tra.position = v;
	}
	
	void Update () {
		// MoveTowards lands exactly on the target, so the equality check below is reached.
		tra.position = Vector3.MoveTowards(tra.position, basePos, speed * Time.deltaTime);
		
		if(tra.position == basePos) {
			Destroy(this);
		}
	}
}
