/*
 * Spawns one-shot sound effect prefabs for gameplay. Play maps an SEs value to an
 * inspector-assigned prefab and instantiates it under FolderSE, or under this object's parent when
 * FolderSE is unset. ClearAll destroys only what sits under FolderSE, so effects spawned through
 * the parent fallback are not cleared by it.
 */
using UnityEngine;

public class SeCtrlForGP : MonoBehaviour
{
    /// <summary>
    /// None, and any value without a case, selects no prefab, so Play spawns nothing for it.
    /// </summary>
    public enum SEs
    {
        None,
        Jump01,
        Jump02,
        Swing01,
        ChangeCHFH,
        FHCtrlOff,
        GetSheep,
        Miss,
        GetCoin,
        ClearStage,
        Warp,
        AyuOn,
        AyuMiss,
        GetDkE,
        Pikohan,
        SetMem,
        FHStop,
        memBns,
    }; //SE初期化処理で設定した値と合わせて使う

    //参照
    public GameObject FolderSE;
    public GameObject seJump01;
    public GameObject seJump02;
    public GameObject seSwing01;
    public GameObject seChangeCHFH;
    public GameObject seFHCtrlOff;
    public GameObject seGetSheep;
    public GameObject seMiss;
    public GameObject seGetCoin;
    public GameObject seClearStage;
    public GameObject seWarp;
    public GameObject seAyuOn;
    public GameObject seAyuMiss;
    public GameObject seGetDkE;
    public GameObject sePikohan;
    public GameObject seSetMem;
    public GameObject seFHStop;
    public GameObject seMemBns;

    //SE再生
    public bool Play( SEs eSe )
    {
        // Returns true only when ClearStage was requested and its prefab is assigned; every other
        // call returns false.
        bool flagClearSo = false;
        GameObject goSE;
        switch (eSe)
        {
            case SEs.Jump01:
                goSE = seJump01;
                break;
            case SEs.Jump02:
                goSE = seJump02;
                break;
            case SEs.Swing01:
                goSE = seSwing01;
                break;
            case SEs.ChangeCHFH:
                goSE = seChangeCHFH;
                break;
            case SEs.FHCtrlOff:
                goSE = seFHCtrlOff;
                break;
            case SEs.GetSheep:
                goSE = seGetSheep;
                break;
            case SEs.Miss:
                goSE = seMiss;
                break;
            case SEs.GetCoin:
                goSE = seGetCoin;
                break;
            case SEs.ClearStage:
                goSE = seClearStage;
                break;
            case SEs.Warp:
                goSE = seWarp;
                break;
            case SEs.AyuOn:
                goSE = seAyuOn;
                break;
            case SEs.AyuMiss:
                goSE = seAyuMiss;
                break;
            case SEs.GetDkE:
                goSE = seGetDkE;
                break;
            case SEs.Pikohan:
                goSE = sePikohan;
                break;
            case SEs.SetMem:
                goSE = seSetMem;
                break;
            case SEs.FHStop:
                goSE = seFHStop;
                break;
            case SEs.memBns:
                goSE = seMemBns;
                break;
            default:    
                goSE = null;
                break;
        }

        // An unassigned prefab field is skipped without instantiating anything, and the call still
        // returns normally.
        if (goSE != null)
        {
            if (FolderSE != null)
            {
                Instantiate( goSE, FolderSE.transform );
            }
            else
            {
                Instantiate( goSE, this.transform.parent );
            }

            if (eSe == SEs.ClearStage)
            {
                flagClearSo = true;
            }
        }

        return flagClearSo;
    }

    // すべてのSE停止処理
    public void ClearAll()
    {
        if (FolderSE != null)
        {
            // Walks children from the last index down, so removing one does not shift the indices
            // still to visit. DestroyImmediate removes each child within this call rather than at
            // the end of the frame.
            for (int i = FolderSE.transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(FolderSE.transform.GetChild(i).gameObject);
            }
        }
    }
}
