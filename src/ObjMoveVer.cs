/*
 * Gives the Rigidbody2D a constant speedV along x or y at Start. During play, it stops the body
 * once the position reaches posEnd and snaps it exactly onto that coordinate. The sign of speedV
 * decides which side of posEnd counts as reached; with speedV zero, the movement never ends.
 */
using UnityEngine;

public class ObjMoveVer : MonoBehaviour
{
	public enum eKind { Hori, Vert }
	public eKind kind;
	public float speedV;
	public float posEnd;

	private Rigidbody2D r2d;
	private bool flagEnd = false;


	// Use this for initialization
	void Start()
	{
		r2d = this.gameObject.GetComponent<Rigidbody2D>();

		if (kind == eKind.Hori)
		{
			r2d.velocity = new Vector2(speedV, r2d.velocity.y);
		}
		else
		{
			r2d.velocity = new Vector2(r2d.velocity.x, speedV);
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (GameInfo.State == GameInfo.States.Game && !flagEnd)
		{
			CheckEnd();
		}
	}


	// 対象物が指定の移動した場合を確認する
	void CheckEnd()
	{
		if (kind == eKind.Hori)
		{
			// For example, speedV 3 and posEnd 10: x = 10.04 snaps back to 10.
			if (speedV > 0 && transform.position.x >= posEnd)
			{
				// Assigning a Vector2 to position sets z to 0.
				this.transform.position = new Vector2(posEnd, transform.position.y);
				flagEnd = true;
			}
			else if (speedV < 0 && transform.position.x <= posEnd)
			{
				this.transform.position = new Vector2(posEnd, transform.position.y);
				flagEnd = true;
			}
		}
		else
		{
			if (speedV > 0 && transform.position.y >= posEnd)
			{
				this.transform.position = new Vector2(transform.position.x, posEnd);
				flagEnd = true;
			}
			else if (speedV < 0 && transform.position.y <= posEnd)
			{
				this.transform.position = new Vector2(transform.position.x, posEnd);
				flagEnd = true;
			}
		}
		if (flagEnd)
		{
			// The velocity is zeroed after the snap, and flagEnd stops any further checks.
			r2d.velocity = Vector2.zero;
		}
	}
}
