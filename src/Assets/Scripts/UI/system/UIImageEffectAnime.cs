/*
 * Plays a flipbook on the Image on this object, swapping in each sprite loaded from the Resources
 * path every frameTime seconds and looping back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

//UIImage版　ImageAnimeUV
//UIを一コマ一コマ入れ替え
public class UIImageEffectAnime : MonoBehaviour
{
	Sprite[] sprites;

	float time = 0f;

	Image baseImage;

	public string spriteName = "img/BadState_Poison";
	public float frameTime = 0.2f;

	int animeC = 0;

	bool initOK = false;

	void Start()
	{
		// If init was called before Start, its sprite name is kept instead of being reloaded from
		// the inspector value.
		if (this.initOK)
		{
			return;
		}
		init(this.spriteName);
	}

	public void init(string spritename)
	{
		this.initOK = true;
		this.spriteName = spritename;
		this.sprites = Resources.LoadAll<Sprite>(this.spriteName);
		this.baseImage = this.transform.GetComponent<Image>();
		this.baseImage.sprite = this.sprites[0];
		this.baseImage.SetNativeSize();
		this.animeC = 0;
		this.time = 0f;
	}

	void Update()
	{
		this.time += Time.deltaTime;
		if (this.time >= this.frameTime)
		{
			this.time = 0f;
			// animeC starts at 0 after init, so the first sprite stays on screen for two frame
			// periods before the second appears.
			this.baseImage.sprite = this.sprites[this.animeC];
			this.animeC++;
			if (this.animeC >= this.sprites.GetLength(0))
			{
				this.animeC = 0;
			}
		}

	}//update end;
}
