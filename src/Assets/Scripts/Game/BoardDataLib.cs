/*
 * Reads signboard text by column and splits one cell into lines on '|', so A|B becomes two
 * strings.
 */
namespace Game {
//看板の表 (Data/Game/board、行は | で区切る)
public class BoardDataLib : MyDataLib {

	//列番号 (0列目はID)
	public enum Para {
		FIRST = 1,
		FIRST_EN,
		WAIT,
		WAIT_EN
	}

	public BoardDataLib () {
		loadT ("Data/Game/board");
	}

	public string[] getText(int id, Para p) {
		return getS (id, (int)p).Split ('|');
	}
}
}
