/*
 * Shows a value between 0 and max as the width of an image. now is the target, and nowDisp
 * animates toward it by max/speedFrame per frame.
 */
using UnityEngine;

public class Gauge : MonoBehaviour {
	
	[Tooltip("ゲージ変化速度：今回のゲージの最大値/この値=1フレームの変化量")]
	public int speedFrame = 50;//今回のゲージの最大値/この値=1フレームの変化量
	
	private Transform trans;
	private UnityEngine.UI.Image image;
	private int max = 100;
	private int now = 100;
	private float nowDisp = 100;
	
	void Start () {
		init();
	}
	
	/// <summary>
	/// The components are fetched lazily, so setInit also works if it runs before Start.
	/// </summary>
	private void init() {
		if(trans == null) {
			trans = transform;
			image = gameObject.GetComponent<UnityEngine.UI.Image>();
            trans.localScale = Vector3.one;
        }
	}
	
	void Update () {
		if(now != (int)nowDisp) {
			int dir = 1;
			if(now < (int)nowDisp) dir = -1;
			// With max 100 and speedFrame 50 the step is 2, so a drop from 100 to 30 takes 35
			// frames. It stops exactly on now.
			nowDisp += ((float)max / 1f / speedFrame) * dir;
			if(dir == 1 && (int)nowDisp >= now) {
				nowDisp = now;
			}else if(dir == -1 && (int)nowDisp <= now) {
				nowDisp = now;
			}
			//描画する見た目に関する処理
			if(nowDisp < 1) {
				
				image.enabled = false;
				
			}else {
				if(!image.enabled) {
					image.enabled = true;
				}
				float per = nowDisp / 1f / max;
				// Any nonzero display keeps at least 2% width. Below 1 the image is hidden.
				if(per < 0.02f) per = 0.02f;
				trans.localScale = new Vector3(per, trans.localScale.y, trans.localScale.z);
			}
			
		}
	}
	
	/// <summary>
	/// Sets the range and value and shows it at once, with no animation.
	/// </summary>
	public void setInit(int maxx, int noww) {
		max = maxx;
		now = noww;
		nowDisp = now;
		
		init();
		
		image.enabled = true;
		trans.localScale = new Vector3(nowDisp / 1f / max, trans.localScale.y, trans.localScale.z);
	}
	
	/// <summary>
	/// setNum and addNum only move the target, clamped to 0 through max. Update animates the
	/// display toward it.
	/// </summary>
	public void setNum(int x) {
		now = x;
		if(now > max) now = max;
		if(now < 0) now = 0;
	}
	public void addNum(int x) {
		now += x;
		if(now > max) now = max;
		if(now < 0) now = 0;
	}

	public int getNowNum() {
		return now;
	}
}
