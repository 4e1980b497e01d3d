/*
 * Builds the ten areas of stage 7 as AreaInfo records and keeps them in AreaDataList. InitArea
 * stores the player object and appends one AreaInfo per area, built by GetAreaInfo00 to
 * GetAreaInfo09 in index order. Each builder chooses a start kind and speech-bubble type, then
 * adds a background, placed objects with offsets, bubble objects and the player start, passing
 * FlagCharAsym, which the base InitStage sets just before it calls InitArea. Areas 3, 6 and 9 add
 * mtr02 only when the selected memory and the clear progress allow it. UpdateAreaInfo rebuilds
 * just those three entries so a changed state is picked up.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 初期ステージデータ (第７話)
/// </summary>
public class StageData07 : StageDataBase
{
    /// <summary>
    /// Equals the number of entries InitArea appends, one per GetAreaInfoNN builder.
    /// </summary>
    public static readonly int CountArea = 10;  //エリア数
    /// <summary>
    /// Set by InitArea and passed to SetPlayer by every builder, so UpdateAreaInfo also needs
    /// InitArea to have run first.
    /// </summary>
    private GameObject char_go;                 //プレイヤーゲームオブジェクト


    //########## エディタにて指定 ##########
    //【背景】
    public GameObject back07_01, back07_11, back07_21, back07_31;

    //【エフェクト】
    public GameObject PS_rain;

    //【地形】
    public GameObject bk07_Agnd01, bk07_Agnd21;     // 地面
    public GameObject bk07_Agnd02;
    public GameObject ground1_0;                    // 地面
    public GameObject bk07_Btw01, bk07_Btw02, bk07_Btw03;  //遠景の塔
    public GameObject bk03BMt;                      // 奈落
    public GameObject bk07_E05;                     // 遠景
    public GameObject bk07_09A2;                    // 遠景
    public GameObject bk07_10gnd;                   // 地面

    //【障害物】
    public GameObject TreeStep01;   // 木の枝
    public GameObject bkKOKOMADE;   // ここまで
    public GameObject objKbk01PA1, objKbk01PA2, objKbk01PA3, objKbk01PA4;                         // 段差
    public GameObject bBall01PA2, oblTbo, togeLongB;

    public GameObject bk07_GrsH1, bk07_GrsV1, bk07_GrsNRR, bk07_GrsS1;

    //【ワープゾーン】
    public GameObject WarpZone02_B;  //ワープゾーン
    /// <summary>
    /// The single exit paired with both WarpZone02_B copies in area 4.
    /// </summary>
    public GameObject warpExit;

    //【ふきだし】
    public GameObject bk07_07_pmd;

    //【ふきだしオブジェ】
    public GameObject kbk01PA1, kbk01PA2, kbk01PA3, kbk01PA4;
    public GameObject fhPndPA1, fhPndPA2;
    public GameObject fhMmtPA1, fhMmtPA2, fhMmtPA3;
    public GameObject fhSkbnPA2;
    public GameObject fhArpcPA3;
    public GameObject fhUsi01PA4;
    /// <summary>
    /// Used only as a bubble, in areas 6 and 9.
    /// </summary>
    public GameObject fhHnm7s;

    //【アイテム】
    public GameObject coin01, coin01EZ;  //コイン

    //【ゴール】
    public GameObject goal09;   // ゴール
    /// <summary>
    /// goal09a is placed in areas 1, 2, 5 and 8; goal09 is placed in areas 0, 4, 6 and 7.
    /// </summary>
    public GameObject goal09a;   // ゴール  

    //【ボード】
    public GameObject obj_board07;
    public GameObject obj_msgObjIV;

    //【ブロック】
    public GameObject blk01_Non_Obj;

    /// <summary>
    /// Placed only in area 2, once above each objKbk01PA2 at the same x.
    /// </summary>
    public GameObject efcUni;

    //【きらめき演出】
    public GameObject loopStar;

    //【記憶】
    public GameObject kmr01, kmrB01;
    public GameObject gjm03;
    /// <summary>
    /// Added only in areas 3, 6 and 9, and only when the memory is mem09Mtr and that area of stage
    /// 7 counts as cleared.
    /// </summary>
    public GameObject mtr02;
    public GameObject sgr;
    public GameObject cpn01;
    public GameObject ash01;

    //********************************


    /// <summary>
    /// エリアリスト初期化
    /// </summary>
    protected override void InitArea( GameObject goChar )
    {
        // Stored before any builder runs, because each builder hands it to SetPlayer.
        char_go = goChar;
        ThisStabeNum = 0;

        // The order of these Add calls fixes the index of each area, so area n sits at
        // AreaDataList[n] only if the list starts empty. UpdateAreaInfo depends on this when it
        // replaces indices 3, 6 and 9.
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
    //スタート(ふきだし地形単)
    private AreaInfo GetAreaInfo00()
    {
        //エリア作成
        //スタート(ふきだし地形単)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

        //【背景】
        areaInfo.AddListBack( back07_01 );

        //【地形】
        areaInfo.AddListAreaObj( bk03BMt, -5f, -2.2f );             // 奈落
        // Calls with a single number give only the first coordinate. How the other one is set is
        // left to AddListAreaObj.
        areaInfo.AddListAreaObj( bk07_Btw01, 3f );                  // 遠景
        areaInfo.AddListAreaObj( ground1_0, -10f );                  // 地面
        areaInfo.AddListAreaObj( bk07_Agnd01, 4.5f );

        //【障害物】
        areaInfo.AddListAreaObj( obj_board07, -4.5f, -2.72f );
        // The steps form two columns at x -5.5 and -3.5 with a centre pair at -5 and -4. They rise
        // by 1.03 per row: -2.75, then -1.72, then -0.69.
        areaInfo.AddListAreaObj( objKbk01PA1, -5.5f, -2.75f );
        areaInfo.AddListAreaObj( objKbk01PA1, -3.5f, -2.75f );
        areaInfo.AddListAreaObj( objKbk01PA2, -5.4f, -1.72f );
        areaInfo.AddListAreaObj( objKbk01PA2, -3.6f, -1.72f );
        areaInfo.AddListAreaObj( objKbk01PA3, -5f, -0.69f );
        areaInfo.AddListAreaObj( objKbk01PA1, -4f, -0.69f );
        areaInfo.AddListAreaObj( objKbk01PA3, 2.9f, -2.4f );
        areaInfo.AddListAreaObj( objKbk01PA1, 3.1f, -1.37f );
        areaInfo.AddListAreaObj( coin01, 5f, 2.9f );

        //【ゴール】
        areaInfo.AddListAreaObj( goal09, 5.8f, -2.64f, false, true );

        //【ふきだし】
        areaInfo.AddListFH( kbk01PA1 );
        // Bubbles are added in list order. A prefab may appear more than once, as it does in areas
        // 2 and 7.
        areaInfo.AddListFH( kbk01PA2 );
        areaInfo.AddListFH( kbk01PA3 );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -4.5f, -2.7f, FlagCharAsym, false );

        return areaInfo;
    }

    //スタート(ふきだし地形ループ)
    private AreaInfo GetAreaInfo01()
    {
        //エリア作成
        //スタート(ふきだし地形ループ)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop );

        // Only areas 1, 2, 6 and 7 call SetPosStartFH. The value here is 4.3; the others use 5, 3
        // and -4.5.
        areaInfo.SetPosStartFH( 4.3f );

        //【背景】
        areaInfo.AddListBack( back07_01 );

        //【地形】
        areaInfo.AddListAreaObj( bk07_Btw01, -4.5f );                   // 遠景
        // Two ground pieces are placed at different heights, -4.5 and -3.4.
        areaInfo.AddListAreaObj( bk07_Agnd01, -5.2f, -4.5f );
        areaInfo.AddListAreaObj( bk07_Agnd02, 1.8f, -3.4f );

        //【障害物】
        areaInfo.AddListAreaObj( objKbk01PA3, -5.2f, -2.1f );
        areaInfo.AddListAreaObj( objKbk01PA4, -5.2f, -1.07f );
        // The coin shares the exact position (-5.2, -2.1) of the objKbk01PA3 placed two lines
        // above.
        areaInfo.AddListAreaObj( coin01, -5.2f, -2.1f );

        //【ゴール】
        areaInfo.AddListAreaObj( goal09a, 5.8f, 3f, false, true );

        //【ふきだし】
        areaInfo.AddListFH( fhPndPA1 );
        // Eight bubble prefabs are listed, each once, which is the longest bubble list among the
        // single-add areas.
        areaInfo.AddListFH( fhPndPA2 );
        areaInfo.AddListFH( fhMmtPA1 );
        areaInfo.AddListFH( fhMmtPA2 );
        areaInfo.AddListFH( fhMmtPA3 );
        areaInfo.AddListFH( fhSkbnPA2 );
        areaInfo.AddListFH( fhArpcPA3 );
        areaInfo.AddListFH( fhUsi01PA4 );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -3.6f, -2.0f, FlagCharAsym, false );

        return areaInfo;
    }

    //スタート(ふきだし地形単)
    private AreaInfo GetAreaInfo02()
    {
        //エリア作成
        //スタート(ふきだし地形単)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

        // The area uses the Single bubble type but still sets a start position of 5.
        areaInfo.SetPosStartFH( 5f );

        //【背景】
        areaInfo.AddListBack( back07_01 );

        //【地形】
        areaInfo.AddListAreaObj( bk07_Btw01, -3.5f, -3f );                   // 遠景
        areaInfo.AddListAreaObj( bk07_Btw03, 3.5f );

        // Two branches are placed at (-3.9, -1.8) and (1.4, -2.05).
        areaInfo.AddListAreaObj( TreeStep01, -3.9f, -1.8f );

        areaInfo.AddListAreaObj( TreeStep01, 1.4f, -2.05f );

        areaInfo.AddListAreaObj( bk07_Agnd02, 4f, -3.5f );
        areaInfo.AddListAreaObj( bk07_Agnd02, 0f, -3.95f );

        //【障害物】
        areaInfo.AddListAreaObj( bBall01PA2, -4f, 0.75f );

        // Five blocks step down from (-6, 2) to (-4.5, 0.5) in 0.5 increments, next to the goal at
        // (-5.9, 0.63).
        areaInfo.AddListAreaObj( blk01_Non_Obj, -6f, 2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -5.5f, 1.5f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -5f, 1f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -5f, 0.5f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -4.5f, 0.5f );

        // Each efcUni shares its x (-2 and 1) with one objKbk01PA2 and sits higher than it.
        areaInfo.AddListAreaObj( efcUni, -2f, 1.9f );
        areaInfo.AddListAreaObj( efcUni, 1f, 1.5f );
        areaInfo.AddListAreaObj( objKbk01PA2, -2f, 0.5f );
        areaInfo.AddListAreaObj( objKbk01PA2, 1f, 0.5f );

        areaInfo.AddListAreaObj( oblTbo, 3.7f, 0.35f );
        // The board here depends on the troubleshooter setting. It is added only for mayu, and
        // areas 1 and 9 have no board at all.
        if ( SysData.GetTroubleshooter() == Option.eTroubleshooter.mayu )
            areaInfo.AddListAreaObj( obj_board07, -3.32f, -2.95f );

        areaInfo.AddListAreaObj( coin01, 6.1f, 3.6f );

        //【ゴール】
        areaInfo.AddListAreaObj( goal09a, -5.9f, 0.63f, false, false );

        //【ふきだし】
        areaInfo.AddListFH( fhSkbnPA2 );
        // fhSkbnPA2 is listed twice, giving three bubble entries from two prefabs.
        areaInfo.AddListFH( fhSkbnPA2 );
        areaInfo.AddListFH( fhUsi01PA4 );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -4f, 1.95f, FlagCharAsym, false );

        return areaInfo;
    }

    //スタート(ふきだし地形ナシ)
    private AreaInfo GetAreaInfo03()
    {
        //エリア作成
        //スタート(ふきだし地形ナシ)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.None );

        //【背景】
        areaInfo.AddListBack( back07_01 );

        //【地形】
        areaInfo.AddListAreaObj( bk07_Btw02, -3f );                   // 遠景
        areaInfo.AddListAreaObj( bk07_Btw03, 6f );

        // The ground and a branch are stacked at the left edge near x -6.8 and -6.9.
        areaInfo.AddListAreaObj( bk07_Agnd01, -6.8f, -3.5f );
        areaInfo.AddListAreaObj( TreeStep01, -6.9f, -1.7f );

        //【障害物】
        areaInfo.AddListAreaObj( blk01_Non_Obj, -4.5f, -1.9f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -5f, -1.4f );

        areaInfo.AddListAreaObj( togeLongB, -1f, -3f );

        areaInfo.AddListAreaObj( bBall01PA2, -3.6f, -1.78f );
        areaInfo.AddListAreaObj( obj_board07, -5.6f, -1.02f );

        // CheckClearArea(7, 3) is false while the newest point reached is stage 7 area 3 or
        // earlier. For example, with NewStage 7 and NewArea 3 the check fails and mtr02 is not
        // added.
        if ( SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea( 7, 3 ) )
            areaInfo.AddListAreaObj( mtr02, -4.33f, 0.27f, false, false );
        // sgr is added with no position arguments and unconditionally, unlike mtr02 above it.
        areaInfo.AddListAreaObj( sgr );

        //【ふきだし】
        // - 無し

        //【アイテム】
        areaInfo.AddListAreaObj( coin01, 4.5f, 0.35f );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -5.6f, -1f, FlagCharAsym, false );

        return areaInfo;
    }

    //スタート(キャラのみ単)
    private AreaInfo GetAreaInfo04()
    {
        //エリア作成
        //スタート(キャラのみ単)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartChar, AreaInfo.eAreaFHType.None );

        //【背景】
        areaInfo.AddListBack( back07_11 );

        //【地形】
        areaInfo.AddListAreaObj( bk07_GrsH1, -1.4f, 1.7f );

        areaInfo.AddListAreaObj( bk07_GrsH1, 3f, -0.1f );

        areaInfo.AddListAreaObj( bk07_GrsS1, -5.8f, 1.8f );

        areaInfo.AddListAreaObj( bk07_GrsNRR, -5.6f, -5f );

        // Five blocks run across near y -2.7, from x -2.7 to 5.4.
        areaInfo.AddListAreaObj( blk01_Non_Obj, -2.7f, -2.6f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -1f, -2.8f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 1.2f, -2.7f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 3.5f, -2.8f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 5.4f, -2.9f );

        //【障害物】
        areaInfo.AddListAreaObj( obj_board07, -3.5f, 2.47f );

        //【きらめき演出】
        areaInfo.AddListAreaObj( loopStar, -1.5f, 2.5f );

        //【記憶】
        areaInfo.AddListAreaObj( kmr01, -4.15f, -2.4f );
        areaInfo.AddListAreaObj( kmrB01, -5.5f, -2.2f );

        //【ワープ】
        areaInfo.AddListAreaObj( WarpZone02_B, -3.5f, -3.5f );
        // Two warp zones at x -3.5 and -1.9 share the one exit at (-5.7, 3), which is close to the
        // player start at (-4.7, 2.5).
        areaInfo.AddListAreaObj( WarpZone02_B, -1.9f, -3.5f );
        areaInfo.AddListAreaObj( warpExit, -5.7f, 3f );

        //【アイテム】
        areaInfo.AddListAreaObj( coin01, -4.8f, 1.22f );

        //【ゴール】
        areaInfo.AddListAreaObj( goal09, 5.4f, -2.36f, false, true );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -4.7f, 2.5f, FlagCharAsym, false );

        return areaInfo;
    }

    //スタート(ふきだし地形単)
    private AreaInfo GetAreaInfo05()
    {
        //エリア作成
        //スタート(ふきだし地形単)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

        //【背景】
        areaInfo.AddListBack( back07_11 );

        //【地形】
        areaInfo.AddListAreaObj( bk07_E05 );

        areaInfo.AddListAreaObj( bk07_GrsH1, -1.5f, -3.5f );

        areaInfo.AddListAreaObj( bk07_GrsV1, 2.6f, 0f );
        areaInfo.AddListAreaObj( bk07_GrsV1, -2.6f, 0f );
        areaInfo.AddListAreaObj( bk07_GrsV1, -2.6f, 3.4f );

        // Two blocks at (4, 1.9) and (4.5, 1.4) sit under the player start at (4, 2.42).
        areaInfo.AddListAreaObj( blk01_Non_Obj, 4f, 1.9f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 4.5f, 1.4f );

        // This row at y -2 runs from x 2.5 to -2.5 in 0.5 steps, leaving a gap at x -0.5.
        areaInfo.AddListAreaObj( blk01_Non_Obj, 2.5f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 2f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 1.5f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 1f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 0.5f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 0f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -1f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -1.5f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -2f, -2f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -2.5f, -2f );

        // Three blocks rise from (-6.3, -2.5) to (-3.2, -1), leading toward the goal at (-5.5,
        // 1.6).
        areaInfo.AddListAreaObj( blk01_Non_Obj, -6.3f, -2.5f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -4.8f, -1.5f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -3.2f, -1f );

        //【障害物】
        areaInfo.AddListAreaObj( obj_board07, 2.7f, 2.26f );

        //【きらめき演出】
        areaInfo.AddListAreaObj( loopStar, 4f, 2.4f );

        //【記憶】
        areaInfo.AddListAreaObj( kmrB01, -4.8f, -0.96f );

        // The steps form a three-column grid at x -1.8, -0.6 and 0.6, with rows at y -1.2, -0.25,
        // 0.9 and 1.95. Each column mixes PA1, PA2 and PA3.
        areaInfo.AddListAreaObj( objKbk01PA1, -1.8f, -1.2f );
        areaInfo.AddListAreaObj( objKbk01PA2, -1.8f, -0.25f );
        areaInfo.AddListAreaObj( objKbk01PA1, -1.8f, 0.9f );
        areaInfo.AddListAreaObj( objKbk01PA2, -1.8f, 1.95f );

        areaInfo.AddListAreaObj( objKbk01PA2, -0.6f, -1.2f );
        areaInfo.AddListAreaObj( objKbk01PA3, -0.6f, -0.25f );
        areaInfo.AddListAreaObj( objKbk01PA1, -0.6f, 0.9f );
        areaInfo.AddListAreaObj( objKbk01PA3, -0.6f, 1.95f );

        areaInfo.AddListAreaObj( objKbk01PA3, 0.6f, -1.2f ); ;
        areaInfo.AddListAreaObj( objKbk01PA1, 0.6f, -0.25f );
        areaInfo.AddListAreaObj( objKbk01PA2, 0.6f, 0.9f );
        areaInfo.AddListAreaObj( objKbk01PA1, 0.6f, 1.95f );

        //【アイテム】
        areaInfo.AddListAreaObj( coin01, -2f, -1.4f );

        //【ゴール】
        areaInfo.AddListAreaObj( goal09a, -5.5f, 1.6f, false, false );

        //【ふきだし】
        for ( int i = 0; i < 3; i++ )
        {
            // The loop adds the pair three times, giving six entries that alternate fhMmtPA1 and
            // fhMmtPA2.
            areaInfo.AddListFH( fhMmtPA1 );
            areaInfo.AddListFH( fhMmtPA2 );
        }

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, 4f, 2.42f, FlagCharAsym, true );

        return areaInfo;
    }

    //スタート(キャラのみループ)
    private AreaInfo GetAreaInfo06()
    {
        //エリア作成
        //スタート(キャラのみループ)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartChar, AreaInfo.eAreaFHType.Loop );

        // This area is the character-only start that still sets a bubble start position, here 3.
        areaInfo.SetPosStartFH( 3f );

        //【背景】
        areaInfo.AddListBack( back07_11 );

        //【地形】
        areaInfo.AddListAreaObj( bk07_GrsS1, -5.8f, 1.8f );

        areaInfo.AddListAreaObj( bk07_GrsH1, -1.4f, 1.7f );
        areaInfo.AddListAreaObj( bk07_GrsS1, 5.1f, -0.5f );
        areaInfo.AddListAreaObj( bk07_GrsH1, 0f, -2.5f );

        //【障害物】
        areaInfo.AddListAreaObj( obj_board07, -3.7f, 2.47f );
        areaInfo.AddListAreaObj( objKbk01PA1, 1f, 2.45f );

        //【表示物】
        areaInfo.AddListAreaObj( cpn01, 0f, 2.28f, false, true );
        areaInfo.AddListAreaObj( cpn01, 4.55f, 0.58f, false, true );
        areaInfo.AddListAreaObj( cpn01, -3f, -1.92f, false, true );

        //【障害物】
        areaInfo.AddListAreaObj( blk01_Non_Obj, -5f, -2f );

        //【記憶】
        if ( SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea( 7, 6 ) )
            areaInfo.AddListAreaObj( mtr02, -5.5f, 3.1f, false, false );

        //【アイテム】
        areaInfo.AddListAreaObj( coin01EZ, -5f, -0.7f );

        //【ゴール】
        areaInfo.AddListAreaObj( goal09, -2.25f, -1.99f, false, true );

        //【ふきだし】
        areaInfo.AddListFH( fhHnm7s );
        // Two bubble prefabs, fhHnm7s then kbk01PA1, are listed once each.
        areaInfo.AddListFH( kbk01PA1 );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -4.7f, 2.5f, FlagCharAsym, false );

        return areaInfo;
    }

    //スタート(ふきだし地形単固定)
    private AreaInfo GetAreaInfo07()
    {
        //エリア作成
        //スタート(ふきだし地形単固定)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single );

        // The only negative bubble start position, -4.5, which lies near the player start at x -6.
        areaInfo.SetPosStartFH( -4.5f );

        //【背景】
        areaInfo.AddListBack( back07_21 );

        //【地形】
        areaInfo.AddListAreaObj( bk07_Agnd21 );

        //【障害物】
        areaInfo.AddListAreaObj( obj_board07, -3.7f, -2.22f );

        //【きらめき演出】
        areaInfo.AddListAreaObj( loopStar, -1.2f, -2.1f );

        //【表示物】
        areaInfo.AddListAreaObj( bk07_07_pmd );

        //【障害物】
        areaInfo.AddListAreaObj( TreeStep01, 0f, -3.1f );

        //【記憶】
        areaInfo.AddListAreaObj( gjm03, 1.95f, -0.8f, false, true );

        //【アイテム】
        areaInfo.AddListAreaObj( coin01, -3f, 2.6f );

        //【ゴール】
        areaInfo.AddListAreaObj( goal09, 5.5f, -2.5f, false, true );

        //【ふきだし】
        areaInfo.AddListFH( kbk01PA1 );
        areaInfo.AddListFH( kbk01PA2 );
        // kbk01PA2 is listed twice after kbk01PA1, giving three bubble entries.
        areaInfo.AddListFH( kbk01PA2 );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -6f, -1.5f, FlagCharAsym, false );

        return areaInfo;
    }

    //スタート(キャラのみ固定)
    private AreaInfo GetAreaInfo08()
    {
        //エリア作成
        //スタート(キャラのみ固定)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None );

        //【背景】
        areaInfo.AddListBack( back07_01 );

        //【エフェクト】
        areaInfo.AddListAreaObj( PS_rain );

        //【地形】
        areaInfo.AddListAreaObj( bk07_09A2 );

        //【きらめき演出】
        areaInfo.AddListAreaObj( loopStar, 0f, 3f );

        //【障害物】
        areaInfo.AddListAreaObj( obj_board07, 4.5f, -1.16f );

        //【記憶】
        areaInfo.AddListAreaObj( kmrB01, 1.25f, -1.37f );

        //【障害物】
        areaInfo.AddListAreaObj( blk01_Non_Obj, -6.5f, 0f );
        // Three blocks at y 0, from x -6.5 to -5.5, lie under the player start (-5.75, 0.9). Four
        // blocks at y -1.95, from 4.5 to 6, lie under the coin and the goal.
        areaInfo.AddListAreaObj( blk01_Non_Obj, -6f, 0f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, -5.5f, 0f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 6f, -1.95f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 5.5f, -1.95f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 5f, -1.95f );
        areaInfo.AddListAreaObj( blk01_Non_Obj, 4.5f, -1.95f );

        //【アイテム】
        areaInfo.AddListAreaObj( coin01, 6f, -1.4f );

        //【ゴール】
        areaInfo.AddListAreaObj( goal09a, 5.5f, -1.35f, false, true );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -5.75f, 0.9f, FlagCharAsym, false );

        return areaInfo;
    }

    //スタート(キャラのみループ)
    private AreaInfo GetAreaInfo09()
    {
        //エリア作成
        //スタート(キャラのみループ)
        AreaInfo areaInfo = new AreaInfo( AreaInfo.eKindArea.StartChar, AreaInfo.eAreaFHType.Loop );

        //【背景】
        areaInfo.AddListBack( back07_31 );

        //【エフェクト】
        areaInfo.AddListAreaObj( PS_rain );

        //【地形】
        areaInfo.AddListAreaObj( bk07_10gnd );

        //【表示物】
        areaInfo.AddListAreaObj( ash01, 4f, -1.05f, false, true );

        //【記憶】
        if ( SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea( 7, 9 ) )
            areaInfo.AddListAreaObj( mtr02, -5.05f, -1f, false, false );

        //【アイテム】
        areaInfo.AddListAreaObj( coin01, 4f, -1.5f );

        //【ふきだし】
        areaInfo.AddListFH( fhHnm7s );

        //【プレイヤー座標】
        areaInfo.SetPlayer( char_go, -5f, -1.08f, FlagCharAsym, false );

        return areaInfo;
    }

    //エリア情報更新
    public void UpdateAreaInfo(int area)
    {
        // Only indices 3, 6 and 9 are rebuilt, since their mtr02 placement depends on state. Any
        // other value does nothing. The list must already be filled by InitArea, or the indexer
        // throws ArgumentOutOfRangeException.
        if ( area == 3 )
        {
            // The entry is replaced by a fresh build, which re-evaluates SysData.GetMemory and
            // CheckClearArea. The old AreaInfo is discarded from the list.
            AreaDataList[area] = GetAreaInfo03();
        } else if ( area == 6 )
        {
            AreaDataList[area] = GetAreaInfo06();
        } else if ( area == 9 )
        {
            AreaDataList[area] = GetAreaInfo09();
        }
    }

    //###################################
    //  ##  手動で配置  ##
    //###################################
    public List<AreaInfo> AreaDataList = new List<AreaInfo>();
}
