/*
 * Gathers fixed game values as constants: a version string, SE_ keys, squad and collection sizes,
 * ad slot numbers, an event rate, share settings and two point tables. LimitBreakPoint_ gives four
 * step costs per ability, suffixes 0 to 3 going from normal→rare up to blue→gold ultra rare; the
 * eight basic abilities cost 20, 30, 50, 70 (170 in all) and the five pitch types half that, 10,
 * 15, 25, 35 (85). PowerUpPoint_ adds per position suffixes 4, 5 and 6 for super rare, rare and
 * normal straight to gold. These are set on their own, not summed: pitcher 4 is 18, steps 2 and 3
 * add to 22.
 */
using UnityEngine;

/// <summary>
/// Holds only const members, and C# copies a const's value into each caller at compile time, so
/// after changing a number here any assembly that reads it must be rebuilt to see the new value.
/// </summary>
public static class ConstValue
{
	// バージョン
	public const string CurrentVersion = "1.4";	//既存バージョン

    /// <summary>
    /// Each SE_ value is its constant's name in lower case, SE_CLICK being "se_click"; as plain
    /// strings they are not checked by the compiler, so a mistyped value still builds.
    /// </summary>
    public const string SE_CLICK = "se_click";   // クリック
    public const string SE_CANCEL = "se_cancel";   // キャンセル
    public const string SE_TRAINING = "se_training";   // 練習
    public const string SE_LOTTERY = "se_lottery";     // 抽選
    public const string SE_DELIGHT = "se_delight";     // 決定
    public const string SE_USE_ITEM = "se_use_item";    // アイテム使用
	
    // 人数設定値
    public const int FIELDER_COUNT = 9;     // 人数設定値（野手）
    /// <summary>
    /// FIELDER_COUNT and PITCHER_COUNT together make 9 + 3 = 12 players; no constant here is
    /// computed from another, so changing one count leaves the rest as they are.
    /// </summary>
    public const int PITCHER_COUNT = 3;     // 人数設定値（投手)
    public const int SUB_COUNT = 5;         // 人数設定値（控え選手）
    /// <summary>
    /// BENCH_COUNT (10) is twice SUB_COUNT (5) only by value; neither is derived from the other.
    /// </summary>
    public const int BENCH_COUNT = 10;      // 人数設定値（ベンチ入り）

    /// <summary>
    /// Equal to FIELDER_COUNT at 9 but a separate constant, so raising one does not move the other.
    /// </summary>
    public const int STAR_MEMBER_COUNT = 9;    // スター選手最大人数
    
    /// <summary>
    /// A count, not a highest index: if used as a list length, its zero-based slots run 0 to 199.
    /// </summary>
    public const int COLLECTION_MEMBER_COUNT = 200;  // 図鑑選手最大人数（敵含む）
    
    /// <summary>
    /// COLLECTION_COACH_COUNT and COLLECTION_MANAGER_COUNT are both 9 yet kept apart, so either can
    /// change alone.
    /// </summary>
    public const int COLLECTION_COACH_COUNT = 9;    // 図鑑対象コーチ数
    
    public const int COLLECTION_MANAGER_COUNT = 9;  // 図鑑対象監督数
    
    /// <summary>
    /// Across the four COLLECTION_ counts there are 200 + 9 + 9 + 16 = 234 entries.
    /// </summary>
    public const int COLLECTION_TITLE_COUNT = 16;   // 図鑑対象タイトル数


    /// <summary>
    /// Written as a float with the f suffix, unlike the int counts above, so it works in Unity's
    /// float sizes and positions without a cast.
    /// </summary>
    public const float MEMBER_FIELD_SIZE_Y = 800f; //図鑑でのスプライトの高さ

    // 好感度の取得必要回数
    public const int GoodMatchCount = 298;

	/// <summary>
	/// The five AdgInterStitial numbers run 0 to 4 with no gap, so they fit as zero-based indices
	/// into five slots; a new slot would take 5.
	/// </summary>
	public const int AdgInterStitial1 = 0;	//インタースティシャル番号1
	public const int AdgInterStitial2 = 1;	//インタースティシャル番号2
	public const int AdgInterStitial3 = 2;	//インタースティシャル番号3
	public const int AdgInterStitial4 = 3;	//インタースティシャル番号4
	/// <summary>
	/// The movie-only slot holds the last number, 4; the values are written out by hand, so
	/// inserting a plain slot before it means renumbering this one.
	/// </summary>
	public const int AdgInterStitialMovie = 4;	//インタースティシャル番号動画専用
    
    // ランダムイベント発生確率
    public const int RandomEventHappenPercentage = 60;
    
    // Snsページへのリンク先
    public const string SnsUrl = "http://apps.studio.example/game";
    // Snsページで使用する画像
    public const string SnsImagePath = "Sprites/Common/Sns/Image_Sns";

