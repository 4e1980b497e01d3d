using UnityEngine;

/// <summary>
/// Reports whether the player is inside this trigger.
/// </summary>
public class ObjNearPL : MonoBehaviour
{
	public bool FlagNear { get; private set; }

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}


	/* 当たり判定 ********************************************** */
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == NameTag.Player)
		{
			FlagNear = true;
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == NameTag.Player)
		{
			FlagNear = false;
		}
	}
}
