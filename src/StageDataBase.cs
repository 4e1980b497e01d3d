using UnityEngine;


/// <summary>
/// スタート初期値
/// </summary>
public abstract class StageDataBase : MonoBehaviour
{
    //ステージ変更
    protected int ThisStabeNum { get; set; } = 0;   // このステージ番号

    //共通部分
    protected StageProc scStageCtrl;    // ステージ番号
    /// <summary>
    /// True only for oda, kyoha and ringo, the characters that are allowed to be mirrored. Set
    /// before InitArea because every area reads it in SetPlayer.
    /// </summary>
    protected bool FlagCharAsym { get; set; }   //非対称フラグ

    /// <summary>
    /// ステージ初期化
    /// </summary>
    public void InitStage( GameObject goChar )
    {
        scStageCtrl = GetComponent<StageProc>();    // ステージ番号
        Option.eTroubleshooter eTrouble = SysData.GetTroubleshooter();
        if ( eTrouble == Option.eTroubleshooter.sachi || eTrouble == Option.eTroubleshooter.kyoha ||
            eTrouble == Option.eTroubleshooter.ringo )
        {
            //キャラ反転可能
            FlagCharAsym = true;
        } else
        {
            //キャラ反転不可能
            FlagCharAsym = false;
        }

        // Called last, after FlagCharAsym and scStageCtrl are set, because the subclass areas read
        // them.
        InitArea( goChar );
    }

    //エリアの初期化
    protected abstract void InitArea( GameObject goChar );


    //クリアしているかチェック
    //戻り値 : true･･･クリア済み false･･･未クリア
    protected bool CheckClearArea( int numStage, int numArea )
    {
        bool ansCheck = true;
        // An area counts as uncleared when it is at or beyond the newest point reached, taken in
        // stage-then-area order. For example, with NewStage 7 and NewArea 4, CheckClearArea(7, 3)
        // returns true and CheckClearArea(8, 0) returns false.
        if ( numStage > SysData.ThisData.NewStage || ( numStage == SysData.ThisData.NewStage && numArea >= SysData.ThisData.NewArea ) )
        {
            ansCheck = false;
        }
        return ansCheck;
    }
}
