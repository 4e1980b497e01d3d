/*
 * Starts a summoned character facing the same way as the given object, and clears
 * CharMyu.FlagOnAyu whenever it is destroyed.
 */
using UnityEngine;

/// <summary>
/// まゆの呼び出すあゆ(PLEX)
/// 操作はCharCtrl(PLEXタグ)が行う、ここでは出現時の向きと、消えた事をCharMyuに伝える
/// </summary>
public class AyuCtrl : MonoBehaviour
{
	public void Init(GameObject goMyu)
	{
		// まゆと同じ向きで出す
		ObjData scODMyu = goMyu.GetComponent<ObjData>();
		GetComponent<ObjData>().InitData(scODMyu.OILayer, transform.position.x, transform.position.y,
			scODMyu.Asymmetry, scODMyu.FlagLeft);
	}

	private void OnDestroy()
	{
		// やられて消えた時はCharMyuがミスリングとヒットストップを出す
		// 解除(SetAyu(false))の時はCharMyu側で打ち消される
		CharMyu.FlagOnAyu = false;
	}
}
