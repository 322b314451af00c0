/*
 * At Start, points the canvas at the main camera and tags this object "uicanvas".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UICanvasSetCamera : MonoBehaviour
{
	public Canvas canvas;

	//raycast制御
	public static List<GraphicRaycaster> rays = new List<GraphicRaycaster>();

	void Start()
	{
		canvas.worldCamera = Camera.main;
		gameObject.tag = "uicanvas";

		//端末別でカンバス調節
		if (Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.OSXPlayer)
		{
			CanvasScaler cs = gameObject.GetComponent<CanvasScaler>();
			// A portrait reference resolution such as 720x1280 is scaled by height on Windows and
			// macOS players, so the whole layout fits on a landscape monitor.
			if (cs.referenceResolution.x < cs.referenceResolution.y)
			{
				cs.matchWidthOrHeight = 1.0f;
			}
		}
	}

	void Update()
	{

	}

	void addRaycaster(GraphicRaycaster ray)
	{
	}

	static void cleanRaycaster()
	{
	}

	public static void only(Canvas can)
	{
	}

	public static void onlyOff()
	{
	}

}//class end;
