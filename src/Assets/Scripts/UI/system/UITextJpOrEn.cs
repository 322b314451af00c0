/*
 * Shows either the Japanese or the English string in the Text on this object, based on the static
 * SaveData.english flag. up applies it at once. Update checks for a change only once every 50
 * frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextJpOrEn : MonoBehaviour
{
	[Multiline()]
	public string japanese = string.Empty;
	[Multiline()]
	public string english = string.Empty;

	Text text;
	bool englishstate = false;

	int skip = 50;
	int skip_c = 0;

	void Start()
	{
		if (this.text == null)
		{
			this.text = this.gameObject.GetComponent<Text>();
		}

		this.up();
	}

	public void up()
	{
		if (this.text == null)
		{
			this.text = this.gameObject.GetComponent<Text>();
		}

		if(SaveData.english)
		{
			this.text.text = this.english;
		}
		else
		{
			this.text.text = this.japanese;
		}
		this.englishstate = SaveData.english;
	}

	void Update()
	{
		// Because of this counter, a language switch can take up to 50 frames to show unless up is
		// called directly.
		this.skip_c++;
		if(this.skip_c >= this.skip)
		{
			this.skip_c = 0;
		}
		else
		{
			return;
		}

		if (this.englishstate != SaveData.english)
		{
			this.englishstate = SaveData.english;
			if(this.englishstate)
			{
				this.text.text = this.english;
			}
			else
			{
				this.text.text = this.japanese;
			}
		}
	}
}
