/*
 * Fades the image out and grows the object together, each in steps of 1/frame per frame. It
 * destroys the whole object once the scale reaches size times the starting scale.
 */
using UnityEngine;
using UnityEngine.UI;
//アタッチの祖父に土台キャラを置く
public class GOEffectBigLost : MonoBehaviour {
    
	public Image image;
	
	private Transform trans;
	private Vector3 baseScale;
	
	[Tooltip("通常のサイズからの倍率")]
	public float size = 1.3f;

    public int frame = 10;
	
	// Use this for initialization
	void Start () {
		trans = transform;
		baseScale = trans.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		float imageA = image.color.a - (1.0f / (float)frame);
		if(imageA < 0f) imageA = 0f;
        image.color = new Color(image.color.r, image.color.g, image.color.b, imageA);
		
		// With size 1.3 and frame 10, each frame adds 0.03 of the starting x scale, so it ends
		// after about ten frames.
		float addScale = trans.localScale.x + ( ( baseScale.x * size - baseScale.x) / (float)frame );
		
		
		
		
		if(addScale >= size * baseScale.x) {
			Destroy(gameObject);
		}else {
			trans.localScale = new Vector3(addScale, addScale, addScale);
			
		}
		
		
		
	}
}
