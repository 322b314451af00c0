/*
 * Grows the object from small to its normal size, then removes this component. With normal1 set,
 * it grows from its current scale to 1. Otherwise it grows linearly from a tiny scale to its
 * initial scale over time seconds.
 */
using UnityEngine;

//フェードイン　小さいままから現れるエフェクト
//アタッチ祖父に土台キャラを置き下にアタッチ
//基本計算通常1で
//1でないならnormal1をfalseにして制御
public class GOEffectFadeInSmallToNormal : MonoBehaviour {

    [Tooltip("通常サイズがスケール1の時")]
    public bool normal1 = true;
    public float speed = 1f;
	[Tooltip("スケール１でない場合のエフェクトにかける時間（秒）")]
	public float time = 1f;

    private Transform tra;
	private Vector3 baseScale;
	private Vector3 startScale;
	private Vector3 addScale;
	private float timeCount;
	private Vector3 v;

	// Use this for initialization
	void Start () {
        tra = transform;
        if(!normal1) {
			baseScale = tra.localScale;
			// The start is one millisecond's worth of growth. With scale 2 and time 1 it starts at
			// 0.002 and grows 0.002 per millisecond.
			addScale = baseScale / (time*1000f);
			startScale = addScale;
			tra.localScale = startScale;
		}
    }
	
	// Update is called once per frame
	void Update () {
        if(normal1) {
            v = tra.localScale;
            // Only x is read and stepped by speed per second, then copied to all three axes. It is
            // capped at 1, so a larger starting scale drops to 1 at once.
            float x = speed * Time.deltaTime + v.x;
            if(x > 1f) x = 1f;
            v.x = v.y = v.z = x;
            tra.localScale = v;
            if(x >= 1f) Destroy(this);
        }else {
			tra.localScale += addScale * (Time.deltaTime * 1000f);
			timeCount += Time.deltaTime;
			if(timeCount >= time) {
				tra.localScale = baseScale;
				Destroy(this);
			}
		}
    }
}
