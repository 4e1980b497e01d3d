/*
 * Handles the goal trigger. With flagDogPLEX on, only the Player reaches the goal, and PLEX plays
 * the dog animation if an Animator exists. With it off, either tag reaches the goal.
 */
using UnityEngine;

public class GoalProc : MonoBehaviour {

	// Unity設定項目
	public bool flagDogPLEX;			// PLEXが触れた時に犬の動作をするかどうか

	void Start() {
	}

	void Update() {
	}

	// 当たり判定
	private void OnTriggerEnter2D(Collider2D other) {
		if(flagDogPLEX) {
			// プレイヤーならゴール
			if(other.tag == NameTag.Player) {
				GameInfo.SetStateGoal();
			}
			// PLEXならアニメーション
			else if(other.tag == NameTag.PLEX) {
				Animator animator = GetComponent<Animator>();
				if(animator != null) {
					animator.SetTrigger(AnmTrg.DogTrigger);
				}
			}
		}
		else if(other.tag == NameTag.Player || other.tag == NameTag.PLEX) {
			GameInfo.SetStateGoal();
		}
	}

}	// GoalProc
