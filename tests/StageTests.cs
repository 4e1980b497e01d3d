/*
 * Builds a stage scene and checks two things about the stage data components: that Init fills
 * every component's area list from its lines, and that UpdateAreaInfo adds the "mtr02" object only
 * to areas the save progress counts as cleared. The constructor assembles the controller, the
 * camera and the stage object that every test here uses. The tests then call Init or
 * UpdateAreaInfo directly and read AreaDataList.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class StageTests : Scene {
	readonly GameObject goStage;

	public StageTests() {
		Make("GameCtrl", typeof(GameProc), typeof(SaveDataCtrl)).tag = NameTag.GameController;
		Make("Main Camera", typeof(Camera)).tag = "MainCamera";
		goStage = Make("StageCtrl", typeof(StageProc), typeof(ClrCtrl), typeof(StageData00), typeof(StageData01),
			typeof(StageData02), typeof(StageData03), typeof(StageData04), typeof(StageData05), typeof(StageData06), typeof(StageData07));
		// The stage object gets three named children, Objects, FHs and Players, before any test
		// calls Init.
		foreach (string child in new[] { "Objects", "FHs", "Players" }) new GameObject(child).transform.SetParent(goStage.transform);
		// Every public GameObject field on each stage component gets a prefab named after that
		// field, so Init never meets an empty prefab slot.
		foreach (Component c in goStage.GetComponents<MonoBehaviour>())
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(GameObject)) f.SetValue(c, Host.Prefab(new GameObject(f.Name)));
	}

	T Data<T>() where T : StageDataBase => goStage.GetComponent<T>();

	[Fact]
	public void InitBuildsEveryStagesAreasFromTheirLines() {
		// The troubleshooter is chosen before Init because the character checks below expect
		// "char_sch".
		SysData.SetTroubleshooter(Option.eTroubleshooter.sachi);
		goStage.GetComponent<StageProc>().Init();

		Assert.Equal(10, Data<StageData01>().AreaDataList.Count);
		AreaInfo a0 = Data<StageData01>().AreaDataList[0];
		Assert.Equal(AreaInfo.eKindArea.OnlyChar, a0.Kind);
		Assert.Equal(7, a0.ListObj.Count);
		Assert.Equal("goal01", a0.ListObj[6].Go.name);
		Assert.Equal(-4.5f, a0.CharInfo.PosX);
		Assert.Equal(-2.55f, a0.CharInfo.PosY);
		Assert.Equal("char_sch", a0.CharInfo.Go.name);
		Assert.True(a0.CharInfo.Asymmetry);
		AreaInfo a9 = Data<StageData01>().AreaDataList[9];
		Assert.Equal(AreaInfo.eKindArea.StartFH, a9.Kind);
		Assert.Equal(-2f, a9.PosStartFH.x);
		// AreaDataList is read through reflection and IList, so one loop covers all eight data
		// components.
		foreach (StageDataBase d in goStage.GetComponents<StageDataBase>())
			Assert.NotEmpty((System.Collections.IList)d.GetType().GetField("AreaDataList").GetValue(d));
	}

	/// <summary>
	/// Finds the memory object only by its name in the area's object list.
	/// </summary>
	bool HasMtr(AreaInfo a) => a.ListObj.Exists(o => o.Go.name == "mtr02");

	[Fact]
	public void RebuiltAreasShowTheMemoryOnlyWhenTheirOwnAreaIsCleared() {
		goStage.GetComponent<StageProc>().Init();
		SysData.SetMemory(MemImgCtrl.EnMem.mem09Mtr);
		StageData07 s7 = Data<StageData07>();

		// a later stage with a lower area number than the newest point is not cleared
		SysData.ThisData.NewStage = 1;
		SysData.ThisData.NewArea = 8;
		s7.UpdateAreaInfo(3);
		Assert.False(HasMtr(s7.AreaDataList[3]));

		// With the newest point at stage 7, area 7, areas 3 and 6 of stage 7 count as cleared and
		// area 9 does not.
		SysData.ThisData.NewStage = 7;
		SysData.ThisData.NewArea = 7;
		foreach (int area in new[] { 3, 6, 9 }) s7.UpdateAreaInfo(area);
		Assert.True(HasMtr(s7.AreaDataList[3]));
		Assert.True(HasMtr(s7.AreaDataList[6]));
		Assert.False(HasMtr(s7.AreaDataList[9]));

		// Stage 2, area 0 lies past all of stage 1, so even its last area, 9, shows the memory.
		SysData.ThisData.NewStage = 2;
		SysData.ThisData.NewArea = 0;
		Data<StageData01>().UpdateAreaInfo(9);
		Assert.True(HasMtr(Data<StageData01>().AreaDataList[9]));
	}
}
