using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Yes/No prompt: the frame moves between the two answers and a decide press ends it; the owner
/// reads flamePos once FlagEnd is raised and destroys the prompt.
/// </summary>
public class SelectYNCtrl : MonoBehaviour
{
	public enum FramePoss
	{
		Yes,
		No
	}

	private static readonly Vector2 POS_FLAME_YES = new Vector2(-60f, 0f);	// 「はい」の枠位置
	private static readonly Vector2 POS_FLAME_NO  = new Vector2( 60f, 0f);	// 「いいえ」の枠位置

	public Image flame;

	public bool FlagEnd { get; private set; } = false;
	/// <summary>
	/// Starts on No, so a stray decide press does not answer Yes.
	/// </summary>
	public FramePoss flamePos { get; private set; } = FramePoss.No;

	void Start()
	{
		SetFlame();
	}

	void Update()
	{
		// 回答後はキーを受け付けない
		if (!FlagEnd)
		{
			CheckKey();
		}
	}

	/// キー入力確認
	private void CheckKey()
	{
		// 選択切り替え
		if (InfoKey.OnLeft || InfoKey.OnRight || InfoKey.OnUp || InfoKey.OnDown)
		{
			flamePos = (flamePos == FramePoss.Yes) ? FramePoss.No : FramePoss.Yes;
			SetFlame();
		}
		// 決定
		else if (InfoKey.OnSelBtn || InfoKey.OnReturn)
		{
			FlagEnd = true;
		}
	}

	/// 枠位置設定
	private void SetFlame()
	{
		Vector2 pos = (flamePos == FramePoss.Yes) ? POS_FLAME_YES : POS_FLAME_NO;
		float x = this.transform.position.x + pos.x;
		float y = this.transform.position.y + pos.y;
		flame.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
	}
}
