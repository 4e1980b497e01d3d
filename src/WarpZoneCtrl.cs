/*
 * Moves a player entering the trigger to the first sibling whose name starts with "warpExit" and
 * stops its motion. The public positions are coordinates available for placing exits.
 */
using UnityEngine;

/// <summary>
/// ワープゾーン。入ったプレイヤーを、同じエリアに置かれたワープ出口(warpExit)の位置へ移す。
/// ステージ６のワープ先の位置（POS_6_エリア番号）もここに持つ。
/// StageData06 はワープ出口をこの位置に置き、tnk01Ctrl はエリア８で出口を 0.5 下に出す。
/// </summary>
public class WarpZoneCtrl : MonoBehaviour
{
	// エリア２～７：そのエリアのスタート位置の 0.5 上（落ちてきてスタートの足場に立つ）
	public static readonly Vector2 POS_6_2 = new Vector2(-5.5f, 0.2f);		// スタート(-5.5, -0.3)
	/// <summary>
	/// Each value is its area's start position raised by 0.5, so (-4.8, 2.35) gives (-4.8, 2.85).
	/// </summary>
	public static readonly Vector2 POS_6_3 = new Vector2(-4.8f, 2.85f);		// スタート(-4.8, 2.35)
	public static readonly Vector2 POS_6_4 = new Vector2(3.5f, -0.9f);		// スタート(3.5, -1.4)
	public static readonly Vector2 POS_6_6 = new Vector2(0.0f, 2.3f);		// スタート(0, 1.8)
	public static readonly Vector2 POS_6_7 = new Vector2(-5.1f, 0.6f);		// スタート(-5.1, 0.1)
	// エリア８：上の段（y 2.02 のブロック列）の右端のブロックの上。鍵(-5, 3)と同じ高さ
	public static readonly Vector2 POS_6_8 = new Vector2(4.15f, 3.0f);

	// 出口のプレハブ名（生成されたものは "warpExit(Clone)"）
	private static readonly string NAME_EXIT = "warpExit";

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag != NameTag.Player)
		{
			return;
		}
		// 出口はゾーンと同じ親(エリアのオブジェクト置き場)にある
		foreach (Transform tf in transform.parent)
		{
			// StartsWith matches both the prefab name and instances named "warpExit(Clone)". Only
			// the first match is used, and if none is found the player stays where it is.
			if (tf.name.StartsWith(NAME_EXIT))
			{
				other.transform.position = new Vector3(tf.position.x, tf.position.y, other.transform.position.z);
				Rigidbody2D r2d = other.GetComponent<Rigidbody2D>();
				if (r2d != null)
				{
					r2d.velocity = Vector2.zero;
				}
				return;
			}
		}
	}
}
