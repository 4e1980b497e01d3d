/*
 * At Start, picks a warp destination from the current stage and area and spawns one of two prefabs
 * just below it, choosing by the stored memory setting. It hides goMem outside the Home stage. Any
 * Player-tagged collider entering this trigger is moved to the destination, with a warp sound and
 * a low camera shake.
 */
using UnityEngine;

public class EgtCtrl : MonoBehaviour
{
    /// <summary>
    /// This is added to the destination's y to place the spawned object. Most destinations subtract
    /// it in advance, so the object sits at the listed y. For example, in Home area 0, warpPos.y is
    /// -2.96 + 0.43 = -2.53 and the object spawns at -2.96.
    /// </summary>
    private static readonly float POSY_ADD_WARPOBJ = -0.43f;

    public GameObject egt01X;
	public GameObject egt01X2;
	public GameObject goMem;
	GameProc scGameProc;
	ObjShake scOSbjShake;
    Vector2 warpPos = Vector2.zero;

    // Use this for initialization
    void Start()
    {
		scGameProc = GameObject.FindGameObjectWithTag(NameTag.GameController).GetComponent<GameProc>();
		scOSbjShake = Camera.main.gameObject.GetComponent<ObjShake> ();

		SetWarpPos();
		Vector2	workWarpPos = new Vector2 (warpPos.x, warpPos.y + POSY_ADD_WARPOBJ);

		if (GameInfo.StageNum != GameInfo.SNum.Home) {
			goMem.SetActive(false);
		}

		if (SysData.GetMemory () == MemImgCtrl.EnMem.mem02Egt) {
			Instantiate (egt01X2, workWarpPos, Quaternion.identity, transform.parent);
		} else {
			Instantiate (egt01X, workWarpPos, Quaternion.identity, transform.parent);
		}
	}

	/// <summary>
	/// Any stage and area pair not matched here leaves warpPos at Vector2.zero. Stage1 does not
	/// subtract the offset, so its object spawns at -1.1 - 0.43 = -1.53.
	/// </summary>
	private void SetWarpPos()
	{
        if (GameInfo.StageNum == GameInfo.SNum.Home)
		{
			if(GameInfo.AreaNum == 0) {
				warpPos = new Vector2 (5f, -2.96f - POSY_ADD_WARPOBJ);
			}
			else if(GameInfo.AreaNum == 1) {
				warpPos = new Vector2 (6.2f, 2.35f - POSY_ADD_WARPOBJ);
			}
		}
		else if(GameInfo.StageNum == GameInfo.SNum.Stage1) {
			warpPos = new Vector2 (6f, -1.1f);
		}
		else if(GameInfo.StageNum == GameInfo.SNum.Stage3) {
			warpPos = new Vector2 (1.3f, 0.7f - POSY_ADD_WARPOBJ);
		}
		else if(GameInfo.StageNum == GameInfo.SNum.Stage5) {
			if(GameInfo.AreaNum == 5) {
				warpPos = new Vector2 (-5.5f, 2.4f - POSY_ADD_WARPOBJ);
			}
			else if(GameInfo.AreaNum == 9) {
				warpPos = new Vector2 (-3.5f, -2.65f - POSY_ADD_WARPOBJ);
			}
		}
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            GameObject go = other.gameObject;
            if (go != null)
            {
                // The player is placed at the stored point with z forced to 0, not at the spawned
                // object's height.
                go.transform.position = new Vector3(warpPos.x, warpPos.y, 0f);
            }
			scGameProc.PlaySE (SeCtrlForGP.SEs.Warp);

			scOSbjShake.DamegeShake (ObjShake.Impacts.low);
		}
    }
}