    #region リミットブレイクに必要なポイント
    #region まじめ
    // ミートリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Meet0 = 20;

    // ミートリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Meet1 = 30;

    // ミートリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Meet2 = 50;

    // ミートリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Meet3 = 70;

    // パワーリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Power0 = 20;

    // パワーリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Power1 = 30;

    // パワーリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Power2 = 50;

    // パワーリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Power3 = 70;

    // 走力リミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Run0 = 20;

    // 走力リミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Run1 = 30;

    // 走力リミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Run2 = 50;

    // 走力リミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Run3 = 70;

    // 肩力リミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Throw0 = 20;

    // 肩力リミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Throw1 = 30;

    // 肩力リミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Throw2 = 50;

    // 肩力リミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Throw3 = 70;

    // 守備力リミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Defense0 = 20;

    // 守備力リミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Defense1 = 30;

    // 守備力リミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Defense2 = 50;

    // 守備力リミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Defense3 = 70;

    // 球速リミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Speed0 = 20;

    // 球速リミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Speed1 = 30;

    // 球速リミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Speed2 = 50;

    // 球速リミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Speed3 = 70;

    // コントロールリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Control0 = 20;

    // コントロールリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Control1 = 30;

    // コントロールリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Control2 = 50;

    // コントロールリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Control3 = 70;

    // スタミナリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Stamina0 = 20;

    // スタミナリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Stamina1 = 30;

    // スタミナリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Stamina2 = 50;

    // スタミナリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Stamina3 = 70;
    #endregion

    #region 変化球
    // スライダーリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Slider0 = 10;

    // スライダーリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Slider1 = 15;

    // スライダーリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Slider2 = 25;

    // スライダーリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Slider3 = 35;

    // カーブリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Curve0 = 10;

    // カーブリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Curve1 = 15;

    // カーブリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Curve2 = 25;

    // カーブリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Curve3 = 35;

    // フォークリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Fork0 = 10;

    // フォークリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Fork1 = 15;

    // フォークリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Fork2 = 25;

    // フォークリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Fork3 = 35;

    // シンカーリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Sinker0 = 10;

    // シンカーリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Sinker1 = 15;

    // シンカーリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Sinker2 = 25;

    // シンカーリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Sinker3 = 35;

    // シュートリミットブレイクに必要なポイント(ノーマル→レア)
    public const int LimitBreakPoint_Shoot0 = 10;

    // シュートリミットブレイクに必要なポイント(レア→スーパレア)
    public const int LimitBreakPoint_Shoot1 = 15;

    // シュートリミットブレイクに必要なポイント(スーパレア→ウルトラレア（青）)
    public const int LimitBreakPoint_Shoot2 = 25;

    // シュートリミットブレイクに必要なポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int LimitBreakPoint_Shoot3 = 35;
    #endregion
    #endregion

    #region ポジション毎のパワーアップポイント
    // ポジション投手のパワーアップポイント(ノーマル→レア)
    public const int PowerUpPoint_Pitcher0 = 6;

    // ポジション投手のパワーアップポイント(レア→スーパレア)
    public const int PowerUpPoint_Pitcher1 = 8;

    // ポジション投手のパワーアップポイント(スーパレア→ウルトラレア（青）)
    public const int PowerUpPoint_Pitcher2 = 10;

    // ポジション投手のパワーアップポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int PowerUpPoint_Pitcher3 = 12;

    // ポジション投手のパワーアップポイント(スーパレア→ウルトラレア（金）)
    public const int PowerUpPoint_Pitcher4 = 18;

    // ポジション投手のパワーアップポイント(レア→ウルトラレア（金）)
    public const int PowerUpPoint_Pitcher5 = 22;

    // ポジション投手のパワーアップポイント(ノーマル→ウルトラレア（金）)
    public const int PowerUpPoint_Pitcher6 = 26;

    // ポジション捕手のパワーアップポイント(ノーマル→レア)
    public const int PowerUpPoint_Catcher0 = 5;

    // ポジション捕手のパワーアップポイント(レア→スーパレア)
    public const int PowerUpPoint_Catcher1 = 7;

    // ポジション捕手のパワーアップポイント(スーパレア→ウルトラレア（青）)
    public const int PowerUpPoint_Catcher2 = 9;

    // ポジション捕手のパワーアップポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int PowerUpPoint_Catcher3 = 11;

    // ポジション捕手のパワーアップポイント(スーパレア→ウルトラレア（金）)
    public const int PowerUpPoint_Catcher4 = 16;

    // ポジション捕手のパワーアップポイント(レア→ウルトラレア（金）)
    public const int PowerUpPoint_Catcher5 = 20;

    // ポジション捕手のパワーアップポイント(ノーマル→ウルトラレア（金）)
    public const int PowerUpPoint_Catcher6 = 24;

