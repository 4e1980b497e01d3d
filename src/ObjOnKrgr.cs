/*
 * Fades this sprite in over half a second when GameInfo.FlagKuragari turns on during play, and out
 * when it turns off, switching goChild1 on and off at the same moments. Start records the original
 * color and hides the sprite by setting the material alpha to 0. flagOn holds the target state. A
 * new fade starts only when none is running, so a switch made mid-fade is picked up after the
 * current fade ends.
 */
using UnityEngine;

public class ObjOnKrgr : MonoBehaviour
{
	public GameObject goChild1;
	private static readonly float TIME_FADE = 0.5f;

	private SpriteRenderer mySpriteRenderer;

	private enum StateFade { FadeIn, FadeOut, None }
	private StateFade fadeStart = StateFade.None;

	private Color colorDefo;
	/// <summary>
	/// Only the a component is used, holding the current fade alpha.
	/// </summary>
	private Color alpha;
	private float timerFade;

	private bool flagInit = false;
	private bool flagOn = false;
	
	
	// Use this for initialization
	void Start()
	{
		mySpriteRenderer = this.GetComponent<SpriteRenderer>();
		colorDefo = new Color(mySpriteRenderer.color.r, mySpriteRenderer.color.g, mySpriteRenderer.color.b, mySpriteRenderer.color.a);
		if (mySpriteRenderer != null)
		{
			flagOn = false;
			mySpriteRenderer.material.color = new Color(colorDefo.r, colorDefo.g, colorDefo.b, 0);
			if (goChild1 != null)
			{
				goChild1.SetActive(false);
			}
			flagInit = true;
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (flagInit && GameInfo.State == GameInfo.States.Game)
		{
			// どちらのフェードへ移行か
			if (GameInfo.FlagKuragari)
			{
				// 切り替わったタイミング
				if (!flagOn && fadeStart == StateFade.None)
				{
					FadeIn();
				}
			}
			else
			{
				// 切り替わったタイミング
				if (flagOn && fadeStart == StateFade.None)
				{
					FadeOut();
				}
			}

			WorkFade();
		}
	}


	// フェードの処理
	void WorkFade()
	{
		if (fadeStart != StateFade.None)
		{
			timerFade += Time.deltaTime;
			// フェードインの場合
			if (fadeStart == StateFade.FadeIn)
			{
				// For example, 0.2 seconds into a fade-in gives alpha 0.4; at 0.5 seconds it is
				// clamped to 1 and the fade ends.
				alpha.a = timerFade / TIME_FADE;
				if (alpha.a >= 1)
				{
					alpha.a = 1;
					fadeStart = StateFade.None;
				}
				mySpriteRenderer.material.color = new Color(colorDefo.r, colorDefo.g, colorDefo.b, alpha.a);
			}
			// フェードアウトの場合
			else if (fadeStart == StateFade.FadeOut)
			{
				// Fade-out uses the same ramp reversed, so 0.2 seconds in gives 0.6.
				alpha.a = 1 - (timerFade / TIME_FADE);
				if (alpha.a <= 0)
				{
					alpha.a = 0;
					mySpriteRenderer.material.color = new Color(colorDefo.r, colorDefo.g, colorDefo.b, 1);
					fadeStart = StateFade.None;
				}
				mySpriteRenderer.material.color = new Color(colorDefo.r, colorDefo.g, colorDefo.b, alpha.a);
			}
		}
	}
	
	// フェードインへのタイミングを設定する
	void FadeIn()
	{
		fadeStart = StateFade.FadeIn;
		timerFade = 0;
		// flagOn flips when the fade starts, not when it ends.
		flagOn = true;
		if (goChild1 != null)
		{
			goChild1.SetActive(true);
		}
	}

	// フェードアウトへのタイミングを設定する
	void FadeOut()
	{
		fadeStart = StateFade.FadeOut;
		timerFade = 0;
		flagOn = false;
		if (goChild1 != null)
		{
			goChild1.SetActive(false);
		}
	}
}
