/*
 * Squashes the object's height to 0.1 and stretches y linearly back to its initial value over time
 * seconds. It then restores the scale and removes this component.
 */
using UnityEngine;
//アタッチの祖父に土台キャラを置く
public class GOEffectFadeInThinToNormal : MonoBehaviour {
    private Vector3 baseScale;
    
	private Transform tra;
	private float timeC;
	[Tooltip("フェードイン時間")]
	public float time = 0.5f;
	// Use this for initialization
	void Start () {
		tra = transform;
		Vector3 s = tra.localScale;
		baseScale = s;
		s.y = 0.1f;
		tra.localScale = s;
	}
	
	// Update is called once per frame
	void Update () {
		timeC += Time.deltaTime;
		Vector3 s = tra.localScale;
		// The height comes from elapsed time, not from the 0.1 start, so the first frame already
		// jumps near zero.
		s.y = timeC / time * baseScale.y;
		tra.localScale = s;
		if(timeC >= time) {
			tra.localScale = baseScale;
			Destroy(this);
		}
	}
}
