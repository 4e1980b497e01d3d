/*
 * Builds the ten area layouts of stage 2 as AreaInfo objects. InitArea stores the character, then
 * appends one AreaInfo per area, so a list index equals the area number. Each builder adds a
 * background, placed objects at numeric offsets (several block rows and columns come from loops),
 * optional FH entries and the player. Areas 4, 7, 8 and 9 place mtr02 only when SysData reports
 * mem09Mtr and CheckClearArea(2, area) is true. UpdateAreaInfo rebuilds exactly those four areas,
 * so that condition is checked again.
 */
using System.Collections.Generic;
using UnityEngine;

// ステージ２のエリア定義
public class StageData02 : StageDataBase
{
	// オブジェクト
	public GameObject back02_01;                // 背景１
	public GameObject back02_02;                // 背景２
	public GameObject back02_10;                // 背景１０
	public GameObject back02_11;                // 背景１１
	public GameObject bkKanban01;               // 背景:看板草
	public GameObject bkTree01;                 // 背景:森１
	public GameObject bkTree02;                 // 背景:森２
	public GameObject bkTree03;                 // 背景:森３
	public GameObject bkKoya01;                 // 背景:小屋無し
	public GameObject bkKoya02;                 // 背景:小屋あり
	public GameObject bkUfo01;                  // 背景:UFO
	public GameObject bk_hsk02;                 // 背景:花咲
	public GameObject TreeStep01;               // 背景:あし場
	/// <summary>
	/// Placed as an object in areas 0 and 7, while kbk01 is used only as an FH entry, in areas 1
	/// and 3.
	/// </summary>
	public GameObject objKbk01;                 // ココバクタ（オブジェクト)
	public GameObject bGnd;                     // 灰色地面
	/// <summary>
	/// The building block for the walls, columns and rows in areas 4, 5, 6, 8 and 9, several of
	/// them laid out by loops.
	/// </summary>
	public GameObject blk01_X;                  // ブロック
	public GameObject blk01_keys01;             // ブロック
	public GameObject blk01_keys02;             // ブロック
	public GameObject OriSw02;                  // おりてくるブロックのスイッチ２
	public GameObject OriSw03;                  // おりてくるブロックのスイッチ３
	public GameObject OriSw04;                  // おりてくるブロックのスイッチ４
	public GameObject karihura01;               // かりはら
	public GameObject bln01_R;                  // 風船
	public GameObject bln01_G;                  // 風船
	public GameObject bln01_B;                  // 風船
	/// <summary>
	/// Used only in area 3.
	/// </summary>
	public GameObject oriK;                     // 落ちてくるかぎ
	/// <summary>
	/// Placed in areas 3, 4 and 5.
	/// </summary>
	public GameObject key01;                    // かぎ（オブジェクト)
	/// <summary>
	/// Placed twice in area 4 and once each in areas 5 and 6, with the last boolean argument
	/// differing between entries.
	/// </summary>
	public GameObject okm01;                    // おかしとモンスター
	public GameObject ufo2;                     // UFO2
	public GameObject ufo01;                    // UFO1
	public GameObject ufo02;                    // UFO02
	public GameObject ufo03;                    // UFO03
	public GameObject ufo04;                    // UFO04
	public GameObject ufo05;                    // UFO05
	public GameObject ufo06;                    // UFO06
	/// <summary>
	/// Added in area 9 as a placed object, not through AddListFH.
	/// </summary>
	public GameObject ufoBB;                    // バウンドボール
	public GameObject kbk01;                    // ココバクタ
	public GameObject tgFh01;                   // たまごFH1
	public GameObject fhArpc;                   // アーパック
	public GameObject fhUsi01;                  // ウシ１
	public GameObject coin01;                   // コイン
	/// <summary>
	/// coin01EZ is placed only in area 8; every other area here uses coin01.
	/// </summary>
	public GameObject coin01EZ;                 // コイン
	public GameObject goal01;                   // ゴール1
	public GameObject goal02;                   // ゴール
	/// <summary>
	/// Used only in area 8; areas 1, 2 and 9 place no goal at all.
	/// </summary>
	public GameObject goal01g;                  // ゴール１
	public GameObject obj_board02;              // 黒板オブジェクト
	public GameObject obj_msgObjIV;             // ゲーム説明
	public GameObject bns01;                    // バナナスライダー
	public GameObject ao01;                     // アオ
	public GameObject kmr01;                    // こめ
	public GameObject czh02;                    // チューチョ
	public GameObject fhUsi02;                  // ウシ２
	public GameObject mtr02;                    // もっとステージ脱出
	// 背景追加
	public GameObject czh01;                    // チューチョ

