/*
 * Reveals the retry and home buttons with one call.
 */
using UnityEngine;

namespace Game {
//リトライ・ホームボタン
public class RetryButtonSet : MonoBehaviour {

	//ボタン（最初は非表示）
	public GameObject ob_buttons;

	public void showOn()
	{
		ob_buttons.SetActive(true);
	}
}
}
