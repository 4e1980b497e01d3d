/*
 * Shows at most one of four text objects above a character, either until it is changed or for a
 * set number of seconds. SetTxt hides the current text, shows the new one, and flips its own x
 * scale back against a mirrored parent. While the game state is Game, Update counts down the timer
 * and clears the text when it ends.
 */
using UnityEngine;

public class S6TxtCtrl : MonoBehaviour {
	//Inspector入力
	public GameObject goTxtMeow;
	public GameObject goTxtSUSHI;
	public GameObject goTxtSHARK;
	public GameObject goTxtSHEEP;

	//種類管理
	public enum eMode
	{
		onoff,	//文字表示非表示
		timer,	//一定時間表示して非表示になる
	}
	public enum eTxt
	{
		none,
		meow,
		sushi,
		shark,
		sheep,
	}
	/// <summary>
	/// Defaults to onoff, so nothing times out until SetTxt is given a nonzero timer.
	/// </summary>
	private eMode mode;
	private eTxt textNow;	//現在のテキスト
	private float timerOff;	//一定時間表示を保持する場合のタイマー

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (GameInfo.State == GameInfo.States.Game)
		{
			//タイマー制の場合
			if (mode == eMode.timer)
			{
				//タイマー経過時
				if (timerOff > 0f)
				{
					timerOff -= Time.deltaTime;
					// Clearing through SetTxt with 0 also switches the mode back to onoff.
					if (timerOff <= 0f)
					{
						//空白に変更
						SetTxt(eTxt.none, 0f);
					}
				}
			}
		}
	}
	//文字変更
	public void SetTxt(eTxt txt,float timer)
	{
		//表示停止
		if (textNow == eTxt.meow)
		{
			goTxtMeow.SetActive(false);
		}
		else if (textNow == eTxt.sushi)
		{
			goTxtSUSHI.SetActive(false);
		}
		else if (textNow == eTxt.shark)
		{
			goTxtSHARK.SetActive(false);
		}
		else if (textNow == eTxt.sheep)
		{
			goTxtSHEEP.SetActive(false);
		}
		//表示開始
		if (txt != eTxt.none)
		{
			if (txt == eTxt.meow)
			{
				goTxtMeow.SetActive(true);
			}
			else if (txt == eTxt.sushi)
			{
				goTxtSUSHI.SetActive(true);
			}
			else if (txt == eTxt.shark)
			{
				goTxtSHARK.SetActive(true);
			}
			else if (txt == eTxt.sheep)
			{
				goTxtSHEEP.SetActive(true);
			}
			//左右反転対応
			if (transform.parent.localScale.x < 0f)
			{
				if (transform.localScale.x > 0f)
				{
					transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
				}
			}
			else
			{
				if (transform.localScale.x < 0f)
				{
					transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
				}
			}
		}
		textNow = txt;
		//表示モード
		if (timer == 0f)
		{
			//表示し続ける
			mode = eMode.onoff;
		}
		else
		{
			//一定時間表示する
			mode = eMode.timer;
			timerOff = timer;
		}
	}
}
