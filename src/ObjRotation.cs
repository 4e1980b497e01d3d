using UnityEngine;

/// <summary>
/// Sets an absolute rotation once at start; it is not applied again later.
/// </summary>
public class ObjRotation : MonoBehaviour
{
    // 回転角方向を決定するためには3つの軸で指定が必要。
    public float RttX; // X軸角度
    public float RttY; // Y軸角度
    public float RttZ; // Z軸角度


    // Start is called before the first frame update
    void Start()
    {
        transform.rotation = Quaternion.Euler(RttX, RttY, RttZ);
    }
}
