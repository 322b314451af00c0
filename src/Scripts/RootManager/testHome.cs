/*
 * A test menu that finds the GameData object and adds a MyWork component. Its buttons pick a stage
 * and load the "test" scene, switch between 60 and 30 FPS through liteMode, and toggle automatic
 * running, each time updating the matching label.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;

public class testHome : MonoBehaviour
{
	public Text text_fps;
	public Text text_auto;

	GameData gd;
	MyWork w;

	void Start()
	{
		// Needs a scene object named exactly "GameData".
		this.gd = GameObject.Find("GameData").GetComponent<GameData>();
		this.w = this.gameObject.AddComponent<MyWork>();
		this.setFps();
		this.setAuto();
	}

	void Update()
	{

	}

	public void button(int x)
	{
		// The button's int is cast straight to GameCtr.StageType, so it must be one of that enum's
		// values.
		this.gd.selectStage = (GameCtr.StageType)x;
		Application.LoadLevel("test");
	}

	//fps変更
	public void button_fps()
	{
		// The flag is flipped first, then setFps applies the new frame rate and label to match it.
		this.gd.sd.liteMode = !this.gd.sd.liteMode;
		this.setFps();
	}

	void setFps()
	{
		if (!this.gd.sd.liteMode)
		{
			this.w.changeFramerate(60);
			this.text_fps.text = "60FPS";
		}
		else
		{
			this.w.changeFramerate(30);
			this.text_fps.text = "30FPS";
		}
	}

	//auto変更
	public void button_auto()
	{
		this.gd.autoRun = !this.gd.autoRun;
		this.setAuto();
	}

	void setAuto()
	{
		if(this.gd.autoRun)
		{
			this.text_auto.text = "オート走行オン";
		}
		else
		{
			this.text_auto.text = "オート走行オフ";
		}
	}
}
