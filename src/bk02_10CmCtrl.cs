/*
 * Spins this object about Z at 4 degrees per second, but only when the scene starts with
 * GameInfo.AreaNum equal to 9.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bk02_10CmCtrl : MonoBehaviour
{
	bool flagExe;

    void Start()
    {
		if(GameInfo.AreaNum == 9)
        {
			flagExe = true;
        }
    }

    void Update()
    {
        if(flagExe == true)
		{
			transform.Rotate(new Vector3(0f, 0f, 4f) * Time.deltaTime);
		}
	}
}
