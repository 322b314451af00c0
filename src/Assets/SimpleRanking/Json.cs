/*
 * Parses a JSON reply once and reads top-level values by key.
 */
using SimpleJSON;

//サーバーの返事(JSON)を読む
public class Json
{
	JSONNode node;

	public Json(string text){
		node = JSONNode.Parse (text);
	}

	public int getInt(string key){
		return node [key].AsInt;
	}

	public string getStr(string key){
		return node [key].Value;
	}
}
