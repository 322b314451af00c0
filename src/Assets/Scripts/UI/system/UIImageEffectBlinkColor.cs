/*
 * Fades a UI Image's color back and forth between its color at Start and a target given as 0–255
 * integers, each one-way stroke lasting about time seconds. Update adds a per-channel step scaled
 * by deltaTime, snaps channels that pass the end they are heading for, and flips direction once
 * the whole color equals that end. A positive stopTime calls stop() after that many seconds, which
 * freezes the fade and puts the starting color back; play() lets it continue.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Imageの写りを段々変える
/// </summary>
public class UIImageEffectBlinkColor : MonoBehaviour
{
	/// <summary>
	/// 目標色(配列は[r, g, b ,a])
	/// </summary>
	public int[] rgba;

	[Tooltip("指定すると、指定秒後に停止")]
	public float stopTime;

	/// <summary>
	/// 一回変化するまでの秒
	/// </summary>
	[Tooltip("一回変化するまでの秒")]
	public float time = 0.3f;

	private Image img;
	private Color baseColor;
	private Color targetColor;

	/// <summary>
	/// Per-millisecond change per channel: (target − base) / (time × 1000), applied in Update as
	/// step × deltaTime × 1000.
	/// </summary>
	private float[] add = new float[4];
	/// <summary>
	/// 1 means moving toward targetColor and -1 back toward baseColor.
	/// </summary>
	private int dir = 1;

	private float timeC = 0f;

	private bool stopFlag = false;

	private void Start()
	{
		img = this.gameObject.GetComponent<Image>();
		baseColor = img.color;
		// Needs at least four rgba entries.
		targetColor = new Color(rgba[0] / 255f, rgba[1] / 255f, rgba[2] / 255f, rgba[3] / 255f);

		this.add[0] = (this.targetColor.r - this.baseColor.r) / (this.time * 1000f);
		this.add[1] = (this.targetColor.g - this.baseColor.g) / (this.time * 1000f);
		this.add[2] = (this.targetColor.b - this.baseColor.b) / (this.time * 1000f);
		this.add[3] = (this.targetColor.a - this.baseColor.a) / (this.time * 1000f);
	}

	private void Update()
	{
		if (this.stopFlag)
		{
			return;
		}

		// timeC adds up elapsed seconds only while stopTime is positive.
		if (this.stopTime > 0f)
		{
			this.timeC += Time.deltaTime;
			if (this.timeC >= this.stopTime)
			{
				this.timeC = 0f;
				this.stop();
				return;
			}
		}

		// The sum is not clamped to 0–1 here; only the snapping below stops it from passing either
		// end.
		Color col = this.img.color;
		col.r += this.add[0] * this.dir * Time.deltaTime * 1000f;
		col.g += this.add[1] * this.dir * Time.deltaTime * 1000f;
		col.b += this.add[2] * this.dir * Time.deltaTime * 1000f;
		col.a += this.add[3] * this.dir * Time.deltaTime * 1000f;

		//調整
		if (dir == 1)
		{
			// Without this snap a channel could step past the target, the equality check would
			// miss, and the fade would never reverse.
			if (this.targetColor.r > this.baseColor.r
				&& col.r >= this.targetColor.r)
			{
				col.r = this.targetColor.r;
			}
			else if (this.targetColor.r < this.baseColor.r
				&& col.r <= this.targetColor.r)
			{
				col.r = this.targetColor.r;
			}
			if (this.targetColor.g > this.baseColor.g
				&& col.g >= this.targetColor.g)
			{
				col.g = this.targetColor.g;
			}
			else if (this.targetColor.g < this.baseColor.g
				&& col.g <= this.targetColor.g)
			{
				col.g = this.targetColor.g;
			}
			if (this.targetColor.b > this.baseColor.b
				&& col.b >= this.targetColor.b)
			{
				col.b = this.targetColor.b;
			}
			else if (this.targetColor.b < this.baseColor.b
				&& col.b <= this.targetColor.b)
			{
				col.b = this.targetColor.b;
			}
			if (this.targetColor.a > this.baseColor.a
				&& col.a >= this.targetColor.a)
			{
				col.a = this.targetColor.a;
			}
			else if (this.targetColor.a < this.baseColor.a
				&& col.a <= this.targetColor.a)
			{
				col.a = this.targetColor.a;
			}

			//方向反転
			if (col == this.targetColor)
			{
				this.dir *= -1;
			}
		}
		else if (this.dir == -1)
		{
			// Mirror snapping onto baseColor for the return stroke.
			if (this.targetColor.r > this.baseColor.r
				&& col.r <= this.baseColor.r)
			{
				col.r = this.baseColor.r;
			}
			else if (this.targetColor.r < this.baseColor.r
				&& col.r >= this.baseColor.r)
			{
				col.r = this.baseColor.r;
			}
			if (this.targetColor.g > this.baseColor.g
				&& col.g <= this.baseColor.g)
			{
				col.g = this.baseColor.g;
			}
			else if (this.targetColor.g < this.baseColor.g
				&& col.g >= this.baseColor.g)
			{
				col.g = this.baseColor.g;
			}
			if (this.targetColor.b > this.baseColor.b
				&& col.b <= this.baseColor.b)
			{
				col.b = this.baseColor.b;
			}
			else if (this.targetColor.b < this.baseColor.b
				&& col.b >= this.baseColor.b)
			{
				col.b = this.baseColor.b;
			}
			if (this.targetColor.a > this.baseColor.a
				&& col.a <= this.baseColor.a)
			{
				col.a = this.baseColor.a;
			}
			else if (this.targetColor.a < this.baseColor.a
				&& col.a >= this.baseColor.a)
			{
				col.a = this.baseColor.a;
			}
			//方向反転
			if (col == this.baseColor)
			{
				this.dir *= -1;
			}
		}

		img.color = col;
	}

	/// <summary>
	/// Also resets timeC so a later play() gets a full stopTime again.
	/// </summary>
	public void stop()
	{
		this.stopFlag = true;
		this.timeC = 0f;
		this.img.color = this.baseColor;
	}

	/// <summary>
	/// Resumes from the current color and dir without recomputing the steps.
	/// </summary>
	public void play()
	{
		this.stopFlag = false;
	}

}//class end;
