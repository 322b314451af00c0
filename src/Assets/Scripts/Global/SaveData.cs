using UnityEngine;
using System;
using Game;

//セーブデータへのアクセスを管理

public class SaveData
{
	//一時的に持つキャラクター名
	public static string playerName = string.Empty;
	//英語化しているかどうか
	public static bool english = false;
	//あご ジャパニーズ
	public static string[] angoJp = new string[5]{"バババズ", "ズバマオ", "カクシバズバ", "ズバノアオリュウ", "ストリコンプバ"};
	//あご イングリッシュ
	public static string[] angoEn = new string[5]{"bababazu", "zubamao", "secretzuba", "zabanooaryu", "storycompba"};

	//キャラクター数
	public static int CHARA_MAX = 10;
	//ステージ数
	public static int STAGENUM = 20;
	//ストーリー数
	public static int STORYNUM = 12;
	//お店小分類数
	public static int SHOP_NUM = 10;
	//お店の買える限界数
	public static int[] shopBuyNumMax = new int[6]{0, 1, 1, 4, 6, 1};
	//ないでspショップの買える数
	public static int[] shopBuyMeat = new int[6]{0, 500, 1500, 1000, 500, 2000};

	//何かを実行するとtrueにする

	//お肉あり？買い物したらつかわなくてもtrue
	public int meat = 0;
	//軽量オン
	public bool liteMode = false;
	//ゲーム通算ログイン日数 初回ログボ時に増やす
	public int loginDays = 0;
	//初回ヘルプ見たらtrue
	public bool firstHelp = false;
	//初回ヘルプが済んでいたらtrue、メニュー用
	public bool firstHelpSumi = false;
	//ゴールド
	public int gp = 0;
	//メダル
	public int medal = 0;
	//達成フラグ関係

	//二段ジャンプ
	public bool combo = false;
	//三段ジャンプ
	public bool comboUltra = false;

	//修羅高難易度
	public bool syura = false;
	//修羅で走る
	public bool syuraOn = false;
	//あご状態だす
	public bool[] ango = new bool[5];

	//チーム戦禁止
	public bool networkBan = false;
	//ネットワーク情報

	//チーム戦クリア数
	public int netBattleWinNum = 0;

	//ヘルプ
	public bool infoIcon_new = false;

	//ファイト

	//トレーニングの回数
	public int[] stageClearNum = new int[STAGENUM];
	//プレイ回数
	public int[] stagePlayNum = new int[STAGENUM];
	//トレーニングを解放しているかどうか
	public bool[] stageUnlock = new bool[STAGENUM];
	//リザルトデータ
	public ResultData[] results = new ResultData[STAGENUM];

	//ストーリー

	//解放したかどうか
	public bool[] storyUnlock = new bool[STORYNUM];
	//読んだことがあるかどうか
	public bool[] storyRead = new bool[STORYNUM];

	//ストア

	//買った回数
	public int[] shopBuyNum = new int[SHOP_NUM];

	//晩御飯

	//晩御飯の個数
	public int sleepMeat_num = 1;
	//晩御飯のあと支度中の残り時間
	public DateTime sleepMeatLastTime = new DateTime(1900, 1, 1);
	//残り食事数(何もスキルがない状態で1時間前進すると使う数)
	public int sleepMeat_box = 24;

	//秘密のショップ
	public bool[] passwordShop = new bool[200];

	//ランキング

	//前回のプレイ
	public SimpleRankingData rankData = new SimpleRankingData();

	//キャラ

	//キャラクター情報
	public CharacterBase[] chara = new CharacterBase[CHARA_MAX];

	//ネットワーク

	//ユーザーID
	public string userID = string.Empty;
	//ユーザーパスワード
	public string userPass = string.Empty;
	//制限時間対象時間のフラグメモ
	public string limitTimeRankingNet = string.Empty;


	//バグ報告リストバージョン
	public int bugreportListVer = -1;
	//バグ報告制限時間関係
	public string bugReportLimitTime = string.Empty;

	//インフォリストバージョン
	public int infoListVer = -1;
	//情報制限時間関係
	public string infoLimitTime = string.Empty;

	//バグ内容連投禁止
	public bool bugReport_reportBan = false;
	//バグ内容に連番で内容を判別する番号をつける
	public int bugReport_report_userReportID_count = 0;


	//ログインボーナス情報
	public string loginBonusTime = string.Empty;

	//音量

	//BGM
	public float volumeBgm = 1f;
	//SE
	public float volumeSe = 1f;

	public SaveData()
	{
	}
}
