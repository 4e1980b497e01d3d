/*
 * Shows a sheep or shark caption through S6TxtCtrl while the player or PLEX is inside the area
 * tracked by a HitPLCtrl, and clears it once both have left. flagSetApr records whether the
 * caption is showing, so SetTxt is called only when that changes, and only during the Game state.
 * For a shark, a Player or PLEX trigger contact spawns a hit effect and a sound object as
 * children.
 */
using UnityEngine;

public class SheepSharkCtrl : MonoBehaviour
{
	public GameObject goS6Txt;

	public GameObject ObjHitPL;

	public GameObject efcHit;
	public GameObject seBow;

	public bool flagSheep = false;

	private S6TxtCtrl scS6TxtCtrl;
	private HitPLCtrl scHitPLCtrl;

	private S6TxtCtrl.eTxt s6txt = S6TxtCtrl.eTxt.shark;

	private bool flagSetApr = false;

	// Start is called before the first frame update
	private void Start()
	{
		scS6TxtCtrl = goS6Txt.GetComponent<S6TxtCtrl>();
		scHitPLCtrl = ObjHitPL.GetComponent<HitPLCtrl>();

		if (flagSheep == true)
		{
			s6txt = S6TxtCtrl.eTxt.sheep;
		}
	}

	// Update is called once per frame
	private void Update()
	{
		if (GameInfo.State == GameInfo.States.Game)
		{
			if (flagSetApr == false)
			{
				if ((scHitPLCtrl.flagInPL == true) || (scHitPLCtrl.flagInPLEX == true))
				{
					scS6TxtCtrl.SetTxt(s6txt, 0.0f);
					flagSetApr = true;
                }
            }
			else
			{
				if ((scHitPLCtrl.flagInPL == false) && (scHitPLCtrl.flagInPLEX == false))
				{
					scS6TxtCtrl.SetTxt(S6TxtCtrl.eTxt.none, 0.0f);
					flagSetApr = false;
				}
			}
		}
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (flagSheep == false)
		{
			if ((other.tag == NameTag.Player) ||
				(other.tag == NameTag.PLEX))
			{
				GameObject goEfcHit = Instantiate(efcHit, transform);
				// The effect is placed at this object's position.
				goEfcHit.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);

				Instantiate(seBow, transform);
			}
		}
    }
}