    // ポジション一塁手のパワーアップポイント(ノーマル→レア)
    public const int PowerUpPoint_First0 = 2;

    // ポジション一塁手のパワーアップポイント(レア→スーパレア)
    public const int PowerUpPoint_First1 = 3;

    // ポジション一塁手のパワーアップポイント(スーパレア→ウルトラレア（青）)
    public const int PowerUpPoint_First2 = 4;

    // ポジション一塁手のパワーアップポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int PowerUpPoint_First3 = 5;

    // ポジション一塁手のパワーアップポイント(スーパレア→ウルトラレア（金）)
    public const int PowerUpPoint_First4 = 8;

    // ポジション一塁手のパワーアップポイント(レア→ウルトラレア（金）)
    public const int PowerUpPoint_First5 = 12;

    // ポジション一塁手のパワーアップポイント(ノーマル→ウルトラレア（金）)
    public const int PowerUpPoint_First6 = 14;

    // ポジション二塁手のパワーアップポイント(ノーマル→レア)
    public const int PowerUpPoint_Second0 = 4;

    // ポジション二塁手のパワーアップポイント(レア→スーパレア)
    public const int PowerUpPoint_Second1 = 6;

    // ポジション二塁手のパワーアップポイント(スーパレア→ウルトラレア（青）)
    public const int PowerUpPoint_Second2 = 8;

    // ポジション二塁手のパワーアップポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int PowerUpPoint_Second3 = 10;

    // ポジション二塁手のパワーアップポイント(スーパレア→ウルトラレア（金）)
    public const int PowerUpPoint_Second4 = 14;

    // ポジション二塁手のパワーアップポイント(レア→ウルトラレア（金）)
    public const int PowerUpPoint_Second5 = 18;

    // ポジション二塁手のパワーアップポイント(ノーマル→ウルトラレア（金）)
    public const int PowerUpPoint_Second6 = 22;

    // ポジション三塁手のパワーアップポイント(ノーマル→レア)
    public const int PowerUpPoint_Third0 = 3;

    // ポジション三塁手のパワーアップポイント(レア→スーパレア)
    public const int PowerUpPoint_Third1 = 5;

    // ポジション三塁手のパワーアップポイント(スーパレア→ウルトラレア（青）)
    public const int PowerUpPoint_Third2 = 7;

    // ポジション三塁手のパワーアップポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int PowerUpPoint_Third3 = 9;

    // ポジション三塁手のパワーアップポイント(スーパレア→ウルトラレア（金）)
    public const int PowerUpPoint_Third4 = 13;

    // ポジション三塁手のパワーアップポイント(レア→ウルトラレア（金）)
    public const int PowerUpPoint_Third5 = 17;

    // ポジション三塁手のパワーアップポイント(ノーマル→ウルトラレア（金）)
    public const int PowerUpPoint_Third6 = 21;

    // ポジション遊撃手のパワーアップポイント(ノーマル→レア)
    public const int PowerUpPoint_Short0 = 4;

    // ポジション遊撃手のパワーアップポイント(レア→スーパレア)
    public const int PowerUpPoint_Short1 = 6;

    // ポジション遊撃手のパワーアップポイント(スーパレア→ウルトラレア（青）)
    public const int PowerUpPoint_Short2 = 8;

    // ポジション遊撃手のパワーアップポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int PowerUpPoint_Short3 = 10;

    // ポジション遊撃手のパワーアップポイント(スーパレア→ウルトラレア（金）)
    public const int PowerUpPoint_Short4 = 14;

    // ポジション遊撃手のパワーアップポイント(レア→ウルトラレア（金）)
    public const int PowerUpPoint_Short5 = 18;

    // ポジション遊撃手のパワーアップポイント(ノーマル→ウルトラレア（金）)
    public const int PowerUpPoint_Short6 = 22;

    // ポジション外野手のパワーアップポイント(ノーマル→レア)
    public const int PowerUpPoint_OutFielder0 = 2;

    // ポジション外野手のパワーアップポイント(レア→スーパレア)
    public const int PowerUpPoint_OutFielder1 = 3;

    // ポジション外野手のパワーアップポイント(スーパレア→ウルトラレア（青）)
    public const int PowerUpPoint_OutFielder2 = 4;

    // ポジション外野手のパワーアップポイント(ウルトラレア（青）→ウルトラレア（金）)
    public const int PowerUpPoint_OutFielder3 = 6;

    // ポジション外野手のパワーアップポイント(スーパレア→ウルトラレア（金）)
    public const int PowerUpPoint_OutFielder4 = 10;

    // ポジション外野手のパワーアップポイント(レア→ウルトラレア（金）)
    public const int PowerUpPoint_OutFielder5 = 14;

    // ポジション外野手のパワーアップポイント(ノーマル→ウルトラレア（金）)
    public const int PowerUpPoint_OutFielder6 = 18;
    #endregion
}
