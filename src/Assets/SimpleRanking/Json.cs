using SimpleJSON;

//サーバーの返事(JSON)を読む
public class Json
{
	//セーブデータの読み書き
	public class JsonMapper : LitJson.JsonMapper {}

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
