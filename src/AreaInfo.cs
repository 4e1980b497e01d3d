/*
 * Defines one area screen: its kind, how drawings appear and where they start, plus the
 * background, player placement and placed objects. The constructor fixes the kind and drawing
 * type, and the Add and Set methods fill in the rest. Every property has a private setter, so an
 * instance changes only through these methods.
 */
using System.Collections.Generic;
using UnityEngine;

// StageData03 の using 用
namespace NS_AreaInfo
{
}

/// <summary>
/// エリア１画面分の定義。StageDataNN が組み立て、StageProc がこれを元にエリアを生成する。
/// </summary>
public class AreaInfo
{
	// エリアの種類
	public enum eKindArea
	{
		OnlyChar,		// キャラクターのみ
		StartChar,		// キャラクターから開始
		StartFH			// 図面から開始
	}

	// 図面の出方
	public enum eAreaFHType
	{
		None,			// 図面なし
		Single,			// リストを一巡で終わり
		Loop			// リストを繰り返す
	}

	// 配置物ひとつ分の情報
	public class ObjInfo
	{
		public GameObject Go { get; private set; }
		public float PosX { get; private set; }
		public float PosY { get; private set; }
		public bool Asymmetry { get; private set; }		// 左右反転を使わずアニメで切り替える
		public bool FlagLeft { get; private set; }		// 左向き

		public ObjInfo(GameObject go, float posX, float posY, bool asymmetry, bool flagLeft)
		{
			Go = go;
			PosX = posX;
			PosY = posY;
			Asymmetry = asymmetry;
			FlagLeft = flagLeft;
		}
	}

	// 図面開始位置の初期値（NEXT表示と同じ高さの画面上部、中央）
	// SetPosStartFH はxだけを変える
	public static readonly Vector3 POS_START_FH_DEF = new Vector3(0.0f, 3.0f, 0.0f);

	public eKindArea Kind { get; private set; }
	public eAreaFHType FHType { get; private set; }
	/// <summary>
	/// Starts at POS_START_FH_DEF, so an area that never calls SetPosStartFH starts its drawings at
	/// (0, 3, 0).
	/// </summary>
	public Vector3 PosStartFH { get; private set; } = POS_START_FH_DEF;

	// 背景（位置はプレハブのまま、StageProc がそのまま生成する）
	public ObjInfo Backs { get; private set; }
	// プレイヤー
	public ObjInfo CharInfo { get; private set; }
	// 配置物（ゴールは最後に登録する）
	public List<ObjInfo> ListObj { get; private set; } = new List<ObjInfo>();
	// 図面（位置は PosStartFH）
	public List<ObjInfo> ListFH { get; private set; } = new List<ObjInfo>();


	public AreaInfo(eKindArea kind, eAreaFHType fhType)
	{
		Kind = kind;
		FHType = fhType;
	}

	// 背景
	public void AddListBack(GameObject go)
	{
		// Each call replaces the previous background; only one is kept.
		Backs = new ObjInfo(go, 0.0f, 0.0f, false, false);
	}

	// 図面
	public void AddListFH(GameObject go)
	{
		ListFH.Add(new ObjInfo(go, 0.0f, 0.0f, false, false));
	}

	// 図面開始位置（x）
	public void SetPosStartFH(float x)
	{
		// Only x is taken from the caller, and y and z come from the default, so SetPosStartFH(-2)
		// gives (-2, 3, 0).
		PosStartFH = new Vector3(x, POS_START_FH_DEF.y, POS_START_FH_DEF.z);
	}

	// プレイヤー
	public void SetPlayer(GameObject go, float x, float y, bool asymmetry, bool left = false)
	{
		CharInfo = new ObjInfo(go, x, y, asymmetry, left);
	}

	//-------
	// 配置物　x,y の指定がなければプレハブの位置のまま

	public void AddListAreaObj(GameObject go)
	{
		// All overloads funnel into the five-argument one. Omitted coordinates come from the
		// prefab's transform position at the time of the call, and asymmetry and facing default to
		// false.
		AddListAreaObj(go, go.transform.position.x, go.transform.position.y, false, false);
	}

	public void AddListAreaObj(GameObject go, float x)
	{
		AddListAreaObj(go, x, go.transform.position.y, false, false);
	}

	public void AddListAreaObj(GameObject go, float x, float y)
	{
		AddListAreaObj(go, x, y, false, false);
	}

	public void AddListAreaObj(GameObject go, float x, bool asymmetry, bool left)
	{
		AddListAreaObj(go, x, go.transform.position.y, asymmetry, left);
	}

	public void AddListAreaObj(GameObject go, float x, float y, bool asymmetry, bool left)
	{
		ListObj.Add(new ObjInfo(go, x, y, asymmetry, left));
	}
}
