/*
 * Reports whether a Player or PLEX collider is inside this trigger. Each flag is set on enter and
 * cleared on exit, and ClearFlag resets both. Overlaps are not counted, so if two Player colliders
 * overlap and one leaves, flagInPL becomes false.
 */
using UnityEngine;

public class HitPLCtrl : MonoBehaviour
{
    public bool flagInPL { get; private set; }
    public bool flagInPLEX { get; private set; }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClearFlag()
    {
        flagInPL = false;
        flagInPLEX = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            flagInPL = true;
        }
        else if (other.tag == NameTag.PLEX)
        {
            flagInPLEX = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == NameTag.Player)
        {
            flagInPL = false;
        }
        else if (other.tag == NameTag.PLEX)
        {
            flagInPLEX = false;
        }
    }
}
