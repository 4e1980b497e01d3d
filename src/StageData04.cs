/*
 * Builds the object layout for the ten areas of one stage. Each GetAreaInfoNN method creates an
 * AreaInfo, adds a background, places terrain, obstacles, pickups and usually a goal at fixed
 * coordinates, then sets where the player starts. InitArea stores the character object and appends
 * the ten results in order, so index n of AreaDataList holds area n. Areas 4 to 9 read SysData or
 * CheckClearArea while they are being built, so their contents depend on save state at that
 * moment; UpdateAreaInfo rebuilds one of them in place so those checks run again.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageData04 : StageDataBase {

	/// <summary>
	/// Equals the number of areas InitArea appends to AreaDataList.
	/// </summary>
	public static readonly int CountArea = 10;

	#region 背景
	public GameObject back04_01;
	public GameObject back04_11;
	public GameObject back04_12;
	public GameObject back04_21;
	public GameObject back04_31;
	#endregion

	#region 地形
	public GameObject gnd04_01;
	public GameObject bk04_UStep;
	public GameObject bk04_UStep2;
	public GameObject bk04_UStep3;
	public GameObject bk04_UStep4DR;
	public GameObject bk04_UStep4DL;
	public GameObject bk_hsk04;
	public GameObject blk01_keys01; // 鍵ブロック
	public GameObject blk01_keys03; // 鍵ブロック(縦)
	public GameObject bkKoujou; // 工場
	public GameObject bk04_gnd1; // 床
	public GameObject bk04_gnd1S; // 床小
	public GameObject blk01_X_gnd; // 床_大
	public GameObject bk04_gnd2; // 天井
	public GameObject bk04Lmp; // ランプ
	public GameObject bk04Saku; // ゲート
	public GameObject bk04Tank; // 真空管
	public GameObject bk_hik04; // ひび
	public GameObject bk_04Inu; // 犬
	public GameObject blk01_Wall_C; // 壁
	public GameObject PSHai; // 配線
	#endregion

	#region 前景
	public GameObject key01; // 鍵
	public GameObject kbk01; // 木箱のブロック
	public GameObject dnb01; // 土管
	public GameObject dnb02; // 土管(縦向き)
	public GameObject coin01;
	public GameObject coin01EZ;
	public GameObject goal05;
	public GameObject obj_board04;
	public GameObject obj_msgObjIV;
	#endregion

	#region 移動する障害物
	// 木箱
	public GameObject objKbk01;
	// 移動する障害物
	public GameObject blk01_Non_Obj;
	// 移動する土管
	public GameObject objDnb02;
	// 入れ替わる足場
	public GameObject stepStg05_01;
	public GameObject stepStg05_02;
    #endregion

	#region メモリ
	public GameObject objUniMT; // メモリ_視差
	public GameObject Kan01; // 栗
	public GameObject mtr01; // メモリ
	public GameObject mtr02; // メモリ
    #endregion
    // イベント用に使う物
    public GameObject obkNEv; // 犬.上　一直線　イベント

	#region 障害物
	// 四角形.状態を切り替える
	// ●●●●●●●
	//  ●   ●
	// ●●●●●●●
	public GameObject imt01;
	// 栗は無視する
	public GameObject kmr01;
	// 犬リーチ,イベント
	public GameObject ttr01;
	// 犬.上　一直線
	public GameObject obkN01;
	public GameObject obkN02;
	public GameObject obkN03;
	public GameObject obkN04;
	// 犬,上 X状
	public GameObject obkK01;
	// 三日月.三角形
	public GameObject obkK02;
	// 鍵穴.四角と三角
	public GameObject obkK03;
	public GameObject obkK04;
	// オール五角
	public GameObject obkR01;
    #endregion


    /// <summary>
    /// Indexed by area number; the order of the Add calls in InitArea sets this, and UpdateAreaInfo
    /// replaces entries by the same index.
    /// </summary>
    public List<AreaInfo> AreaDataList = new List<AreaInfo>();

	/// <summary>
	/// Set by InitArea before any builder runs; every builder passes it to SetPlayer, so building
	/// an area before InitArea would hand SetPlayer a null character.
	/// </summary>
	private GameObject char_go;

	/// <summary>
	/// Stores the character first because the builders called below read char_go.
	/// </summary>
	protected override void InitArea( GameObject goChar ) {
		char_go = goChar;

		ThisStabeNum = 0;
		// The append order must stay 00 to 09, because UpdateAreaInfo(area) overwrites
		// AreaDataList[area] with that area's builder.
		AreaDataList.Add( GetAreaInfo00() );
		AreaDataList.Add( GetAreaInfo01() );
		AreaDataList.Add( GetAreaInfo02() );
		AreaDataList.Add( GetAreaInfo03() );
		AreaDataList.Add( GetAreaInfo04() );
		AreaDataList.Add( GetAreaInfo05() );
		AreaDataList.Add( GetAreaInfo06() );
		AreaDataList.Add( GetAreaInfo07() );
		AreaDataList.Add( GetAreaInfo08() );
		AreaDataList.Add( GetAreaInfo09() );
	}

	#region 読み込む面の情報

    /// <summary>
    /// Area 0 uses OnlyChar with FH type None, so it makes no SetPosStartFH or AddListFH call.
    /// Calls give x and y, only x, or no coordinates; omitted ones take whatever defaults AreaInfo
    /// defines.
    /// </summary>
    private AreaInfo GetAreaInfo00() {
		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );

		data.AddListBack( back04_01 );

		data.AddListAreaObj( obj_board04, -1.0f, -0.7f );
		data.AddListAreaObj( mtr01, 4.7f, -2.78f, false, true );
		// 木箱
		data.AddListAreaObj( objKbk01, -5.0f, -2.83f );
		// Crates in one row share y -2.83, and each row above is about 1.02 higher (-1.81, then
		// -0.78), so they stack into small piles.
		data.AddListAreaObj( objKbk01, -6f, -2.83f );
		data.AddListAreaObj( objKbk01, -5.3f, -1.81f );
		data.AddListAreaObj( objKbk01, -5.6f, -0.78f );
		data.AddListAreaObj( objKbk01, -1.5f, -2.83f );
		data.AddListAreaObj( objKbk01, -0.5f, -2.83f );
		data.AddListAreaObj( objKbk01, -1f, -1.81f );

		data.AddListAreaObj( Kan01, 2.5f, -2.8f );

		data.AddListAreaObj( coin01, -4.4f, 2.2f );
		data.AddListAreaObj( goal05, 5.5f, -1.7f, false, true );
		// The player starts at (-3.7, -2.7), between the left crate pile and the lower crates at x
		// -1.5 and -0.5.
		data.SetPlayer( char_go, -3.7f, -2.7f, FlagCharAsym );

		return data;
	}

	private AreaInfo GetAreaInfo01() {
		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );

		data.AddListBack( back04_11 );

		data.AddListAreaObj( gnd04_01 );
		data.AddListAreaObj( bk04_UStep, -2.5f, -2.57f );
		data.AddListAreaObj( bk04_UStep, 3f, -2.57f );
		data.AddListAreaObj( bk_hsk04, -5.2f, -2.45f );

		data.AddListAreaObj( obkN01, -1.5f, -1.7f, true, false );
		data.AddListAreaObj( obkN01, 2.5f, -2.7f, true, false );

		data.AddListAreaObj( Kan01, -2.5f, -2.8f );

		data.AddListAreaObj( coin01, -1.5f, -0.5f );
		data.AddListAreaObj( goal05, 4.5f, -2.8f );

		data.SetPlayer( char_go, -4.1f, -1.7f, FlagCharAsym );

		return data;
	}

	private AreaInfo GetAreaInfo02() {
		// First StartFH area: SetPosStartFH(-2.75) uses the same x as the player start set further
		// down.
		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

		data.SetPosStartFH( -2.75f );

		data.AddListBack( back04_11 );

		data.AddListAreaObj( gnd04_01 );
		data.AddListAreaObj( bk04_UStep2, -4.5f, -2.32f );
		data.AddListAreaObj( bk04_UStep2, 4.5f, -2.32f );
		data.AddListAreaObj( obj_board04, -4.25f, -0.7f );
		data.AddListAreaObj( obkN03, -5.0f, -2.7f, true, false );
		data.AddListAreaObj( obkN01, 5.5f, -1.2f, true, false );
		data.AddListAreaObj( objKbk01, 3.0f, -2.83f );
		data.AddListAreaObj( Kan01, 0, -2.8f );
		data.AddListAreaObj( coin01, 4f, 2.15f );
		data.AddListAreaObj( goal05, -4.2f, -2.8f );

		// One FH entry here; area 3 adds three (two dnb01, one dnb02), and areas 4 to 9 add one
		// each.
		data.AddListFH( dnb02 );

		data.SetPlayer( char_go, -2.75f, -1.2f, FlagCharAsym );

		return data;
	}

	private AreaInfo GetAreaInfo03() {
		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

		data.SetPosStartFH( -1.5f );

		data.AddListBack( back04_11 );

		data.AddListAreaObj( gnd04_01 );
		data.AddListAreaObj( bk04_UStep3, 1.0f, -1.32f );
		data.AddListAreaObj( bk04_UStep2, 4.5f, -2.32f );

		data.AddListAreaObj( obkN01, -0.5f, -2.7f, true, false );
		// Of the three obkN01 in this area, only this one passes true as its last argument.
		data.AddListAreaObj( obkN01, -2.5f, -2.7f, true, true );
		data.AddListAreaObj( obkN01, 5.5f, -1.2f, true, false );

		data.AddListAreaObj( objKbk01, 3f, -2.83f );

		data.AddListAreaObj( blk01_keys01, -5.5f, -2.45f);
		data.AddListAreaObj( key01, 5.5f, -1.5f );

		// The event object sits above the obkN01 at x -0.5.
		data.AddListAreaObj( obkNEv, -0.5f, 0.9f );
		data.AddListAreaObj( coin01, 5.5f, -2.5f );
		data.AddListAreaObj( goal05, -5.5f, -2.8f );

		data.AddListFH( dnb01 );
		data.AddListFH( dnb01 );
		data.AddListFH( dnb02 );

		data.SetPlayer( char_go, -4.75f, -1.2f, FlagCharAsym );

		return data;
	}

	private AreaInfo GetAreaInfo04() {
		// Unlike areas 2, 3 and 5, this StartFH area never calls SetPosStartFH, so the start
		// position stays as AreaInfo was constructed.
		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

		data.AddListBack( back04_12 );

		data.AddListAreaObj( bkKoujou );
		data.AddListAreaObj( gnd04_01 );
		data.AddListAreaObj( bk_04Inu, 5.55f );
		data.AddListAreaObj( obj_board04, -5.7f, -2.4f );

		data.AddListAreaObj( blk01_Non_Obj, -2f, 0.5f );
		data.AddListAreaObj( objDnb02, -2f, 1.2f );
		data.AddListAreaObj( obkK01, 4f, -2.7f, true, true );

		// Two columns of obkN04, at x -4 and x 0, spaced 1.0 apart vertically. The x -0 column
		// passes true as its last argument and starts lower, at -2.7.
		data.AddListAreaObj( obkN04, -4f, -1.7f, true, false );
		data.AddListAreaObj( obkN04, -4f, -0.7f, true, false );
		data.AddListAreaObj( obkN04, -4f, 0.3f, true, false );

		data.AddListAreaObj( obkN04, 0f, -2.7f, true, true );
		data.AddListAreaObj( obkN04, 0f, -0.7f, true, true );
		data.AddListAreaObj( obkN04, 0f, 0.3f, true, true );

		// mtr02 is added only when the current memory is mem09Mtr and CheckClearArea(4, 4) holds.
		// Both are read at build time, so a change after InitArea shows up only once
		// UpdateAreaInfo(4) rebuilds this area.
		if( SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea( 4, 4 ) ) {
			data.AddListAreaObj( mtr02, -5.5f, -0.5f, false, false );
		}


		data.AddListAreaObj( coin01, -3.2f, -0.8f );
		data.AddListAreaObj( goal05, 5.0f, -1.5f );

		data.AddListFH( dnb01 );

		data.SetPlayer( char_go, -4.75f, -1.2f, FlagCharAsym );

		return data;
	}

	private AreaInfo GetAreaInfo05() {
		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

		// The start position -2.5 matches the x of the bk04_gnd1 floor placed at (-2.5, -3.7).
		data.SetPosStartFH( -2.5f );

		data.AddListBack( back04_21 );

		data.AddListAreaObj( blk01_X_gnd, 2.5f, 1.1f );
		data.AddListAreaObj( bk04_gnd1S, -5.8f, -2.7f );
		data.AddListAreaObj( bk04_gnd1, -2.5f, -3.7f );
		data.AddListAreaObj( bk04_gnd1S, 5.8f, -4.8f );

		data.AddListAreaObj( bk04_gnd1 );
		data.AddListAreaObj( bk04Lmp, 4.6f );
		data.AddListAreaObj( bk04Saku, -6.05f, 0.49f );

		data.AddListAreaObj( obkK02, -1.0f, -2.22f, true, true );

		data.AddListAreaObj( obkK03, 3.6f, -1.65f, true, true );
		data.AddListAreaObj( obkK03, -3.95f, 0.25f, true, false );
		data.AddListAreaObj( obkK03, 2.55f, 0.25f, true, false );

		data.AddListAreaObj( obkK01, -2.5f, 1.95f, true, true );

		// Same memory and clear check as area 4, with 5 as the second argument, so this mtr02
		// appears independently of area 4's.
		if( SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea( 4, 5 ) ) {
			data.AddListAreaObj( mtr02, 5.9f, -1.26f, false, true );
		}

		data.AddListAreaObj( coin01, -3.25f, 0.5f );
		data.AddListAreaObj( goal05, 5.5f, 2.8f );

		data.AddListFH( dnb02 );

		data.SetPlayer( char_go, -4.75f, -1.2f, FlagCharAsym );

		return data;
	}

	private AreaInfo GetAreaInfo06() {
		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );
		data.AddListBack( back04_21 );

		data.AddListAreaObj( bk04Tank, 1f, -2.9f );
		data.AddListAreaObj( bk04Tank, 3f, -2.9f );
		data.AddListAreaObj( bk04Tank, 5f, -2.9f );
		data.AddListAreaObj( bk04_gnd1S, -5.8f, -1.1f );
		data.AddListAreaObj( bk04_gnd1S, 5.8f, -1.1f );

		data.AddListAreaObj( bk04_gnd1, -4.5f );
		data.AddListAreaObj( bk04_gnd1, 11f );

		data.AddListAreaObj( bk04_gnd1, -4.1f, -6.8f );

		data.AddListAreaObj( bk_hik04, -3.3f );
		data.AddListAreaObj( bk_hik04, 3.3f );

		data.AddListAreaObj( blk01_Wall_C, 0, -1.03f );

		data.AddListAreaObj( bk04Lmp, 4.6f );
		data.AddListAreaObj( bk04Saku, 1.23f, -2.5f );
		data.AddListAreaObj( bk04Saku, 1.63f, -3.61f );

		data.AddListAreaObj( obkK03, -3.3f, -1.5f, true, true );

		data.AddListAreaObj( obkR01, -5.3f, -2.22f, true, true );
		data.AddListAreaObj( obkR01, -2f, -2.22f, true, false );
		data.AddListAreaObj( obkR01, 6.17f, -2.22f, true, false );

		data.AddListAreaObj( obkK01, 1.65f, 0.5f, true, true );

		// Three stepStg05 pieces: one _02 at the lower left and two _01 higher up.
		data.AddListAreaObj( stepStg05_02, -6.5f, -2.2f );
		data.AddListAreaObj( stepStg05_01, -0.8f, 1f );
		data.AddListAreaObj( stepStg05_01, 4f, -1f );

		// While FlagImtC is set, imt01 is left out of this area entirely; rebuilding through
		// UpdateAreaInfo(6) picks up a change in the flag.
		if( !SysData.ThisData.FlagImtC ) { // 一回クリアすると消える
			data.AddListAreaObj( imt01, 5f, -2.7f );
		}
		// When the check passes, mtr02 sits at (0, 1.8), directly above the blk01_Wall_C at x 0.
		if( SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea( 4, 6 ) ) {
			data.AddListAreaObj( mtr02, 0, 1.8f, false, true );
		}
		data.AddListAreaObj( coin01, -5.8f, -3.35f );
		data.AddListAreaObj( goal05, 5.8f, 3.0f );

		data.AddListFH( dnb02 );

		data.SetPlayer( char_go, -5.5f, 2.36f, FlagCharAsym );

		return data;
	}

	private AreaInfo GetAreaInfo07() {
		// Records the memory and clear check once, so the branch below decides which objects are
		// placed.
		bool flagMetCl = false;

		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );
		data.AddListBack( back04_21 );

		data.AddListAreaObj( bk04_gnd1S, -6f, -3.7f );
		data.AddListAreaObj( bk04_gnd1S, -5.8f, -4.7f );
		data.AddListAreaObj( bk04_gnd1S, -1.3f, -2.0f );

		data.AddListAreaObj( blk01_Non_Obj, -3.6f, 0f );
		data.AddListAreaObj( blk01_Non_Obj, 1.4f, 1.2f );

		data.AddListAreaObj( bk04_gnd1S, 5.8f, -5.2f );
		data.AddListAreaObj( bk04_gnd1S, 3.2f, -6.2f );
		data.AddListAreaObj( bk04_gnd1S, 1.8f, -6.2f );
		data.AddListAreaObj( bk04_gnd1S, -1.3f, -5.2f );

		data.AddListAreaObj( bk04_gnd1, -10.8f );
		data.AddListAreaObj( blk01_X_gnd, 9.7f, 1.6f );

		data.AddListAreaObj( blk01_Wall_C, 3.4f, 4.8f );
		// The player start set at the end of this method uses this same position, (5.8, -1.74).
		data.AddListAreaObj( obj_msgObjIV, 5.8f, -1.74f );
		data.AddListAreaObj( obj_board04, -5.7f, 0.4f );

		data.AddListAreaObj( obkK04, 1f, -1.7f, true, false );
		data.AddListAreaObj( obkK04, -4.5f, -1f, true, false );

		data.AddListAreaObj( obkK04, 2.2f, 1.3f, true, true );

		data.AddListAreaObj( obkR01, -1.38f, 1.46f, true, true );
		data.AddListAreaObj( obkR01, 3.6f, 2.44f, true, true );

		data.AddListAreaObj( bk04Lmp, 1.27f, -1.72f );

		if( SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea( 4, 7 ) ) {
			flagMetCl = true;
		}

		// Both branches place mtr02 at (2.92, -2.7). Only the uncleared branch adds the key block
		// 0.2 above it and the key at (1.4, 3.25), so after a clear those two are omitted.
		if( flagMetCl ) {
			data.AddListAreaObj( mtr02, 2.92f, -2.7f, false, false );
		}
		else {
			data.AddListAreaObj( mtr02, 2.92f, -2.7f, false, false );
			data.AddListAreaObj( blk01_keys01, 2.92f, -2.5f);
			data.AddListAreaObj( key01, 1.4f, 3.25f );
		}

		// This area uses coin01EZ rather than coin01.
		data.AddListAreaObj( coin01EZ, 1.4f, 0.6f );
		data.AddListAreaObj( goal05, 5.9f, 3.45f );

		data.AddListFH( dnb01 );

		// Only area 7 passes the extra true argument to SetPlayer.
		data.SetPlayer( char_go, 5.8f, -1.74f, FlagCharAsym, true );
		return data;
	}

	private AreaInfo GetAreaInfo08() {
		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );
		data.AddListBack( back04_31 );

		data.AddListAreaObj( bk_04Inu, -5.45f, -7.9f, false, true );

		data.AddListAreaObj( bk04_UStep4DR );
		data.AddListAreaObj( bk04_UStep4DL );
		data.AddListAreaObj( bk04_UStep4DR, -8.1f, -5.1f );
		data.AddListAreaObj( bk04_gnd2, 7.8f );

		data.AddListAreaObj( blk01_Wall_C, -7.55f, 4f );
		data.AddListAreaObj( blk01_Non_Obj, 7.55f, 0.5f );
		data.AddListAreaObj( blk01_Non_Obj, -7.55f, -1.5f );

		data.AddListAreaObj( PSHai );
		data.AddListAreaObj( obj_board04, -0.4f, 2f );

		// This area checks for a different memory, mem05Nnk, and makes no CheckClearArea call. Its
		// four objUniMT form a 2 by 2 grid at x -6 and -5.1, y 2.3 and 3.25.
		if( SysData.GetMemory() == MemImgCtrl.EnMem.mem05Nnk ) {
			data.AddListAreaObj( objUniMT, -6f, 2.3f );
			data.AddListAreaObj( objUniMT, -6f, 3.25f );
			data.AddListAreaObj( objUniMT, -5.1f, 2.3f );
			data.AddListAreaObj( objUniMT, -5.1f, 3.25f );

			// イベントのメモリを表示しておく
			data.AddListAreaObj( obkNEv, 4.5f, -2f );
		}

		data.AddListAreaObj( coin01, -5.8f, 2.5f );
		data.AddListAreaObj( goal05, 5.6f, -1.2f );

		data.AddListFH( dnb01 );

		data.SetPlayer( char_go, -1.0f, 1.72f, FlagCharAsym );

		return data;
	}

	private AreaInfo GetAreaInfo09() {
		// Records the memory and clear check for area 9, decided once before the branch below.
		bool flagChangeRs = false;

		AreaInfo data = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );

		data.AddListBack( back04_31 );

		data.AddListAreaObj( bk04_gnd1S, -5.2f, -2.7f );
		data.AddListAreaObj( bk04_gnd1S, -5f, -4.7f );
		data.AddListAreaObj( blk01_Non_Obj, -6.15f, -1f );

		data.AddListAreaObj( bk04_gnd1S, 5.2f, -2.7f );
		data.AddListAreaObj( bk04_gnd1S, 5f, -4.7f );
		data.AddListAreaObj( blk01_Non_Obj, 6.15f, -1f );

		data.AddListAreaObj( bk04_gnd1 );

		data.AddListAreaObj( PSHai );
		data.AddListAreaObj( obj_board04, -5.2f, 1.1f );

		if( SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea( 4, 9 ) ) {
			flagChangeRs = true;
		}

		// Both branches add blk01_keys03 and key01 at (6, 2.7). When cleared, mtr02 moves to
		// (-2.25, -2) and kmr01 takes the spot near (-3, 0.2) that mtr02 holds otherwise.
		if( flagChangeRs ) {

			data.AddListAreaObj( mtr02, -2.25f, -2f, false, false );

			data.AddListAreaObj( blk01_keys03 );
			data.AddListAreaObj( kmr01, -3f, 0.2f );

			data.AddListAreaObj( key01, 6f, 2.7f );
		}
		else {
			data.AddListAreaObj( blk01_keys03 );

			data.AddListAreaObj( mtr02, -3f, 0.4f, false, false );
			data.AddListAreaObj( key01, 6f, 2.7f );
		}

		// Unlike the other nine areas, this one adds no goal05; ttr01 is placed instead.
		data.AddListAreaObj( ttr01, 2f, -2.2f, true, true );
		data.AddListAreaObj( coin01, -1.0f, 3.2f );

		data.AddListFH( dnb01 );

		data.SetPlayer( char_go, -2f, -2.24f, FlagCharAsym );

		return data;
	}
	#endregion

	// 面データを更新する。
	public void UpdateAreaInfo( int area ) {

		// Only areas 4 to 9 can be rebuilt; any other value, including 0 to 3 or out-of-range
		// numbers, leaves the list unchanged. InitArea must have run first, since the list indexer
		// throws if the entry does not exist. For example, UpdateAreaInfo(5) calls GetAreaInfo05
		// again, which re-evaluates CheckClearArea(4, 5) and stores the new AreaInfo at index 5.
		if( area == 4 ) {
			AreaDataList[ area ] = GetAreaInfo04();
		}
		else if( area == 5 ) {
			AreaDataList[ area ] = GetAreaInfo05();
		}
		else if( area == 6 ) {
			AreaDataList[ area ] = GetAreaInfo06();
		}
		else if( area == 7 ) {
			AreaDataList[ area ] = GetAreaInfo07();
		}
		else if( area == 8 ) {
			AreaDataList[ area ] = GetAreaInfo08();
		}
		else if( area == 9 ) {
			AreaDataList[ area ] = GetAreaInfo09();
		}
	}
}
