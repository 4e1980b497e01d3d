/*
 * Shows an integer as text, set by Init and later by SetNum.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 数字一桁の表示
/// </summary>
public class SetNumCtrl : MonoBehaviour
{
	public Text txtNum;

	public void Init(int num)
	{
		SetNum(num);
	}

	public void SetNum(int num)
	{
		txtNum.text = num.ToString();
	}
}
