namespace Game {
//敵
public class Enemy : CharacterCtr {

	public WeakIcon weakicon;
	public GameCtr.Weak weakType;
	public GameCtr.Weak weak;
	public bool mimic;
	public bool goldslime;
	public int lastBossBomID;

	public GameCtr.Weak getWeak() { throw new System.NotImplementedException(); } // TODO #9
	public bool isWeak(GameCtr.Weak w) { throw new System.NotImplementedException(); } // TODO #9
	public void weakIconOff() { throw new System.NotImplementedException(); } // TODO #9
	public void lastbossBom(int bomID) { throw new System.NotImplementedException(); } // TODO #9
}
}
