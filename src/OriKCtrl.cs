/*
 * Opens a lock when an Efc-tagged object whose ObjEfc kind is Key enters its trigger. It plays the
 * open sound, spawns the goEfcDnf effect at its own position, destroys the key object, and then
 * destroys itself on the next Update.
 */
using UnityEngine;

public class OriKCtrl : MonoBehaviour
{
    public GameObject goEfcDnf;

    public GameObject seKeyOpen;

    // 鍵が刺された判断
    private bool flagSetKey;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (flagSetKey)
        {
            // Self-destruction waits for Update, so it happens a frame after the key enters, not
            // inside the trigger callback.
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Efc)
        {
            ObjEfc objEfc = other.gameObject.GetComponent<ObjEfc>();
            if (objEfc != null && objEfc.GetKind() == ObjEfc.eKind.Key)
            {
                flagSetKey = true;

                // se
                Instantiate(seKeyOpen, this.transform.parent);

                // The effect is spawned under the same parent and given this object's position
                // through Init.
                Instantiate(goEfcDnf, this.transform.parent).GetComponent<EfcDnfProc>().Init(transform.position);

                Destroy(other.gameObject);
            }
        }
    }
}
