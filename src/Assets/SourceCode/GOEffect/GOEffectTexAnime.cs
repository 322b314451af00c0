/*
 * Cycles the renderer's material main texture through tex, showing each one for frameTime seconds
 * and wrapping back to the first.
 */
using UnityEngine;

public class GOEffectTexAnime : MonoBehaviour {
    
	public Texture[] tex;
	public float frameTime=0.15f;
	
	private Material mat;
	private float time;
	private int animeC=0;

	// Use this for initialization
	void Start () {
		mat = GetComponent<Renderer>().material;
		// Start shows tex[0] at once, so the first swap after frameTime shows tex[1]. tex must
		// hold at least one entry.
		mat.mainTexture = tex[0];
		animeC ++;
		if(animeC >= tex.GetLength(0)) animeC = 0;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if(time >= frameTime) {
			time = 0f;
			mat.mainTexture = tex[animeC];
			animeC++;
			if(animeC >= tex.GetLength(0)) animeC = 0;
		}
	}
}
