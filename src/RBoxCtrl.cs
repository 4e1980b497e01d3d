/*
 * Controls a thrown box: it is given a launch velocity, removed when opened or exploded, and on
 * any destruction sets CharRga.FlagDestBox.
 */
using UnityEngine;

/// <summary>
/// りんごの箱(rBox)
/// 投げて置く、りんごが移ると開いて消える、爆発して消える
/// </summary>
public class RBoxCtrl : MonoBehaviour
{
	public GameObject goExp;		// 爆発エフェクト

	public bool flagOpen { get; private set; }

	private Rigidbody2D rigid2D;

	private static readonly float SPEED_TRW_X = 1.5f;
	private static readonly float SPEED_TRW_Y = 2.5f;

	public void Init()
	{
		rigid2D = GetComponent<Rigidbody2D>();
		// Must run before SetBox, which uses rigid2D.
		flagOpen = false;
	}

	/// <summary>
	/// 向いている方へ投げる、投げた者の勢いを乗せる
	/// </summary>
	public void SetBox(bool flagLeft, Rigidbody2D rigidPL)
	{
		float speedX = SPEED_TRW_X;
		if (flagLeft)
		{
			speedX *= -1;
		}
		// The thrower's velocity is added: throwing left while moving at (2, 0) gives (-1.5 + 2,
		// 2.5) = (0.5, 2.5).
		rigid2D.velocity = new Vector2(speedX + rigidPL.velocity.x, SPEED_TRW_Y + rigidPL.velocity.y);
	}

	/// <summary>
	/// りんごが箱の位置に移った、箱は開いて消える
	/// </summary>
	public void SetMove()
	{
		flagOpen = true;
		Destroy(gameObject);
	}

	public void SetExplosion()
	{
		flagOpen = true;
		Instantiate(goExp, transform.position, Quaternion.identity, transform.parent);
		Destroy(gameObject);
	}

	private void OnDestroy()
	{
		// 危険物や穴で消えた時も、CharRgaは置ける状態に戻る
		CharRga.FlagDestBox = true;
	}
}
