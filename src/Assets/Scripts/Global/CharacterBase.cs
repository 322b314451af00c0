//プレイヤーキャラクターのセーブ情報
public class CharacterBase
{
	public enum State {
		NONE,
		NORMAL,		//使用可能
		LOCK,		//情報解禁済み、未購入
		QUESTION	//情報未解禁
	}

	public class Ability
	{
		public int id;
		public int lv;
	}

	public int ID;
	public string name = string.Empty;
	public string nameEn = string.Empty;
	//最大HP(hpとhpmaxは同時に上がる)
	public int hp;
	public int hpmax;
	public int power;
	public int guard;
	//速度時間
	public float limit;
	/// <summary>
	/// Always three ability slots; setChara leaves a slot null when the table has no ability for
	/// it.
	/// </summary>
	public Ability[] ability = new Ability[3];
	public State state = State.NONE;
	public bool useCharacter = false;

	public CharacterBase()
	{
	}

	/// <summary>
	/// Fills every field from row id of the table, and hpmax starts equal to hp. The three
	/// abilities are read by raw column index 12, 13 and 14 through the MyDataLib cast, which
	/// throws unless lib is a MyDataLib. A value of 0 or less, such as a blank cell, leaves the
	/// slot null, and each new ability starts at level 0.
	/// </summary>
	public void setChara(int id, Game.PlayerCharacterDataLib lib)
	{
		ID = id;
		name = lib.getS (id, Game.PlayerCharacterDataLib.Para.NAME);
		nameEn = lib.getS (id, Game.PlayerCharacterDataLib.Para.NAME_EN);
		hp = lib.get (id, Game.PlayerCharacterDataLib.Para.HP);
		hpmax = hp;
		power = lib.get (id, Game.PlayerCharacterDataLib.Para.POWER);
		guard = lib.get (id, Game.PlayerCharacterDataLib.Para.GUARD);
		limit = lib.getF (id, Game.PlayerCharacterDataLib.Para.LIMIT);
		for (int i = 0; i < ability.Length; i++) {
			int n = ((MyDataLib)lib).get (id, 12 + i);
			ability [i] = null;
			if (n > 0) {
				ability [i] = new Ability ();
				ability [i].id = n;
				ability [i].lv = 0;
			}
		}
		// A MEAT_Q of 0 gives LOCK and any other value gives QUESTION, so setChara never sets
		// NORMAL.
		if (lib.get (id, Game.PlayerCharacterDataLib.Para.MEAT_Q) == 0) {
			state = State.LOCK;
		} else {
			state = State.QUESTION;
		}
	}
}
