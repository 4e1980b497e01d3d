/*
 * Raises FlagDown when an effect whose name equals NameEfc touches this object. In Destroy mode,
 * the next Update spawns EfcDnf at this position and removes the object. In Notif mode the flag
 * stays set until the owner reads it and calls ClearFlag.
 */
using UnityEngine;

public class EfcDown : MonoBehaviour
{
    public enum Type
    {
        Destroy = 0,
        Notif,
    }
    public Type type = Type.Destroy;
    public string NameEfc;
    public GameObject EfcDnf;
    public bool FlagDown { get; private set; }

    void Update()
    {
        if (type == Type.Destroy)
        {
            if (FlagDown)
            {
                if (EfcDnf != null)
                {
                    Instantiate(EfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
                }
                DestroyImmediate(this.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // An empty NameEfc turns detection off.
        if (NameEfc != "")
        {
            if (other.tag == NameTag.Efc)
            {
                ObjEfc ScOE = other.gameObject.GetComponent<ObjEfc>();
                if (ScOE != null)
                {
                    if (ScOE.GetName() == NameEfc)
                    {
                        FlagDown = true;
                    }
                }
            }
        }
    }
    public void ClearFlag()
    {
        FlagDown = false;
    }

    public void SetDnfEfc()
    {
        Instantiate(EfcDnf, transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);
    }
}
