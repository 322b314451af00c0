/*
 * Adds only a stored data ID for a signboard to the shared character base.
 */
namespace Game {
//看板
public class Board : CharacterCtr {

	private int dataID;

	public int getDataID(){ return dataID; }
	public void setDataID(int id){ dataID = id; }
}
}
