/*
 * Toggles the target Text's enabled flag every blinktime seconds, so it is shown and hidden for
 * equal spans.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文字を点滅させる
/// </summary>
public class UITextEffectBlink : MonoBehaviour
{
	public Text target;
	public float blinktime = 0.3f;

	float timecount = 0f;
	Transform tra;

	void Start()
	{
		this.tra = transform;
	}

	void Update()
	{
		this.timecount += Time.deltaTime;
		if (this.timecount >= this.blinktime)
		{
			this.timecount = 0f;
			this.target.enabled = !this.target.enabled;
		}
	}
}
