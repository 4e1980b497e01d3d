/*
 * Spawns the three menu sounds under FolderSE, or under this object's parent when FolderSE is
 * unset, and ClearAll destroys whatever sits under FolderSE.
 */
using UnityEngine;

public class SeCtrlForUIProc : MonoBehaviour
{
    //定数
    public enum SEs
    {
        Select = 0,
        Opne = 1,
        Close = 2,
    }; //SE初期化処理で設定した値と合わせて使う

    //参照
    public GameObject FolderSE;
    public GameObject seSelect;
    public GameObject seOpen;
    public GameObject seClose;

    // SE再生
    public void Play( SEs eSe )
    {
        GameObject goSE;
        switch (eSe)
        {
            case SEs.Select:
                goSE = seSelect;
                break;
            case SEs.Opne:
                goSE = seOpen;
                break;
            case SEs.Close:
                goSE = seClose;
                break;
            default:
                goSE = null;
                break;
        }

        if (goSE != null)
        {
            if (FolderSE != null)
            {
                Instantiate( goSE, FolderSE.transform );
            }
            else
            {
                // Without FolderSE the sound goes under this object's parent, where ClearAll does
                // not reach it.
                Instantiate( goSE, this.transform.parent );
            }
        }
    }

    // すべてのSE停止処理
    public void ClearAll()
    {
        if (FolderSE != null)
        {
            // Reverse order keeps the remaining child indices valid as each child is destroyed
            // immediately.
            for (int i = FolderSE.transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(FolderSE.transform.GetChild(i).gameObject);
            }
        }
    }
}