	// キャラクター
	GameObject char_go;


	// 各エリア情報の定義
	protected override void InitArea( GameObject goChar )
	{
		// Stored before any builder runs, because each builder passes char_go to SetPlayer.
		this.char_go = goChar;
		ThisStabeNum = 0;   // ステージに入るための番号
							// エリア情報の登録
		AreaDataList.Add( GetAreaInfo00() );		// エリア０：ＵＦＯと牛
		AreaDataList.Add( GetAreaInfo01() );		// エリア１：ＵＦＯと牛２
		AreaDataList.Add( GetAreaInfo02() );		// エリア２：森ステージ
		AreaDataList.Add( GetAreaInfo03() );		// エリア３：森ステージ２
		AreaDataList.Add( GetAreaInfo04() );		// エリア４：鍵を開ける
		AreaDataList.Add( GetAreaInfo05() );		// エリア５：小屋ステージ
		AreaDataList.Add( GetAreaInfo06() );		// エリア６：小屋ステージ２
		AreaDataList.Add( GetAreaInfo07() );		// エリア７：ＵＦＯ
		AreaDataList.Add( GetAreaInfo08() );		// エリア８：ＵＦＯ２
		AreaDataList.Add( GetAreaInfo09() );		// エリア９：ＵＦＯ３

	}

	//-------
	// エリア０：ＵＦＯと牛
	AreaInfo GetAreaInfo00()
	{
		// Areas 0, 4 and 6 use OnlyChar with None, and none of them adds FH entries.
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );

		// 背景
		info.AddListBack( back02_01 );
		// 配置物
		info.AddListAreaObj(bkKoya02);                              // 背景:小屋あり
		info.AddListAreaObj(objKbk01, 1, -2.55f);                   // 看板ココバクタ
		info.AddListAreaObj(obj_msgObjIV, -4.5f, -2.55f);
		info.AddListAreaObj(obj_board02, -5f, -2.4f);
		info.AddListAreaObj(bns01, -2.5f, -2.4f);
		info.AddListAreaObj(ao01, 4f, -2.5f);
		// Five balloons in the colour order red, green, blue, red, green.
		info.AddListAreaObj(bln01_R, -5, -1);                       // 風船赤
		info.AddListAreaObj(bln01_G, -3.5f, 2.5f);                  // 風船緑
		info.AddListAreaObj(bln01_B, -1.2f, 1f);                    // 風船青
		info.AddListAreaObj(bln01_R, 2, -0.5f);                     // 風船赤
		info.AddListAreaObj(bln01_G, 4f, 1.5f);                     // 風船緑
		info.AddListAreaObj(czh01);
		info.AddListAreaObj(coin01, 0f, 0+0.8f);
		info.AddListAreaObj(goal01, 5.3f, -2.8f);

