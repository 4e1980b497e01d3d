/*
 * Builds the ten areas of a stage as AreaInfo objects from the prefab references held in its
 * public fields. InitArea stores the player object and then calls the ten GetAreaInfo builders in
 * order, so each area's index in AreaDataList matches the number in its builder's name. Each
 * builder creates an AreaInfo with an area kind and an FH type. It then adds a background,
 * scenery, a coin, a goal and any FH entries, and places the player through the stored character.
 * UpdateAreaInfo later rebuilds areas 5, 8 and 9 in place, which re-runs the memory and clear-area
 * checks that decide whether mtr02 appears in areas 5 and 9.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
 
using NS_AreaInfo;
 
public class StageData03 : StageDataBase
{ 
	/// <summary>
	/// Equals the number of builders InitArea adds, ten, covering indices 0 through 9 of
	/// AreaDataList.
	/// </summary>
	public static readonly int CountArea = 10;
	
	/// <summary>
	/// back03_01 is the background for areas 0 to 5, and back03_11 for areas 6 to 9.
	/// </summary>
	public GameObject back03_01;
	public GameObject back03_11;
	
	public GameObject bk03CCt;
	public GameObject bk03BBuil01;
	public GameObject bk03BMt;
	public GameObject bk03Gt01;
	public GameObject bk03BTkm;
	public GameObject bk03BRtg;
	
	public GameObject gnd03_01;
	public GameObject gnd03_02;
	public GameObject gnd03_03;
	public GameObject gnd03_04;
	
	public GameObject Bike01;
	public GameObject Bike02;
	public GameObject Car01;
	
	public GameObject stepMvStg03_01;
	public GameObject stepMvStg03_02;
	
	public GameObject objKbk01;
	public GameObject blk01_Wall_A;
	public GameObject blk01_Wall_B;
	public GameObject blk01_Wall_C;
	public GameObject blk01_Wall_D;
	
	public GameObject bk03_gt_L;
	public GameObject bk03_gt_R;
	
	public GameObject objDkE;
	public GameObject blk01_Non_Obj;
	public GameObject blk01_Ori;
	public GameObject kbk01;
	public GameObject blks_AKa;
	public GameObject blks_Ao;
	public GameObject blks_Dai;
	public GameObject blks_Ki;
	public GameObject blks_Mid;
	public GameObject blks_Miz;
	public GameObject blks_Mur;
	public GameObject fhHnm;
	/// <summary>
	/// InitArea fills this in builder order, so entry n is the result of GetAreaInfo0n, and
	/// UpdateAreaInfo replaces entries by that same index.
	/// </summary>
	public List<AreaInfo> AreaDataList = new List<AreaInfo>();
	
	public GameObject coin01;
	public GameObject goal01g;
	public GameObject goal03g;
	public GameObject goal04g;
	
	public GameObject obj_board03;
	
	public GameObject obj_msgObjIV;
	
	public GameObject kmr01;
	public GameObject rtgB;
	public GameObject egt01;
	public GameObject rtg;
	public GameObject mtr02;
	
	/// <summary>
	/// Set by InitArea and read by every builder's SetPlayer call, so no builder should run before
	/// InitArea has stored it.
	/// </summary>
	GameObject char_go;

	protected override void InitArea(GameObject goChar)
	{
		char_go = goChar;
		this.ThisStabeNum = 0;
		
		// Order matters here: each Add appends, so calling the builders out of sequence would
		// break the index-to-area match that UpdateAreaInfo depends on.
		AreaDataList.Add(GetAreaInfo00());
		AreaDataList.Add(GetAreaInfo01());
		AreaDataList.Add(GetAreaInfo02());
		AreaDataList.Add(GetAreaInfo03());
		AreaDataList.Add(GetAreaInfo04());
		AreaDataList.Add(GetAreaInfo05());
		AreaDataList.Add(GetAreaInfo06());
		AreaDataList.Add(GetAreaInfo07());
		AreaDataList.Add(GetAreaInfo08());
		AreaDataList.Add(GetAreaInfo09());
	}
	
	AreaInfo GetAreaInfo00()
	{
		// Area 0 is the only OnlyChar area. It uses FH type None, so it adds no FH entry and sets
		// no FH start position.
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.OnlyChar, AreaInfo.eAreaFHType.None);
		AreaData.AddListBack(back03_01);
		
		AreaData.AddListAreaObj(gnd03_02);
		
		AreaData.AddListAreaObj(bk03Gt01, 1.0f, -0.2f);
		AreaData.AddListAreaObj(bk03CCt, -5.0f, 3.1f);
		
		AreaData.AddListAreaObj(obj_board03, -1.0f, -1.77f);
		
		// The same objKbk01 prefab is added four times, and each call makes a separate entry with
		// its own argument pair.
		AreaData.AddListAreaObj(objKbk01, -5.3f, -0.75f);
		AreaData.AddListAreaObj(objKbk01, -5.8f, -1.77f);
		AreaData.AddListAreaObj(objKbk01, -4.78f, -1.77f);
		AreaData.AddListAreaObj(objKbk01, 5.0f, -2.55f);
		
		AreaData.AddListAreaObj(coin01, -5.3f, 1.2f);
		
		AreaData.AddListAreaObj(goal03g, 1.0f, -1.7f);
		
		AreaData.SetPlayer(char_go, -3.7f, -1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo01()
	{
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		// Only areas 1, 6 and 8 call SetPosStartFH; the other StartFH areas do not set it in this
		// class.
		AreaData.SetPosStartFH(-2.5f);
		
		AreaData.AddListBack(back03_01);
		AreaData.AddListAreaObj(bk03BMt, 4.0f, false, true);
		
		AreaData.AddListAreaObj(gnd03_02, -4.0f);
		AreaData.AddListAreaObj(gnd03_01, 7.2f, false, true);
		
		AreaData.AddListAreaObj(bk03Gt01, -3.0f, -0.2f);
		AreaData.AddListAreaObj(bk03Gt01, 5.0f, -0.2f);
		AreaData.AddListAreaObj(bk03CCt, -3.0f, 3.1f);
		
		AreaData.AddListAreaObj(coin01, 5.0f, 1.0f);
		
		AreaData.AddListAreaObj(goal03g, 1.0f, -1.7f);
		
		// A single kbk01 FH entry goes with the Single FH type, and areas 2 and 6 use the same
		// pairing.
		AreaData.AddListFH(kbk01);
		
		AreaData.SetPlayer(char_go, -4.5f, -1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo02()
	{
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		
		AreaData.AddListBack(back03_01);
		AreaData.AddListAreaObj(bk03BMt, -4.0f);
		AreaData.AddListAreaObj(gnd03_01, -7.0f);
		AreaData.AddListAreaObj(gnd03_01, 7.0f, false, true);
		
		AreaData.AddListAreaObj(bk03Gt01, -5.0f, -0.2f);
		AreaData.AddListAreaObj(bk03CCt, -1.0f, 3.1f);
		
		AreaData.AddListAreaObj(obj_board03, 4.7f, -1.77f);
		
		// Two stepMvStg03_01 entries and one stepMvStg03_02 entry take first arguments -2, 0 and
		// 2, while their second arguments rise from -3.2 to 1.7.
		AreaData.AddListAreaObj(stepMvStg03_01, -2.0f, -3.2f);
		AreaData.AddListAreaObj(stepMvStg03_01, 0f, -1.2f);
		AreaData.AddListAreaObj(stepMvStg03_02, 2.0f, 1.7f);
		
		AreaData.AddListAreaObj(coin01, 5.5f, 2.0f);
		
		AreaData.AddListAreaObj(goal03g, 0f, -1.0f);
		
		AreaData.AddListFH(kbk01);
		
		AreaData.SetPlayer(char_go, -4.7f, -1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo03()
	{
		// Loop areas 3 and 4 add the same seven blks_ FH entries. Areas 5 and 8 repeat that list
		// even though their FH type is Single.
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);
		
		AreaData.AddListBack(back03_01);
		
		AreaData.AddListAreaObj(gnd03_03);
		AreaData.AddListAreaObj(bk03Gt01, -4.5f, -0.55f);
		AreaData.AddListAreaObj(bk03Gt01, 4.5f, -0.55f);
		AreaData.AddListAreaObj(bk03CCt, 1f, 3.1f);
		
		AreaData.AddListAreaObj(obj_board03, 0f, -2.18f);
		
		AreaData.AddListAreaObj(blk01_Wall_A, -2.55f, -0.44f);
		AreaData.AddListAreaObj(blk01_Wall_A, 3.55f, -0.44f);
		
		// Six objKbk01 entries form rows of three, two and one. The -2.1 row uses -3.9, -4.95 and
		// -6, the -1.16 row drops -6, and the -0.1 row keeps only -3.9.
		AreaData.AddListAreaObj(objKbk01, -3.9f, -2.1f);
		AreaData.AddListAreaObj(objKbk01, -4.95f, -2.1f);
		AreaData.AddListAreaObj(objKbk01, -6f, -2.1f);
		
		AreaData.AddListAreaObj(objKbk01, -3.9f, -1.16f);
		AreaData.AddListAreaObj(objKbk01, -4.95f, -1.16f);
		
		AreaData.AddListAreaObj(objKbk01, -3.9f, -0.1f);
		
		AreaData.AddListAreaObj(coin01, -5.8f, 0f);
		
		AreaData.AddListAreaObj(goal01g, 5.25f, -1.8f);
		
		AreaData.AddListFH(blks_AKa);
		AreaData.AddListFH(blks_Ao);
		AreaData.AddListFH(blks_Dai);
		AreaData.AddListFH(blks_Ki);
		AreaData.AddListFH(blks_Mid);
		AreaData.AddListFH(blks_Miz);
		AreaData.AddListFH(blks_Mur);
		
		AreaData.SetPlayer(char_go, 0f, -1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo04()
	{
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);
		
		AreaData.AddListBack(back03_01);
		
		AreaData.AddListAreaObj(gnd03_03);
		AreaData.AddListAreaObj(bk03Gt01, -4.5f, -0.55f);
		AreaData.AddListAreaObj(bk03Gt01, 4.5f, -0.55f);
		AreaData.AddListAreaObj(bk03CCt, 4.0f, 3.1f);
		
		AreaData.AddListAreaObj(bk03BTkm);
		
		AreaData.AddListAreaObj(blk01_Wall_B, -2.55f, -0.44f);
		// Walls B and C take the two argument pairs that area 3 gives its Wall_A entries.
		AreaData.AddListAreaObj(blk01_Wall_C, 3.55f, -0.44f);
		
		AreaData.AddListAreaObj(coin01, -5.8f, 0f);
		
		AreaData.AddListAreaObj(goal03g, 5.25f, -1.8f);
		
		AreaData.AddListFH(blks_AKa);
		AreaData.AddListFH(blks_Ao);
		AreaData.AddListFH(blks_Dai);
		AreaData.AddListFH(blks_Ki);
		AreaData.AddListFH(blks_Mid);
		AreaData.AddListFH(blks_Miz);
		AreaData.AddListFH(blks_Mur);
		
		AreaData.SetPlayer(char_go, 0f, -1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo05()
	{
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		
		AreaData.AddListBack(back03_01);
		
		AreaData.AddListAreaObj(bk03BBuil01);
		
		AreaData.AddListAreaObj(gnd03_04, -6.2f);
		AreaData.AddListAreaObj(gnd03_04, -1.8f, false, true);
		AreaData.AddListAreaObj(gnd03_04, -0.1f);
		AreaData.AddListAreaObj(gnd03_03, 9.8f, false, true);
		
		AreaData.AddListAreaObj(bk03Gt01, -1.5f, -0.55f);
		AreaData.AddListAreaObj(bk03Gt01, 5.5f, -0.55f);
		
		AreaData.AddListAreaObj(obj_board03, -6.0f, -2.18f);
		
		AreaData.AddListAreaObj(blk01_Wall_D, 3.2f, 1.2f);
		AreaData.AddListAreaObj(rtgB, 4.5f, -1.75f, false, true);
		
		// mtr02 is added only when the stored memory equals mem09Mtr and CheckClearArea(3, 5)
		// returns true. Both are read at build time, so a change after InitArea shows only once
		// UpdateAreaInfo(5) rebuilds this area.
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(3, 5)) {
			AreaData.AddListAreaObj(mtr02, 5.5f, -2.1f, false, true);
		}
		
		AreaData.AddListAreaObj(coin01, -3.5f, 2.0f);

		AreaData.AddListAreaObj(goal01g, 3.2f, 1.8f);
	
		AreaData.AddListFH(blks_AKa);
		AreaData.AddListFH(blks_Ao);
		AreaData.AddListFH(blks_Dai);
		AreaData.AddListFH(blks_Ki);
		AreaData.AddListFH(blks_Mid);
		AreaData.AddListFH(blks_Miz);
		AreaData.AddListFH(blks_Mur);
		
		AreaData.SetPlayer(char_go, -1.0f, -1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo06()
	{
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);
		AreaData.SetPosStartFH(-2.25f);
		
		// Areas 6 to 9 use the back03_11 background. Areas 6, 7 and 8 also add the bk03_gt_L and
		// bk03_gt_R pair with the same arguments.
		AreaData.AddListBack(back03_11);
		
		AreaData.AddListAreaObj(gnd03_02);
		AreaData.AddListAreaObj(bk03Gt01, 1.0f, -0.2f);
		AreaData.AddListAreaObj(bk03_gt_L, -5.75f, false, true);
		AreaData.AddListAreaObj(bk03_gt_R);
		
		AreaData.AddListAreaObj(obj_board03, 4.9f, -1.77f);
		
		AreaData.AddListAreaObj(Bike01, -4.5f, -1.7f);
		
		AreaData.AddListAreaObj(coin01, 6.1f, -2.0f);	
		AreaData.AddListAreaObj(goal04g, -1.0f, -1.78f);
	
		AreaData.AddListFH(kbk01);
		
		AreaData.SetPlayer(char_go, 4.7f, -1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo07()
	{
		// Area 7 is the only StartChar area. Like area 0, it has FH type None and adds no FH
		// entries.
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartChar, AreaInfo.eAreaFHType.None);
		
		AreaData.AddListBack(back03_11);
		
		AreaData.AddListAreaObj(gnd03_02);
		AreaData.AddListAreaObj(gnd03_01, -7f, -0.2f);
		
		AreaData.AddListAreaObj(bk03Gt01, -4f, -0.2f);
		AreaData.AddListAreaObj(bk03_gt_L, -5.75f, false, true);
		AreaData.AddListAreaObj(bk03_gt_R);
		
		AreaData.AddListAreaObj(blk01_Non_Obj, 1f, -1.47f);
		AreaData.AddListAreaObj(blk01_Non_Obj, -2.5f, -0.5f);
		
		AreaData.AddListAreaObj(objDkE, 1f, 0.5f);
		AreaData.AddListAreaObj(obj_board03, 1f, -0.8f);
		AreaData.AddListAreaObj(kmr01, -5.0f, 0.85f);
		AreaData.AddListAreaObj(Car01, 4f, -1.0f);
		
		AreaData.AddListAreaObj(coin01, -3.5f, 2.0f);
		AreaData.AddListAreaObj(goal04g, 0f, -1.78f);	
		
		AreaData.SetPlayer(char_go, -2f, -1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo08()
	{
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Single);	
		// Area 8 has the most negative FH start argument of the three areas that set one: -3.0,
		// against -2.5 and -2.25.
		AreaData.SetPosStartFH(-3.0f);
		
		AreaData.AddListBack(back03_11);
		
		AreaData.AddListAreaObj(gnd03_02);
		AreaData.AddListAreaObj(gnd03_02, -2f, -0.2f);
		AreaData.AddListAreaObj(bk03Gt01, 1f, -0.2f);
		AreaData.AddListAreaObj(bk03_gt_L, -5.75f, false, true);
		AreaData.AddListAreaObj(bk03_gt_R);
		
		AreaData.AddListAreaObj(blk01_Wall_B, -5f, 2.72f);
		AreaData.AddListAreaObj(blk01_Wall_B, -1f, 2.72f);
		
		AreaData.AddListAreaObj(objDkE, -3f, 2.5f);
		AreaData.AddListAreaObj(egt01, -4.4f, 0.7f);
		
		AreaData.AddListAreaObj(Bike02, -4.5f, -1.7f);
		
		AreaData.AddListAreaObj(coin01, -1.6f, 0.7f);
		AreaData.AddListAreaObj(goal04g, 3f, -1.78f);
		
		AreaData.AddListFH(blks_AKa);
		AreaData.AddListFH(blks_Ao);
		AreaData.AddListFH(blks_Dai);
		AreaData.AddListFH(blks_Ki);
		AreaData.AddListFH(blks_Mid);
		AreaData.AddListFH(blks_Miz);
		AreaData.AddListFH(blks_Mur);
		
		AreaData.SetPlayer(char_go, -3f, 1.7f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	AreaInfo GetAreaInfo09()
	{
		AreaInfo AreaData = new AreaInfo(AreaInfo.eKindArea.StartFH, AreaInfo.eAreaFHType.Loop);
		
		AreaData.AddListBack(back03_11);
		
		AreaData.AddListAreaObj(blk01_Ori, -5.0f, 2.9f);
		AreaData.AddListAreaObj(blk01_Ori, 5.0f, 2.9f);
		AreaData.AddListAreaObj(bk03BRtg);
		AreaData.AddListAreaObj(obj_board03, -5.75f, 2.75f);
		
		// Twelve blk01_Non_Obj entries: one at (0, 0), eight with second argument -3.0 in pairs
		// 0.5 apart, and three at -3.6 spaced 3.5 apart.
		AreaData.AddListAreaObj(blk01_Non_Obj, 0f, 0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, -5.25f, -3.0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, -4.75f, -3.0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, -1.75f, -3.0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, -1.25f, -3.0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, 1.25f, -3.0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, 1.75f, -3.0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, 5.25f, -3.0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, 4.75f, -3.0f);
		AreaData.AddListAreaObj(blk01_Non_Obj, -3.5f, -3.6f);
		AreaData.AddListAreaObj(blk01_Non_Obj, 0f, -3.6f);
		AreaData.AddListAreaObj(blk01_Non_Obj, 3.5f, -3.6f);
		
		AreaData.AddListAreaObj(rtg);
		// Same mtr02 rule as area 5, but the clear-area check uses 3 and 9, and mtr02 itself gets
		// different arguments.
		if (SysData.GetMemory() == MemImgCtrl.EnMem.mem09Mtr && CheckClearArea(3, 9)) {
			AreaData.AddListAreaObj(mtr02, -4.35f, 2f, false, true);
		}

		AreaData.AddListAreaObj(coin01, 0f, -3.0f);
		AreaData.AddListAreaObj(goal01g, 4.9f, 2.67f, false, true);
		
		// fhHnm is the only FH entry in this Loop area, unlike the seven-block list of areas 3 and
		// 4.
		AreaData.AddListFH(fhHnm);
		
		AreaData.SetPlayer(char_go, -5f, 2.8f, FlagCharAsym, false);
		
		return AreaData;
	}
	
	/// <summary>
	/// エリア情報更新
	/// </summary>
	public void UpdateAreaInfo(int area)
	{
		// Only areas 5, 8 and 9 are rebuilt; any other value, including negative or too-large
		// ones, falls to default and changes nothing. For 5, 8 or 9, the indexer needs
		// AreaDataList to hold at least ten entries, so InitArea must have run first; otherwise
		// List throws ArgumentOutOfRangeException.
		switch (area) {
			case 5:
				// A fresh AreaInfo replaces the old entry, so the list no longer refers to the
				// object built for this area earlier.
				AreaDataList[area] = GetAreaInfo05(); break;
			case 8:
				AreaDataList[area] = GetAreaInfo08(); break;
			case 9:
				AreaDataList[area] = GetAreaInfo09(); break;
			default:
				break;
		}
	}
}
