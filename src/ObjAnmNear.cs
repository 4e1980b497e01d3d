using UnityEngine;

/*!
 * @brief プレイヤーが近くにいるかどうかの状態を示すかどうかの制御クラス
 * @brief It controls whether the player is in a state of being close
 */
public class ObjAnmNear : MonoBehaviour
{
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// NearFlag is true while an object tagged Player is inside this trigger; other tags leave it
    /// unchanged.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {   // 判定に入った
        if (other.tag == NameTag.Player)
            animator.SetBool(AnmTrg.NearFlag, true);
    }

    private void OnTriggerExit2D(Collider2D other)
    {   // 判定から出た
        if (other.tag == NameTag.Player)
            animator.SetBool(AnmTrg.NearFlag, false);
    }
}