		// キャラクターの位置
		info.SetPlayer( char_go, -(4.5f), -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア１：ＵＦＯと牛２
	AreaInfo GetAreaInfo01()
	{
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

		// 背景
		info.AddListBack(back02_01);
		// 配置物
		info.AddListAreaObj( bkTree01 );            // 背景:森１
		info.AddListAreaObj( bkUfo01 );             // 背景:UFO
		info.AddListAreaObj( obj_msgObjIV, -4.5f, -2.55f );
		info.AddListAreaObj( obj_board02, -4.5f, -2.5f );
		info.AddListAreaObj( ufo02, 3, -1.2f );
		info.AddListAreaObj( czh01 );
		info.AddListAreaObj(coin01, 1.9f, 1.7f);

		info.AddListFH( kbk01 );
		info.AddListFH( kbk01 );
		info.AddListFH( fhUsi01 );


		// キャラクターの位置
		info.SetPlayer( char_go, -(4.5f), -2.55f, FlagCharAsym, false );

		return info;
	}

	//-------
	// エリア２：森ステージ
	AreaInfo GetAreaInfo02()
	{
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );
		// Only areas 2 (-2.75) and 3 (-2) set an FH start value; the other areas leave AreaInfo's
		// own value.
		info.SetPosStartFH( -2.75f );       // ジャングル開始位置
											// 背景
		info.AddListBack( back02_01 );
		// 配置物
		info.AddListAreaObj( obj_board02, -4.5f, -2.5f );
		info.AddListAreaObj(ufo02, 0, 2.5f);
		info.AddListAreaObj(ufo01, -2, 0.5f);
		info.AddListAreaObj(ufo01, 0, 0.5f);
		info.AddListAreaObj(ufo01, 2, 0.5f);
		info.AddListAreaObj(czh01);
		info.AddListAreaObj(kmr01, 4.2f, -(2.4f + 0.1f));

		info.AddListAreaObj(coin01, -5, 1);

		// ジャングルの設定(６つ)
		for (int i=0; i<3; ++i )
		{
			// Each pass adds fhUsi01 then fhArpc, so the six FH entries alternate, starting with
			// fhUsi01.
			info.AddListFH(fhUsi01);
			info.AddListFH(fhArpc);
		}

		// キャラクターの位置
		info.SetPlayer(char_go, -(4.5f), -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア３：森ステージ２
	AreaInfo GetAreaInfo03()
	{
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );
		info.SetPosStartFH( -2f );      // ジャングル開始位置
							// 背景
		info.AddListBack( back02_01 );
		// 配置物
		info.AddListAreaObj( TreeStep01 );          // 背景:足場板
		info.AddListAreaObj( obj_board02, -(4.5f - 1.5f), -2.5f );
		info.AddListAreaObj( key01, 4.5f, 1.2f);
		// y is -2.55 - 0.15 = -2.7.
		info.AddListAreaObj( oriK, -(4.5f), -2.55f - 0.15f);
		info.AddListAreaObj(czh02, 2, -2.5f + 0.14f, false, true);
		info.AddListAreaObj(czh01);
		info.AddListAreaObj(coin01, 1.5f + 1.8f, -2.55f + 3.1f);
		info.AddListAreaObj(goal01, -(4.5f), -(2.4f + 0.4f));
		// 足場
		for ( int i=0;i < 6; ++i )
			info.AddListFH(tgFh01);
		info.AddListFH(kbk01);

		// キャラクターの位置
		info.SetPlayer(char_go, (-4.5f + 1.5f), -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア４：鍵を開ける
	AreaInfo GetAreaInfo04()
	{
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );

		// 背景
		info.AddListBack( back02_01 );
		// 配置物
		info.AddListAreaObj( bkTree02 );
		info.AddListAreaObj( bkTree03 );
		info.AddListAreaObj( bk_hsk02 );
		// x -(4.5 + 1.25) = -5.75, y -(2.4 + 0.45) = -2.85.
		info.AddListAreaObj( blk01_X, -(4.5f + 1.25f), -(2.4f + 0.45f) );
		info.AddListAreaObj( blk01_keys01, -(4.5f), -(2.4f - 0.05f) );
		// The first okm01 sits at x 5 - 2.5 = 2.5 with the last argument false; the second sits at
		// 4.5 with true.
		info.AddListAreaObj( okm01, 5-2.5f, -(2.4f + 0.1f), false, false );
		info.AddListAreaObj( key01 , 3.5f, -1.5f );
		info.AddListAreaObj(okm01, 4.5f, -(2.4f + 0.1f), false, true);
		info.AddListAreaObj(czh01);
		// Same gate as the other mtr02 placements, here with CheckClearArea(2, 4);
		// UpdateAreaInfo(4) re-runs it.
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(2, 4))
			info.AddListAreaObj(mtr02, -0.7f, -2.54f, false, true);		// もっとステージ
		info.AddListAreaObj(coin01, -3, 1);
		info.AddListAreaObj( goal01, -(4.45f), -(2.4f + 0.4f) );

		// キャラクターの位置
		info.SetPlayer( char_go, -(4.5f - 2), -2.55f, FlagCharAsym, false );

		return info;
	}

	//-------
	// エリア５：小屋ステージ
	AreaInfo GetAreaInfo05()
	{
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

		// 背景
		info.AddListBack( back02_02 );
		// 配置物
		info.AddListAreaObj( bkKoya01);
		info.AddListAreaObj( obj_board02, -(1.5f + 2.5f), -(2.4f + 0.1f) );
		// Two columns of five blk01_X at x -2 and 2 (the second is the first plus 4). y = -(2.85 -
		// i*0.5) climbs from -2.85 at i=0 to -0.85 at i=4.
		for (int i = 0; i < 5; ++i)
		{
			info.AddListAreaObj(blk01_X, -(4.5f - 2.5f), -(2.4f + 0.45f - i * 0.5f));
			info.AddListAreaObj(blk01_X, -(4.5f - 2.5f) + 4, -(2.4f + 0.45f - i * 0.5f));
		}
		// Four blocks along y 3.65 - 4 = -0.35, at x 0, 0.5, 1 and 1.5.
		for ( int i=0; i<4; ++i )
			info.AddListAreaObj(blk01_X, i * 0.5f, 3.65f-4);
		// 3.15 - 4 is -0.85, and the next block's 2.65 - 4 is -1.35.
		info.AddListAreaObj(blk01_X, -(1.5f), 3.15f-4);
		info.AddListAreaObj(blk01_X, 2.5f, 2.65f-4);
		info.AddListAreaObj(blk01_keys02, -0.75f, -0.6f);
		info.AddListAreaObj(OriSw02);
		info.AddListAreaObj(key01, -4.3f, 3.3f);
		info.AddListAreaObj(okm01, 5, -(2.4f + 0.1f), false, true);
		info.AddListAreaObj( czh01 );
		// Coin x is -(1.5 - 1) + 6 = 5.5; the goal's x below works out to -2 + 2.25 + 1 = 1.25 at
		// y -2.8.
		info.AddListAreaObj(coin01, -(1.5f - 1 ) + 6, -2.5f);
		info.AddListAreaObj( goal01, -(4.5f - 2.5f) + 2.25f + 1, -(2.4f + 0.4f) );
		// 足場
		info.AddListFH(fhArpc);
		info.AddListFH(fhUsi01);
		info.AddListFH(fhUsi01);

		// キャラクターの位置
		info.SetPlayer(char_go, -(4.5f), -2.55f, FlagCharAsym, false);

		return info;
	}

	//-------
	// エリア６：小屋ステージ２
	AreaInfo GetAreaInfo06()
	{
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );

		// 背景
		info.AddListBack( back02_02 );
		// 配置物
		info.AddListAreaObj( obj_board02, 0, -0.6f );
		// Two columns of three blocks at x -1.5 and 1.5, rising from y -2.85 to -1.85.
		for ( int i=0; i<3; ++i )
		{
			info.AddListAreaObj( blk01_X, -(1.5f + 0), -(2.4f + 0.45f - i*0.5f) );
			info.AddListAreaObj( blk01_X, (1.5f + 0), -(2.4f + 0.45f - i*0.5f) );
		}
		// Five blocks at x -1, -0.5, 0, 0.5 and 1, all at y 2.65 - 4 = -1.35.
		for ( int i=0; i<5; ++i )
			info.AddListAreaObj( blk01_X, -(1.5f - 0.5f ) + i*0.5f, 2.65f-4);
		info.AddListAreaObj(blk01_X, -2f, -2.35f );
		info.AddListAreaObj(blk01_X, 2f, -2.35f );
		// Both switches are added with no offsets.
		info.AddListAreaObj(OriSw03);
		info.AddListAreaObj(OriSw04);
		info.AddListAreaObj(okm01, 0, -(2.4f + 0.1f), false, false);
		info.AddListAreaObj(karihura01, 4.5f, -(2.4f + 0.4f));
		info.AddListAreaObj(czh01);
		info.AddListAreaObj( coin01, 0, 3.1f );
		info.AddListAreaObj(goal01, -(4.5f), -(2.4f + 0.4f));
		// キャラクターの位置
		info.SetPlayer(char_go, (2.5f+0.5f), -2.55f, FlagCharAsym, true);

		return info;
	}

