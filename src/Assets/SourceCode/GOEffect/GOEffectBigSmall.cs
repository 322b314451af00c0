using UnityEngine;
//アタッチの祖父に土台キャラを置く
public class GOEffectBigSmall : MonoBehaviour {
    
	private Transform trans;
	private Vector3 baseScale;
	
	public float range = 0.05f;//基準に対しての伸縮の最大拡張値
	public float speed = 0.3f;//平方スピード
	
	private int dir = 1;//方向　＋ー 
	
	// Use this for initialization
	void Start () {
		trans = transform;
		baseScale = trans.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		float addScale = trans.localScale.x + ( speed * dir * Time.deltaTime);
		if(addScale >= baseScale.x + range) {
			dir *= -1;
			addScale = baseScale.x + range;
		}else if(addScale <= baseScale.x - range) {
			dir *= -1;
			addScale = baseScale.x - range;
		}
		trans.localScale = new Vector3(addScale, addScale, addScale);
		
	}
}
