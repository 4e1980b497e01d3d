/*
 * Attaches this key to the player on first contact with a Player or PLEX trigger. It moves 0.2
 * below the player's position and is reparented to the player's transform so it follows from then
 * on. flagGet keeps the pickup from repeating.
 */
using UnityEngine;

public class KeyCtrl : MonoBehaviour
{
    private float POS_ADD_Y = -0.2f;

    private bool flagGet;
    private ObjPLSeek objPLSeek;

    // Start is called before the first frame update
    void Start()
    {
        // ObjPLSeek on the same object supplies the player's position and transform during pickup.
        objPLSeek = GetComponent<ObjPLSeek>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!flagGet)
        {
            if (other.tag == NameTag.Player || other.tag == NameTag.PLEX)
            {
                flagGet = true;

                Vector2 posPL = objPLSeek.GetPLPos();
                transform.position = new Vector3(posPL.x, posPL.y + POS_ADD_Y, 0);

                // The parent is set after the position, so the offset is kept as the child's
                // starting position.
                transform.parent = objPLSeek.GetPlayerTF();
            }
        }
    }
}
