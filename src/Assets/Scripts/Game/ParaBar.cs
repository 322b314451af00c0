/*
 * Player status panel showing name, face sprite, HP gauge, power and guard with their equipment
 * bonus, a poison icon and item counts. Healing amounts appear as copies of a template text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game {
//プレイヤーのステータス表示
public class ParaBar : MonoBehaviour {

	public Text text_name;
	public Image img_face;
	//キャラの顔（faceIndex順）
	public Sprite[] res_face;
	//ダメージで顔が点滅
	public UIImageEffectBlinkColor ef_face;
	public HPNumAndGauge hpGauge;
	public Text text_power;
	public Text text_guard;
	//毒アイコン
	public UIImageEffectAnime ef_poison;
	public Text text_onigiri;
	public Text text_hukkatu;
	//回復量（複製して表示、小さくなって消える）
	public Text text_recover_base;

	public void init(int hp, int hpMax, string name, int faceIndex, int power, int equipPower, int guard, int equipGuard) {
		text_name.text = name;
		img_face.sprite = res_face[faceIndex];
		hpGauge.init(hpMax, hp);
		setPower(power, equipPower);
		setGuard(guard, equipGuard);
	}

	public void onFaceBlink() {
		ef_face.enabled = true;
		ef_face.play();
	}

	public void setHp(int hp) {
		hpGauge.up(hp);
	}

	public void setPower(int power, int equipPower) {
		text_power.text = paraText(power, equipPower);
	}
	public void setGuard(int guard, int equipGuard) {
		text_guard.text = paraText(guard, equipGuard);
	}
	string paraText(int para, int equip) {
		if (equip > 0) {
			// Shows the equipment bonus only when it is positive: 12 with 3 gives 12 +3, and 12
			// with 0 gives just 12.
			return para + " +" + equip;
		}
		return string.Empty + para;
	}

	public void onPoison() {
		// Both poison states reuse one icon and swap only the resource path passed to init.
		ef_poison.init("img/BadState_Poison");
		ef_poison.gameObject.SetActive(true);
	}
	public void onBigPoison() {
		ef_poison.init("img/BadState_BigPoison");
		ef_poison.gameObject.SetActive(true);
	}
	public void offPoison() {
		ef_poison.gameObject.SetActive(false);
	}

	public void ef_recover(int recover) {
		// Each call clones the template under the same parent and resets its scale to one after
		// reparenting, so several numbers can be on screen at once.
		GameObject g = Instantiate(text_recover_base.gameObject);
		g.transform.SetParent(text_recover_base.transform.parent);
		g.transform.localScale = Vector3.one;
		g.GetComponent<Text>().text = "+" + recover;
		g.SetActive(true);
	}

	public void setOnigiri(int num) {
		text_onigiri.text = "x" + num;
	}
	public void setHukkatu(int num) {
		text_hukkatu.text = "x" + num;
	}
}
}
