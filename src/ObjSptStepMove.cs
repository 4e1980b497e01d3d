/*
 * Lets the object ride moving platforms by making it a child of any collider tagged
 * NameTag.stepMove it touches and giving it that tag too. A counter tracks active contacts; when
 * it drops to zero, Update restores the parent and tag saved in Start. ExitStepMove does the same
 * restore at once.
 */
using UnityEngine;

public class ObjSptStepMove : MonoBehaviour
{
    /////////////////////////////////////////
    // 乗っているオプジェクトをStepMoveタグのオプジェクトに持たせる
    // タグが一致するオプジェクトから出たら確認無しで情報初期化
    // 空の子として動く床に設定後に移動により分離させる。
    //------------------------------------
    public bool flagMove { get; private set; }
    private Transform InitParentTF;
    private string InitTag;

    private int countHitStepMove;

    private void Start() {
        InitParentTF = transform.parent;
        InitTag = gameObject.tag;
    }

    // Update is called once per frame
    void Update()
    {
        // 移動床から情報リセット
        if( flagMove && countHitStepMove <= 0){

            // Checking for zero or below rather than exactly zero also catches a negative count,
            // and the count is zeroed for the next ride.
            flagMove = false;
            countHitStepMove = 0;

            transform.SetParent(InitParentTF);
            gameObject.tag = InitTag;
        }
    }
    
    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.tag == NameTag.stepMove){
            // Counted on every enter, and each new contact reparents again, so the platform
            // touched most recently becomes the parent.
            countHitStepMove ++ ;

            if(flagMove == false){
                flagMove = true;
                transform.SetParent(other.transform);
                gameObject.tag = NameTag.stepMove;
            }

            transform.SetParent(other.transform);
        }
    }
    private void OnCollisionExit2D(Collision2D other) {
        if(other.gameObject.tag == NameTag.stepMove){
            countHitStepMove --;
        }
    }
    // xMin,xMaxMove移動床消滅
    public void ExitStepMove()
    {
        flagMove = false;
        countHitStepMove = 0;

        transform.SetParent(InitParentTF);
        gameObject.tag = InitTag;
    }
    //------------------------------------
}
