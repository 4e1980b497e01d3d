/*
 * Records whether the crown was touched by an Efc-tagged collider carrying ObjDangerIsTri, keeping
 * flagHit set until ClearFlagHit, and can spawn the damage picture at its own position.
 */
using UnityEngine;

public class tnk02CrownCtrl : MonoBehaviour
{
  public bool flagHit { get; private set; }

  public GameObject pictDmg;

  //----

  public void ClearFlagHit()
  {
    flagHit = false;
  }

  private void OnTriggerEnter2D(Collider2D other)
  {
    if (other.gameObject.tag == NameTag.Efc)
    {
      if (other.gameObject.GetComponent<ObjDangerIsTri>() != null)
      {
        //  三角判定時
        flagHit = true;
      }

    }
  }
  public void SetPictDmg()
  {
    Instantiate(pictDmg, transform.parent).transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z); ;
  }
}
