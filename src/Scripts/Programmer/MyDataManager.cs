/*
 * Puts the base SaveDataManager's static GetInt, SetInt, GetBool and SetBool calls behind named
 * properties and per-stage accessors, so callers reach each saved value through one fixed key
 * string. Single values use a constant key. Per-stage values build the key with string.Format from
 * a template, so the same arguments map to the same stored entry. Getters read through on each
 * access and setters write at once, with nothing cached here.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// アプリ内の変数データを保存する
/// 項目:ハイスコア
/// 
/// SaveDataManagerは親クラスで、このように子クラスにして使用する
/// （プロジェクトから）複数のファイルで同じ変数を呼び出すのを防ぐ役割。
/// 
/// Ex)
///  GetInt(key)
///  GetFloat(key)
///  GetBool(key)
///  SetInt(key,hoge)
///  SetFloat(key,hoge)
///  SetBool(key,hoge)
/// 
/// </summary>
/// 
public class MyDataManager : Garvevik.SaveDataManager
{

	//単独でデータを保存できる（プロパティデータ） 
	private static readonly string current_HIGHSCORE_KEY	= "current_HIGHSCORE_KEY";

	// 単独でデータを保存できる（プロパティデータ） ->対応済み
	public static ObscuredInt current_high_score
	{
		// Passes 0 as the default, so a value never written reads as 0. Mob writes 0 here when the
		// player is caught.
		get{ return GetInt(current_HIGHSCORE_KEY,0) ; }
		set{ SetInt(current_HIGHSCORE_KEY,value) ; }
	}

	//単独でデータを保存できる（プロパティデータ） 
	private static readonly string current_COIN_KEY	= "current_COIN_KEY";
	
	// 単独でデータを保存できる（プロパティデータ） ->対応済み
	public static ObscuredInt current_Coin
	{
		get{ return GetInt(current_COIN_KEY,0) ; }
		set{ SetInt(current_COIN_KEY,value) ; }
	}

	//単独でデータを保存できる（プロパティデータ） 
	private static readonly string current_GA_KEY	= "current_GA_KEY";
	
	// 単独でデータを保存できる（プロパティデータ） ->対応済み
	public static ObscuredInt current_GA
	{
		get{ return GetInt(current_GA_KEY,0) ; }
		set{ SetInt(current_GA_KEY,value) ; }
	}


	// ステージ別にアクセスして使いたい場合 ->対応済み
	private static readonly string HIGHSCORE_KEY_BASE = "Stage{0}_{1}_HIGHSCORE_KEY";

	// my method ステージ別のハイスコアを取得する ->対応済み
	public static ObscuredInt GetHighScore( int stage, int ministage)
	{
		// Stage 1, ministage 2 gives "Stage1_2_HIGHSCORE_KEY". Changing the template or its
		// capitals leaves values saved under the old key unread.
		string key = string.Format( HIGHSCORE_KEY_BASE, stage, ministage);
		// Uses the one-argument GetInt overload, so an unsaved stage returns that overload's
		// default instead of an explicit 0.
		return GetInt( key );
	}

	// my method 指定したステージにハイスコアを保存する ->対応済み
	public static void SetHighScore( int score, int stage, int ministage)
	{
		string key = string.Format( HIGHSCORE_KEY_BASE, stage, ministage );
		SetInt( key, score );
	}


	// ステージ別にアクセスして使いたい場合 ->対応済み
	private static readonly string HIGHSCORE_MIRROR_KEY_BASE = "Stage{0}_{1}_HIGHSCORE_MIRROR_KEY";
	
	// my method ステージ別のハイスコアを取得する ->対応済み
	public static ObscuredInt GetHighScoreMirror( int stage, int ministage)
	{
		// Takes the same stage and ministage pair as GetHighScore but its own template, so it is
		// stored apart, for example as "Stage1_2_HIGHSCORE_MIRROR_KEY", and each is written by its
		// own call.
		string key = string.Format( HIGHSCORE_MIRROR_KEY_BASE, stage, ministage);
		return GetInt( key );
	}
	
	// my method 指定したステージにハイスコアを保存する ->対応済み
	public static void SetHighScoreMirror( int score, int stage, int ministage)
	{
		string key = string.Format( HIGHSCORE_MIRROR_KEY_BASE, stage, ministage );
		SetInt( key, score );
	}



	//ミニステージのお宝クリア判定
	private static readonly string TREASURE_KEY_BASE = "stage{0}_{1}_{2}_TREASURE_KEY";
	
	// my method ステージ別・フェーズ別のお宝クリアを取得する
	public static ObscuredBool GetHasTreasure( int stage, int minipage, int phase)
	{
		// This template starts with lowercase "stage", unlike the high score keys, so (1, 2, 3)
		// gives "stage1_2_3_TREASURE_KEY". The order is stage, minipage, phase in both getter and
		// setter.
		string key = string.Format( TREASURE_KEY_BASE, stage, minipage, phase);
		return GetBool( key );
	}
	
	// my method 指定したステージにお宝クリア歴を保存する
	public static void SetHasTreasure( bool hasTreasure, int stage, int ministage, int phase)
	{
		string key = string.Format( TREASURE_KEY_BASE, stage, ministage, phase );
		SetBool( key, hasTreasure );
	}

	//ミニステージのミッションクリア判定
	private static readonly string MISSION_KEY_BASE = "stage{0}_{1}_{2}_MISSION_KEY";
	
	// my method ステージ別・フェーズ別のミッションクリアを取得する
	public static ObscuredBool GetMissionCleared( int stage, int minipage, int phase)
	{
		// Differs from the treasure key only in its suffix, so one triple addresses one flag of
		// each kind.
		string key = string.Format( MISSION_KEY_BASE, stage, minipage, phase);
		return GetBool( key );
	}
	
	// my method 指定したステージにミッションクリア歴を保存する
	public static void SetMissionCleared( bool missionCleared, int stage, int minipage, int phase)
	{
		string key = string.Format( MISSION_KEY_BASE, stage, minipage, phase );
		SetBool( key, missionCleared );
	}

	//ステージ別の総合クリア判定
	private static readonly string STAGE_ALL_CLEAR_KEY_BASE = "Stage{0}_ALL_CLEAR_KEY";
	
	// my method ステージ別の総合クリアを取得する
	public static ObscuredBool GetStageAllCleared( int stage )
	{
		// One flag per stage with no ministage part, so stage 3 gives "Stage3_ALL_CLEAR_KEY".
		string key = string.Format( STAGE_ALL_CLEAR_KEY_BASE, stage);
		return GetBool( key );
	}
	
	// my method ステージ別の総合クリアを保存する
	public static void SetStageAllCleared( bool stageAllCleared, int stage )
	{
		string key = string.Format( STAGE_ALL_CLEAR_KEY_BASE, stage );
		SetBool( key, stageAllCleared );
	}

	//ステージ別のミッションコンプリート判定
	private static readonly string STAGE_ALL_MISSION_CLEAR_KEY_BASE = "Stage{0}_ALL_MISSION_CLEAR_KEY";
	
	public static ObscuredBool GetStageAllMissionCleared( int stage )
	{
		string key = string.Format( STAGE_ALL_MISSION_CLEAR_KEY_BASE , stage);
		return GetBool( key );
	}
	
	public static void SetStageAllMissionCleared( bool stageAllMissionCleared, int stage )
	{
		string key = string.Format( STAGE_ALL_MISSION_CLEAR_KEY_BASE, stage );
		SetBool( key, stageAllMissionCleared );
	}


	//単独でデータを保存できる（プロパティデータ）総合クリア回数
	private static readonly string CLEAR_COUNT_KEY	= "CLEAR_COUNT_KEY";
	
	// 単独でデータを保存できる（プロパティデータ） ->対応済み
	public static ObscuredInt CLEAR_COUNT
	{
		// Reads 0 before the first write. The setter stores the value as given, so counting up is
		// a read-modify-write by the caller.
		get{ return GetInt(CLEAR_COUNT_KEY,0) ; }
		set{ SetInt(CLEAR_COUNT_KEY,value) ; }
	}

	
	//単独でデータを保存できる（プロパティデータ）得点の合計値
	private static readonly string TOTAL_SCORE_SUM_KEY	= "TOTAL_SCORE_SUM_KEY";
	
	// 単独でデータを保存できる（プロパティデータ） ->対応済み
	public static ObscuredInt TOTAL_SCORE_SUM
	{
		get{ return GetInt(TOTAL_SCORE_SUM_KEY,0) ; }
		set{ SetInt(TOTAL_SCORE_SUM_KEY,value) ; }
	}

	//総合クリア回数によるボーナス
	private static readonly string CLRER_COUNT_BONUS_KEY_BASE = "CLRER_COUNT_BONUS{0}_KEY";
	
	public static ObscuredBool GetClearCountBonus( int phase )
	{
		// The template is spelled CLRER as it stands, so phase 2 gives "CLRER_COUNT_BONUS2_KEY",
		// and respelling it would leave already saved flags unread.
		string key = string.Format( CLRER_COUNT_BONUS_KEY_BASE, phase);
		return GetBool( key );
	}
	
	public static void SetClearCountBonus( bool ClearCountBonus, int phase )
	{
		string key = string.Format( CLRER_COUNT_BONUS_KEY_BASE, phase );
		SetBool( key, ClearCountBonus );
	}

	private static readonly string SCORE_SUM_BONUS_KEY_BASE = "SCORE_SUM_BONUS{0}_KEY";
	
	public static ObscuredBool GetScoreSumBonus( int phase )
	{
		// Keeps one flag per phase, apart from the clear-count flags, so phase 1 gives
		// "SCORE_SUM_BONUS1_KEY".
		string key = string.Format( SCORE_SUM_BONUS_KEY_BASE, phase);
		return GetBool( key );
	}
	
	public static void SetScoreSumBonus( bool ScoreSumBonus, int phase )
	{
		string key = string.Format( SCORE_SUM_BONUS_KEY_BASE, phase );
		SetBool( key, ScoreSumBonus );
	}


	//アプリ 内のデータを全部消すメソッド
	public void DeleteAllData()
	{
		// Delegates to the base class's static DeleteAll. Unlike the other members, this is an
		// instance method.
		Garvevik.SaveDataManager.DeleteAll();
	}


	private static readonly string ULTIMATE_CLEAR_KEY = "ULTIMATE_CLEAR_KEY";
	
	public static ObscuredBool ULTIMATE_CLEAR
	{
		// Reads false until set.
		get{ return GetBool( ULTIMATE_CLEAR_KEY, false ); }
		set{ SetBool( ULTIMATE_CLEAR_KEY, value ); }
	}


	private static readonly string DORTEDOR_VISIT_KEY	= "DORTEDOR_VISIT_KEY";
	
	// 単独でデータを保存できる（プロパティデータ） ->対応済み
	public static ObscuredInt DORTEDOR_VISIT
	{
		get{ return GetInt(DORTEDOR_VISIT_KEY,0) ; }
		set{ SetInt(DORTEDOR_VISIT_KEY,value) ; }
	}

	private static readonly string GARVEVIK_VISIT_KEY	= "GARVEVIK_VISIT_KEY";
	
	// 単独でデータを保存できる（プロパティデータ） ->対応済み
	public static ObscuredInt GARVEVIK_VISIT
	{
		get{ return GetInt(GARVEVIK_VISIT_KEY,0) ; }
		set{ SetInt(GARVEVIK_VISIT_KEY,value) ; }
	}

	//音声のオンオフ管理
	private static readonly string Sound_Option_KEY	= "Sound_Option_KEY";
	
	// 単独でデータを保存できる（プロパティデータ） ->対応済み
	public static ObscuredBool Sound_Option
	{
		// Defaults to true, so sound counts as on until false is first saved.
		get{ return GetBool(Sound_Option_KEY, true) ; }
		set{ SetBool(Sound_Option_KEY, value) ; }
	}

}
