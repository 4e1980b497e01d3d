using UnityEngine;

public class Imt01Ctrl : MonoBehaviour
{
	EfcDown scEfcDown;
	
	// Use this for initialization
	void Start ()
	{
        scEfcDown = this.GetComponent<EfcDown> ();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (GameInfo.State == GameInfo.States.Game)
        {
            if (scEfcDown.FlagDown)
            {
                // The flag is saved before the object is destroyed, so the pickup counts even
                // though this component is gone immediately afterwards.
                SysData.ThisData.FlagImtC = true;
                scEfcDown.SetDnfEfc();
                DestroyImmediate(this.gameObject);
            }
        }
	}
}