	//-------
	// エリア７：ＵＦＯ
	AreaInfo GetAreaInfo07()
	{
		// Areas 7, 8 and 9 use StartFH with None and add no FH entries.
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.None );

		// 背景
		info.AddListBack( back02_10 );
		// 配置物
		info.AddListAreaObj( objKbk01, 4.5f, -2.55f );       // 看板ココバクタ
		// Seven ufo03 at x -3 to 3 in steps of 1, all at y 1.5.
		for ( int i = 0; i < 7; ++i )
			info.AddListAreaObj( ufo03, -3 + 1 * i, 1.5f );
		info.AddListAreaObj( ufo2, 2.5f, -0.7f );
		info.AddListAreaObj(ufo2, -2.5f, -0.7f);
		// fhUsi02 is added as a placed object, not through AddListFH.
		info.AddListAreaObj(fhUsi02);
		info.AddListAreaObj(czh01);
		// mtr02 gate for area 7; UpdateAreaInfo(7) rebuilds this area so the check runs again.
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(2, 7))
			info.AddListAreaObj(mtr02, -0.7f, -2.54f, false, true);		// もっとステージ
		info.AddListAreaObj(coin01, 4.5f, -(2.4f - 0.9f));
		info.AddListAreaObj( goal02, -(4.5f ), 1.5f + 1.2f );

		// キャラクターの位置
		info.SetPlayer( char_go, -(4.5f + 0.5f), -2.55f, FlagCharAsym, false );

		return info;
	}

	//-------
	// エリア８：ＵＦＯ２
	AreaInfo GetAreaInfo08()
	{
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.None );

		// 背景
		info.AddListBack( back02_10 );
		// 配置物
		info.AddListAreaObj( bkKanban01 );       // 背景:看板草
		info.AddListAreaObj( obj_board02, 2 ,-2.5f);
		// The top row at y 2.2 is written out by hand: ufo06 at -3 and 0, ufo05 at the other five
		// positions.
		info.AddListAreaObj( ufo06, -3, 2.2f );     // UFO6
		info.AddListAreaObj( ufo05, -2, 2.2f );     // UFO5
		info.AddListAreaObj( ufo05, -1, 2.2f );     // UFO5
		info.AddListAreaObj( ufo06, 0, 2.2f );      // UFO6
		info.AddListAreaObj( ufo05, 1, 2.2f );      // UFO5
		info.AddListAreaObj( ufo05, 2, 2.2f );      // UFO5
		info.AddListAreaObj( ufo05, 3, 2.2f );      // UFO5
													// 一行目
		for ( int i=0;i<7; ++i )
			info.AddListAreaObj( ufo04, -3 + 1 * i, 1.6f );
		// The bottom row at y 1.0: ufo05 at -3, 0 and 3, ufo01 between them.
		info.AddListAreaObj( ufo05, -3, 1f );       // UFO5
		info.AddListAreaObj( ufo01, -2, 1f );       // UFO1
		info.AddListAreaObj( ufo01, -1, 1f );       // UFO1
		info.AddListAreaObj( ufo05, 0, 1f );        // UFO5
		info.AddListAreaObj( ufo01, 1, 1f );        // UFO1
		info.AddListAreaObj( ufo01, 2, 1f );        // UFO1
		info.AddListAreaObj( ufo05, 3, 1f );        // UFO5

		// Six blk01_X in three pairs 0.5 apart at y -1.9, centred near x -4, 0 and 4.
		info.AddListAreaObj( blk01_X, -4.25f, -1.9f );  // 銀星座（左４）
		info.AddListAreaObj( blk01_X, -3.75f, -1.9f );  // 銀星座（左３）
		info.AddListAreaObj( blk01_X, -0.25f, -1.9f );  // 銀星座（左２）
		info.AddListAreaObj( blk01_X, 0.25f, -1.9f );   // 銀星座（左１）
		info.AddListAreaObj( blk01_X, 3.75f, -1.9f );   // 銀星座（右１）
		info.AddListAreaObj( blk01_X, 4.25f, -1.9f );   // 銀星座（右２）
		info.AddListAreaObj( ufo2, -4, -2 );
		info.AddListAreaObj(czh01);
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(2, 8))
			info.AddListAreaObj(mtr02, 4, -2.54f, false, true);		// もっとステージ
		info.AddListAreaObj( coin01EZ, 2, -2.5f );
		info.AddListAreaObj( goal01g, 0, 1.5f + 1.2f );

		// キャラクターの位置
		info.SetPlayer( char_go, 0, -2.55f, FlagCharAsym, false );

		return info;
	}

	//-------
	// エリア９：ＵＦＯ３
	AreaInfo GetAreaInfo09()
	{
		AreaInfo info = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.None );

		// 背景
		info.AddListBack( back02_11 );
		// 配置物
		info.AddListAreaObj( obj_board02, -5.9f, 0.25f );
		// The left wall steps right from x -6.1 to -4.35 as y falls from -0.5 to -3; the right
		// wall below mirrors it with positive x.
		info.AddListAreaObj( blk01_X, -6.1f, -0.5f );   // 壁ブロック左
		info.AddListAreaObj( blk01_X, -5.6f, -1 );      // 壁ブロック左
		info.AddListAreaObj( blk01_X, -5.1f, -1.5f );   // 壁ブロック左
		info.AddListAreaObj( blk01_X, -4.85f, -2 );     // 壁ブロック左
		info.AddListAreaObj( blk01_X, -4.6f, -2.5f );   // 壁ブロック左
		info.AddListAreaObj( blk01_X, -4.35f, -3 );     // 壁ブロック左
		info.AddListAreaObj( blk01_X, 6.1f, -0.5f );    // 壁ブロック右
		info.AddListAreaObj( blk01_X, 5.6f, -1 );       // 壁ブロック右
		info.AddListAreaObj( blk01_X, 5.1f, -1.5f );    // 壁ブロック右
		info.AddListAreaObj( blk01_X, 4.85f, -2 );      // 壁ブロック右
		info.AddListAreaObj( blk01_X, 4.6f, -2.5f );    // 壁ブロック右
		info.AddListAreaObj( blk01_X, 4.35f, -3 );      // 壁ブロック右
		// ufoBB gets no offsets.
		info.AddListAreaObj( ufoBB );
		info.AddListAreaObj(czh01);
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(2, 9))
			info.AddListAreaObj(mtr02, 5.5f, -(0.5f - 0.45f ), false, true);		// もっとステージ
		info.AddListAreaObj(coin01, 3.5f, -3.3f );

		// キャラクターの位置
		info.SetPlayer( char_go, -5.5f, -0.1f, FlagCharAsym, false );

		return info;
	}

	//===========================================
	// エリア情報の書き換え

	public void UpdateAreaInfo( int area )
	{
		// Only the four areas with a conditional mtr02 are rebuilt; any other value leaves the
		// list unchanged. InitArea must have run first, or the List indexer throws
		// ArgumentOutOfRangeException.
		switch( area ) {
			case 4:
				AreaDataList[area] = GetAreaInfo04();
				break;
			case 7:
				AreaDataList[area] = GetAreaInfo07();
				break;
			case 8:
				AreaDataList[area] = GetAreaInfo08();
				break;
			case 9:
				AreaDataList[area] = GetAreaInfo09();
				break;
		}
	}



	//===========================================
	// メンバ変数

	public List<AreaInfo> AreaDataList = new List<AreaInfo>();

	//===========================================
	// ゲッター関係
	public static readonly int CountArea = 10;              // エリアの個数
}
