/*
 * Shows the object at bigsizebairitu times its scale and shrinks it linearly back to that scale
 * over time seconds. It then sets the exact scale and removes only this component.
 */
using UnityEngine;

//フェードイン　大きいまま現れ普通のサイズに戻る
//アタッチは１にしてつける　下3と同じので
public class GOEffectFadeInBigToNormal : MonoBehaviour {
    
	[Tooltip("初期の大きい時のサイズを基本サイズの何倍かで指定")]
	public float  bigsizebairitu = 2.0f;
    public float        time = 1f;

    private Transform   tra;
	private Vector3     baseScale;
	private Vector3     startScale;
	private Vector3     addScale;
	private float       timeCount;
	private Vector3     v;

	// Use this for initialization
	void Start () {
        tra = transform;
        baseScale = tra.localScale;
		// The step is per millisecond. With scale 1, bigsizebairitu 2 and time 1, it is -0.001,
		// and Update multiplies it by elapsed milliseconds.
		addScale = (baseScale  -  baseScale * bigsizebairitu) / (time*1000f);
		startScale = baseScale * bigsizebairitu;
		tra.localScale = startScale;
    }
	
	// Update is called once per frame
	void Update () {
		tra.localScale += addScale * (Time.deltaTime * 1000f);
		timeCount += Time.deltaTime;

		if(timeCount >= time) {
			tra.localScale = baseScale;
			Destroy(this);
		}
    }
}
