namespace Game {
//宝箱
public class Box : CharacterCtr {

	public enum Type {
		NORMAL,
		FAKE,
		MIMIC
	}
	public Type type;
	public WeakIcon weakIcon;

	public void motionOpen() { throw new System.NotImplementedException(); } // TODO #9
	public void bom() { throw new System.NotImplementedException(); } // TODO #9
}
}
