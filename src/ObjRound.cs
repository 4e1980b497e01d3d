/*
 * Spins the object about the world Z axis by Speed degrees per second while flagExe is set;
 * flagInitStop makes it start paused, and SetExe switches it.
 */
using UnityEngine;

public class ObjRound : MonoBehaviour
{
    // Z軸を中心に回転させる
    public float Speed;
    public bool flagInitStop;

    private bool flagExe;


    private void Start()
    {
        flagExe = !flagInitStop;
    }

    // Update is called once per frame
    void Update()
    {
        if(flagExe){
            transform.Rotate(new Vector3(0f, 0f, Speed) * Time.deltaTime, Space.World);
        }
    }

    public void SetExe(bool _FlagExe)
    {
        flagExe = _FlagExe;
    }
}
