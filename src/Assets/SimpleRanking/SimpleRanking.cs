using UnityEngine;

//ランキングサーバーとの通信
public class SimpleRanking
{
	public enum Result {
		NONE,
		NEUTRAL = NONE,	//通信中
		OK,
		ERROR
	}

	public void init(GameData gd, SimpleRankingData data, Canvas canvas){
		throw new System.NotImplementedException(); // TODO #8
	}

	//初回の名前入力
	public void firstStart(){
		throw new System.NotImplementedException(); // TODO #8
	}

	public bool isFirstEnd(){
		throw new System.NotImplementedException(); // TODO #8
	}

	public void firstLoop(){
		throw new System.NotImplementedException(); // TODO #8
	}

	public Result checkEnd(){
		throw new System.NotImplementedException(); // TODO #8
	}

	public Json getDownData(){
		throw new System.NotImplementedException(); // TODO #8
	}

	public void rankingScoreAdd(int rankingIndex, Game.ResultData rd){
		throw new System.NotImplementedException(); // TODO #8
	}

	public void rankingScoreAdd(int rankingIndex, int score, float time){
		throw new System.NotImplementedException(); // TODO #8
	}

	public void rankingGetRank(int rankingIndex){
		throw new System.NotImplementedException(); // TODO #8
	}

	public void rankingInfoGet(int rankingIndex, int from, int to){
		throw new System.NotImplementedException(); // TODO #8
	}

	public void rankingCheckResult(){
		throw new System.NotImplementedException(); // TODO #8
	}
}
