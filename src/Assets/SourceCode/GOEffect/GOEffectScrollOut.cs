/*
 * Moves the object along its local x axis at speed units per second, to the right or the left. The
 * whole GameObject is destroyed once the total distance travelled reaches scrollWidth.
 */
using UnityEngine;

public class GOEffectScrollOut : MonoBehaviour {
    
	public  float   speed = 1f;
    public  bool    right = true;
    public  float   scrollWidth = 6.4f;

    private Transform tra;
    private float scrollcount;

	// Use this for initialization
	void Start () {
		tra = transform;
	}
    
    public void init(int scrollwidth) {
        init(speed, right, scrollwidth);
    }
    public void init(float speed, bool right, int scrollwidth) {
		this.speed = speed;
		this.right = right;
		// The width arrives in hundredths of a unit, so 640 becomes 6.4.
		this.scrollWidth = (float)scrollwidth/100f;
	}
	
	// Update is called once per frame
	void Update () {
        int dir = 1;
        if(!right) dir = -1;
        
        float move = speed * Time.deltaTime;
        
		scrollcount += move;
        if(scrollcount >= scrollWidth) Destroy(gameObject);
        
		tra.Translate(move * dir, 0f, 0f);
	}
}
