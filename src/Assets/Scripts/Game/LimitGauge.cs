/*
 * Shows a per-target time limit as a shrinking bar beside the target on screen, together with its
 * HP gauge and weak icon. setLimitAndHp resets everything for a new target but leaves the gauge
 * stopped until startGauge is called. After time runs out, setRedMode refills it for a second,
 * blinking run. While running, passTime counts from the reset or refill and passTimeOnce from the
 * last HP change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game {
//制限時間ゲージ
public class LimitGauge : MonoBehaviour {

	//時間ゲージ（赤モードで点滅）
	public Image img_gauge;
	public UIImageEffectBlinkColor ef_red;
	public HPNumAndGauge hpGauge;
	public WeakIconImage weakIcon;
	//吹き出し（左右反転）
	public RectTransform hukidasi;
	//対象からの横のずれ（画面上）
	public float posX = 150;

	private float maxTime;
	private float now;
	private float passTime;
	private float passTimeOnce;
	private bool move = false;
	private bool redMode = false;
	private bool syura = false;
	private int side = 1;
	private GameObject target;

	void Update () {
		setPos();
		// Position is refreshed every frame even while stopped; counting halts at zero so now
		// never goes negative.
		if (!move || now <= 0) {
			return;
		}
		now -= Time.deltaTime;
		if (now < 0) {
			now = 0;
		}
		passTime += Time.deltaTime;
		passTimeOnce += Time.deltaTime;
		dispGauge();
	}

	public void setHukidasiR() {
		setSide(1);
	}
	public void setHukidasiL() {
		setSide(-1);
	}
	void setSide(int side) {
		this.side = side;
		hukidasi.localScale = new Vector3(side, 1, 1);
	}
	//対象の横に置く
	void setPos() {
		Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
		// Turns the screen point into an offset from screen center, shifted posX toward the side
		// the bubble faces, e.g. 150 px left when side is -1.
		GetComponent<RectTransform>().anchoredPosition = new Vector2(p.x - Screen.width / 2f + posX * side, p.y - Screen.height / 2f);
	}

	public void setLimitAndHp(int hp, float limit, GameObject target, GameCtr.Weak weak, bool syura) {
		maxTime = limit;
		now = limit;
		passTime = 0;
		passTimeOnce = 0;
		move = false;
		this.target = target;
		setPos();
		if (redMode) {
			redMode = false;
			ef_red.stop();
			ef_red.enabled = false;
		}
		dispGauge();

		hpGauge.init(hp, hp);

		// syura must be stored before setWeak, which reads it.
		this.syura = syura;
		setWeak(weak);
	}

	public void startGauge() {
		move = true;
	}
	public void stopGauge() {
		move = false;
	}
	public void reStartGauge() {
		move = true;
	}

	//残り（0以下で時間切れ）
	public float getGaugeNow() {
		return now;
	}

	public void setHp(int hp) {
		hpGauge.up(hp);
		passTimeOnce = 0;
	}

	//弱点アイコン（NONEと修羅モードは非表示）
	public void setWeak(GameCtr.Weak weak) {
		bool show = weak != GameCtr.Weak.NONE && !syura;
		weakIcon.gameObject.SetActive(show);
		if (show) {
			weakIcon.setIcon(weak);
		}
	}

	public bool isRedMode() {
		return redMode;
	}
	//時間切れ後：ゲージを満タンに戻して赤で再スタート
	public void setRedMode() {
		redMode = true;
		now = maxTime;
		passTime = 0;
		passTimeOnce = 0;
		ef_red.enabled = true;
		ef_red.play();
		dispGauge();
	}

	public bool isEnd() {
		return now <= 0;
	}

	public float getPassTime() {
		return passTime;
	}
	public float getPassTimeOnce() {
		return passTimeOnce;
	}
	public float getRemainTime() {
		return now;
	}
	public float getMaxTime() {
		return maxTime;
	}

	void dispGauge() {
		// Bar width is the remaining share: 3 of 10 seconds left gives 0.3.
		img_gauge.transform.localScale = new Vector3(now / maxTime, 1, 1);
	}
}
}
