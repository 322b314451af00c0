using UnityEngine;

public class HPNumAndGauge : MonoBehaviour {
	public MyUIImageNum num;
	public Gauge gauge;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void init(int max, int now) {
		gauge.setInit(max, now);
		num.init();
		num.setNum(now);
	}
	/// <summary>
	/// Gauge and number get the same value so both show the same figure.
	/// </summary>
	public void up(int x) {
		gauge.setNum(x);
		num.setNum(x);
	}
}
