/*
 * Shrinks every axis by speed per second, never below zero. It destroys the object once x reaches
 * minsize. init lets a caller set both values.
 */
using UnityEngine;

public class GOEffectSmallLost : MonoBehaviour {
    
	public float speed = 1f;
	
	
	public  float minsize = 0.2f;
	
	private Transform tra;
	
	private Vector3 v;
	
	// Use this for initialization
	void Start () {
		tra = transform;
	}
	
	public void init(float speedd, float minsizee) {
		speed = speedd;
		minsize = minsizee;
	}
	
	// Update is called once per frame
	void Update () {
		v = tra.localScale;
		v.x -= speed * Time.deltaTime;
		if(v.x < 0f) v.x = 0f;
		v.y -= speed * Time.deltaTime;
		if(v.y < 0f) v.y = 0f;
		v.z -= speed * Time.deltaTime;
		if(v.z < 0f) v.z = 0f;
		
		if(v.x <= minsize) {
			Destroy(gameObject);
		}
		// Destroy only takes effect after the frame, so the shrunk scale is still applied.
		tra.localScale = v;
	}
}
