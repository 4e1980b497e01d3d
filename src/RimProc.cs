/*
 * Handles trigger contacts for a rim at either the top or the bottom, chosen by flagTopRim. At the
 * bottom rim, a Player entering counts as a miss, PLEX and rBox objects are destroyed, and FH or
 * stepMove objects with an FHCtrl are cleared. At the top rim, FH or stepMove entry and exit set
 * and clear GameInfo's in-rim-top flag. In the mem07Bns memory, a miss only marks the character
 * non-miss.
 */
using UnityEngine;

public class RimProc : MonoBehaviour
{
	// true=TOP位置Rim / false=BOT位置Rim
	public bool flagTopRim = false;

	// Update is called once per frame
	void Update()
	{
    }

	void OnTriggerEnter2D(Collider2D other)
	{
		bool flagMiss = false;

		if (other.tag == NameTag.Player)
		{
			if(flagTopRim == false)
			{
				flagMiss = true;
			}
		}
		else if ((other.tag == NameTag.PLEX) || (other.tag == NameTag.rBox))
		{
			if (flagTopRim == false)
			{
				Destroy(other.gameObject);
			}
		}
		else if ((other.gameObject.tag == NameTag.FH) ||
			(other.gameObject.tag == NameTag.stepMove))
		{
			FHCtrl sc = other.gameObject.GetComponent<FHCtrl>();
			if (sc != null)
			{
				if (flagTopRim == true)
				{
					GameInfo.SetFlagInRimTopFH(true);
				}
				else
				{
					sc.ClearSelf();
				}
			}
		}

		if (flagMiss == true)
        {
			if (SysData.GetMemory() == MemImgCtrl.EnMem.mem07Bns)
			{
				CharCtrl cc = other.GetComponent<CharCtrl>();
				cc?.SetNonMiss(true);
			}
			else
			{
				GameInfo.SetStateMiss();
			}
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if ((other.gameObject.tag == NameTag.FH) ||
			(other.gameObject.tag == NameTag.stepMove))
		{
			FHCtrl sc = other.gameObject.GetComponent<FHCtrl>();
			if (sc != null)
			{
				if (flagTopRim == true)
				{
					GameInfo.SetFlagInRimTopFH(false);
				}
			}
		}
	}
}
