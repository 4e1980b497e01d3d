/*
 * Shifts the two optional far backgrounds by a fraction of the camera position each time
 * SetBackPos is called. Their local positions from the first call serve as the origin.
 */
using UnityEngine;

/// <summary>
/// 背景制御。背景プレハブに付ける。
/// 遠景B・Cをカメラに合わせてずらし、視差を出す（CmrCtrl → GameProc.WorkBacks → StageProc.WorkBacks から毎フレーム）。
/// ObjData.SyncBack が BackB / BackC の配置物は StageProc がそれぞれの子にするので、一緒に動く。
/// </summary>
public class BackCtrl : MonoBehaviour
{
	// カメラへの追従率（0:背景Aと同じく動かない 1:カメラに張り付く）　Cの方が遠い
	private static readonly float RATE_BACK_B = 0.25f;
	private static readonly float RATE_BACK_C = 0.5f;

	// 遠景（無い背景もある）
	public GameObject goBackB;		// 背景B
	public GameObject goBackC;		// 背景C

	private Transform tfCamera;
	private Vector3 posInitB;		// プレハブでの位置
	private Vector3 posInitC;
	private bool flagInit = false;

	// 背景位置の設定
	public void SetBackPos()
	{
		// 最初に呼ばれた時の位置を基準にする（この時まで B・C は動かされていない）
		if (!flagInit)
		{
			// Camera.main is looked up only once, so a main camera must exist by the first call.
			tfCamera = Camera.main.transform;
			if (goBackB != null)
			{
				posInitB = goBackB.transform.localPosition;
			}
			if (goBackC != null)
			{
				posInitC = goBackC.transform.localPosition;
			}
			flagInit = true;
		}

		Vector3 posCmr = tfCamera.position;
		if (goBackB != null)
		{
			// The offset is the camera position times the rate: with the camera at x = 8, B moves
			// 2 from its start and C moves 4, so C follows the camera more closely.
			goBackB.transform.localPosition = new Vector3(posInitB.x + posCmr.x * RATE_BACK_B, posInitB.y + posCmr.y * RATE_BACK_B, posInitB.z);
		}
		if (goBackC != null)
		{
			goBackC.transform.localPosition = new Vector3(posInitC.x + posCmr.x * RATE_BACK_C, posInitC.y + posCmr.y * RATE_BACK_C, posInitC.z);
		}
	}

	public GameObject GetGoBackB()
	{
		return goBackB;
	}

	public GameObject GetGoBackC()
	{
		return goBackC;
	}
}
