/*
 * Shows at most one of three ribbons for the box state; None hides all three.
 */
using UnityEngine;

/// <summary>
/// りんごの箱の状態を示すリボン
/// </summary>
public class RBoxIconCtrl : MonoBehaviour
{
	public enum eNameRibbon
	{
		None,
		Box,
		Rel,
		Exp
	}

	public GameObject goBox;		// 箱あり
	public GameObject goRel;		// 移動後の着地待ち
	public GameObject goExp;		// 爆発

	public void SetRibbon(eNameRibbon name)
	{
		goBox.SetActive(name == eNameRibbon.Box);
		goRel.SetActive(name == eNameRibbon.Rel);
		goExp.SetActive(name == eNameRibbon.Exp);
	}
}
