/*
 * Moves the object each frame by CoefMove units per second for TimeMove seconds, or endlessly when
 * TimeMove is zero. For example, CoefMove (2, 0) with TimeMove 1.5 moves it about 3 units right.
 * The final frame may slightly overrun, since the timer is checked before it is reduced.
 */
using UnityEngine;

public class ObjMove : MonoBehaviour
{
	public Vector2 CoefMove;		// 移動の係数（速さ・方向）
	public float TimeMove;			// 移動する時間
	public bool flagMoveStep;

	private float TimerMove;		// 移動の時間
	private bool flagTimeZERO = false;


	// Use this for initialization
	void Start()
	{
		TimerMove = TimeMove;
		if (TimeMove == 0)
		{
			flagTimeZERO = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (flagTimeZERO || TimerMove > 0)
		{
			float setPos_x = (CoefMove.x * Time.deltaTime) + transform.position.x;
			float setPos_y = (CoefMove.y * Time.deltaTime) + transform.position.y;
			transform.position = new Vector3(setPos_x, setPos_y, transform.position.z);
			if (!flagTimeZERO)
			{
				TimerMove -= Time.deltaTime;
			}
		}
	}
}
