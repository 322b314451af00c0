/*
 * Fades the attached UI in and out by driving the alpha of a CanvasGroup that Start adds, so Start
 * must run before play or stop can affect alpha. With share off, each instance keeps its own
 * timer. With share on, the phase comes from the wall clock measured against a fixed base time, so
 * every shared instance blinks in step.
 */
using UnityEngine;

/// <summary>
/// UIを点滅させる
/// </summary>
public class UIEffectBlink : MonoBehaviour
{
	/// <summary>
	/// canvasgroupを使って明滅
	/// </summary>
	public float looptime = 1f;
	CanvasGroup cg;

	double count = 0d;
	int dir = 1;

	[Tooltip("明滅を全て同じタイミングで行いたい時")]
	public bool share = false;
	System.DateTime basetime;
	
	bool on = true;

	private void Start()
	{
		this.cg = this.gameObject.AddComponent<CanvasGroup>();
		if (this.share)
		{
			this.basetime = new System.DateTime(2000, 1, 1);
		}
	}

	private void Update()
	{
		if (!this.on)
		{
			return;
		}

		if (this.share)
		{
			// Seconds since the base time, folded into one full cycle of looptime*2: with looptime
			// 1 a count of 0.25 gives alpha 0.75 while fading out, and 1.5 gives alpha 0.5 while
			// fading back in.
			this.count = (System.DateTime.Now - this.basetime).TotalMilliseconds / 1000.0
				% (double)(this.looptime * 2f);

			if (this.count < this.looptime)
			{
				this.cg.alpha = (float)(1.0 - 1.0 * (this.count / (double)this.looptime));
			}
			else
			{
				this.cg.alpha = (float)(1.0 * ((this.count - (double)this.looptime) / (double)this.looptime));
			}
		}
		else
		{
			this.count += Time.deltaTime;

			// dir 1 fades from 1 to 0 and dir -1 fades from 0 to 1.
			if (this.dir == 1)
			{
				this.cg.alpha = (float)(1.0 - 1.0 * (this.count / (double)this.looptime));
			}
			else
			{
				this.cg.alpha = (float)(1.0 * (this.count / (double)this.looptime));
			}

			//ループ終了で初期化
			if (this.count >= this.looptime)
			{
				this.count = 0d;
				this.dir *= -1;
			}
		}
	}

	/// <summary>
	/// Restarts from fully visible, heading toward transparent.
	/// </summary>
	public void play()
	{
		this.on = true;
		this.count = 0d;
		this.dir = 1;
	}

	public void stop()
	{
		this.on = false;
		if (this.cg != null)
		{
			this.cg.alpha = 1f;
		}
	}

}//class end;
