/*
 * Ping-pongs the Image alpha between 0 and 1, clamping at each end and reversing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Imageを透明と半透明を行き来する
/// </summary>
public class UIImageEffectBlink : MonoBehaviour
{
	Image uiimg;

	/// <summary>
	/// 1フレームで変化する透明度量
	/// </summary>
	[Tooltip("1フレームで変化する透明度量")]
	public float speed = 1f;

	float alpha = 0f;
	int dir = -1;

	void Start()
	{
		this.uiimg = this.gameObject.GetComponent<Image>();
	}

	void Update()
	{
		// The step is scaled by deltaTime, so with speed 1 one full fade takes one second.
		this.alpha += this.speed * this.dir * Time.deltaTime;
		if (this.alpha <= 0f)
		{
			this.alpha = 0f;
			this.dir *= -1;
		}
		else if (this.alpha >= 1f)
		{
			this.alpha = 1f;
			this.dir *= -1;
		}

		// The colour is set to white each frame, replacing any tint.
		this.uiimg.color = new Color(1f, 1f, 1f, this.alpha);
	}
}//class end;
