/*
 * Polls keyboard and gamepad input once per frame into static flags that other code reads. On*
 * flags mean pressed this frame, Off* released this frame, Press* held; KeyLR is −1, 0 or 1 for
 * horizontal direction. Arrow keys combine with rebindable second keys and buttons stored in
 * Option, and when Option.GamePadFlag is 1 the Xbox pad's stick and buttons are ORed into the same
 * flags. Update also tracks idle time in TimerNoKey and runs CheckGP once each time SetFlagCheckGP
 * is called.
 */
using UnityEngine;

public static class InfoKey {

	public static readonly KeyCode KEYBTN_A_DEFO = KeyCode.V;
	public static readonly KeyCode KEYBTN_B_DEFO = KeyCode.C;
	public static readonly KeyCode KEYBTN_C_DEFO = KeyCode.X;
	public static readonly KeyCode KEYBTN_D_DEFO = KeyCode.Z; 

	public static readonly KeyCode KEY2ND_UP_DEFO    = KeyCode.W;
	public static readonly KeyCode KEY2ND_DOWN_DEFO  = KeyCode.S;
	public static readonly KeyCode KEY2ND_LEFT_DEFO  = KeyCode.A;
	public static readonly KeyCode KEY2ND_RIGHT_DEFO = KeyCode.D;

	public const float PLS_LEFT  = -1f;
	public const float PLS_RIGHT =  1f;
	public const float PLS_UP    =  1f;
	public const float PLS_DOWN  = -1f;
	public const float PLS_NONE  =  0f;

	/// <summary>
	/// Stick dead zone: an axis value of 0.25 is ignored, 0.4 counts as a direction.
	/// </summary>
	private const float BORDER_STICK = 0.3f;

	public static float KeyLR { get; private set; }


	public static bool OnLeft { get; private set; }

	public static bool OnRight { get; private set; }

	public static bool OnUp { get; private set; }

	public static bool OnDown { get; private set; }

	public static bool OffUp { get; private set; }

	public static bool OffDown { get; private set; }

	public static bool PressUp { get; private set; }

	public static bool PressDown { get; private set; }

	public static float KeyLR_Hack { get; set; }

	public static bool OnEsc { get; private set; }

	public static bool OnReturn { get; private set; }

	public static bool PressBtnA { get; private set; }

	public static bool PressBtnB { get; private set; }

	public static bool PressBtnC { get; private set; }

	public static bool OnBtnA { get; private set; }

	public static bool OnBtnB { get; private set; }

	public static bool OnBtnC { get; private set; }

	public static bool OnBtnD { get; private set; }

	public static bool PressBtnD { get; private set; }

	public static bool OnBtnAny => CheckAnyKeyOn_onlyOn();


	/// <summary>
	/// With IsSelectBtnRep set, the pad's A and B are swapped for confirming: a pad press this
	/// frame returns pad B, otherwise the keyboard A key decides; without it, OnBtnA (keyboard or
	/// pad A) is used.
	/// </summary>
	public static bool OnSelBtn
	{
		get
		{
			if(Option.IsSelectBtnRep)
			{
				if(GPOnBtnA || GPOnBtnB)
				{
					return GPOnBtnB;
				}
				else
				{
					return OnBtnA;
				}
			}
			else
			{
				return OnBtnA;
			}
		}
	}

	/// <summary>
	/// Mirror of OnSelBtn for the back action: pad A when swapped, keyboard B otherwise.
	/// </summary>
	public static bool OnRtnBtn
	{
		get
		{
			if(Option.IsSelectBtnRep)
			{
				if(GPOnBtnA || GPOnBtnB)
				{
					return GPOnBtnA;
				}
				else
				{
					return OnBtnB;
				}
			}
			else
			{
				return OnBtnB;
			}
		}
	}

	public static float TimerNoKey { get; private set; } = 0f;

	public static bool FlagGPEnabled { get; private set; }

	public static bool GPOnBtnA { get; private set; }
	public static bool GPOnBtnB { get; private set; }

	private static bool flagCheckGP = false;
	/// <summary>
	/// Previous-frame state used to turn the analog stick into press and release edges.
	/// </summary>
	private static bool oldGPUp    = false;
	private static bool oldGPDown  = false;
	private static bool oldGPRight = false;
	private static bool oldGPLeft  = false;

	/// <summary>
	/// Last CheckGP result, so the fallback to default keys runs only on the change from detected
	/// to not detected.
	/// </summary>
	private static bool oldGPChack = false;

	private enum eBtnGP
	{
		BtnA = 0,
		BtnB,
		BtnC,
		BtnD,
		BtnL,
		BtnR,
		BtnMenu
	}





	/// <summary>
	/// Order matters: direction and button flags are set first so CheckGP can override OnBtnD and
	/// the idle check sees this frame's input. TimerNoKey uses unscaled time so it still advances
	/// when time scale is zero.
	/// </summary>
	public static void Update()
	{
		CheckDirectionKey();
		CheckButtonKey();

		//Xboxコン入力
		if(Option.GamePadFlag != 0)
		{
			if(flagCheckGP)
			{
				flagCheckGP = false;
				CheckGP();
			}
		}

		TimerNoKey += Time.unscaledDeltaTime;
		if(CheckAnyKeyOn())
		{
			TimerNoKey = 0f;
		}
	}

	public static void CheckDirectionKey()
	{
		OnUp    = Input.GetKeyDown(KeyCode.UpArrow)    || Input.GetKeyDown(Option.Key2ndUp);
		OnDown  = Input.GetKeyDown(KeyCode.DownArrow)  || Input.GetKeyDown(Option.Key2ndDown);
		OnLeft  = Input.GetKeyDown(KeyCode.LeftArrow)  || Input.GetKeyDown(Option.Key2ndLeft);
		OnRight = Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(Option.Key2ndRight);
		OffUp   = Input.GetKeyUp(KeyCode.UpArrow)   || Input.GetKeyUp(Option.Key2ndUp);
		OffDown = Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(Option.Key2ndDown);
		PressUp   = Input.GetKey(KeyCode.UpArrow)   || Input.GetKey(Option.Key2ndUp);
		PressDown = Input.GetKey(KeyCode.DownArrow) || Input.GetKey(Option.Key2ndDown);

		// Left and right held together cancel to 0.
		KeyLR = PLS_NONE;
		if(Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(Option.Key2ndLeft))
		{
			KeyLR = PLS_LEFT;
		}
		if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(Option.Key2ndRight))
		{
			if(KeyLR == PLS_LEFT)
			{
				KeyLR = PLS_NONE;
			}
			else
			{
				KeyLR = PLS_RIGHT;
			}
		}

		//Xbox コン入力
		if(Option.GamePadFlag == 1)
		{
			CheckDirectionKey_GP_Xbox();
		}
	}
	/// <summary>
	/// Runs after the keyboard pass and only adds to its results: the shoulder buttons act as up
	/// and down, and the stick produces edges by comparing with the old* flags.
	/// </summary>
	private static void CheckDirectionKey_GP_Xbox()
	{
		float hori  = Input.GetAxis("L_Stick_H");
		float verti = Input.GetAxis("L_Stick_V");
		bool isLeft  = (hori < -BORDER_STICK);
		bool isRight = (hori >  BORDER_STICK);
		bool isDown  = (verti < -BORDER_STICK);
		bool isUp    = (verti >  BORDER_STICK);
		OnUp   = OnUp   || Input.GetKeyDown(GetGPKeyCode(eBtnGP.BtnR));
		OnDown = OnDown || Input.GetKeyDown(GetGPKeyCode(eBtnGP.BtnL));
		OffUp   = OffUp   || Input.GetKeyUp(GetGPKeyCode(eBtnGP.BtnR));
		OffDown = OffDown || Input.GetKeyUp(GetGPKeyCode(eBtnGP.BtnL));
		if(oldGPUp == false)
		{
			if(isUp)	{ OnUp = true; }
		}
		else
		{
			if(!isUp)	{ OffUp = true; }
		}
		if(oldGPDown == false)
		{
			if(isDown)	{ OnDown = true; }
		}
		else
		{
			if(!isDown)	{ OffDown = true; }
		}
		if(oldGPLeft == false)
		{
			if(isLeft)	{ OnLeft = true; }
		}
		if(oldGPRight == false)
		{
			if(isRight)	{ OnRight = true; }
		}
		PressUp   = PressUp   || isUp   || Input.GetKey(GetGPKeyCode(eBtnGP.BtnR));
		PressDown = PressDown || isDown || Input.GetKey(GetGPKeyCode(eBtnGP.BtnL));
		if(isLeft)	{ KeyLR = PLS_LEFT;	}
		if(isRight)
		{
			if(KeyLR == PLS_LEFT)
			{
				KeyLR = PLS_NONE;
			}
			else
			{
				KeyLR = PLS_RIGHT;
			}
		}
		// Old flags take the combined values, so a held keyboard key or shoulder button also
		// counts as held for the stick and suppresses a new OnUp from it; if left and right
		// cancel, both old flags clear. Left and right get press edges but no release flags.
		oldGPUp    = PressUp;
		oldGPDown  = PressDown;
		oldGPLeft  = (KeyLR == PLS_LEFT);
		oldGPRight = (KeyLR == PLS_RIGHT);
	}

	public static void CheckButtonKey()
	{
		OnEsc    = Input.GetKeyDown(KeyCode.Escape);
		OnReturn = Input.GetKeyDown(KeyCode.Return)	;

		OnBtnA = Input.GetKeyDown(Option.KeyBtnA);
		OnBtnB = Input.GetKeyDown(Option.KeyBtnB);
		OnBtnC = Input.GetKeyDown(Option.KeyBtnC);
		OnBtnD = Input.GetKeyDown(Option.KeyBtnD);

		PressBtnA = Input.GetKey(Option.KeyBtnA);
		PressBtnB = Input.GetKey(Option.KeyBtnB);
		PressBtnC = Input.GetKey(Option.KeyBtnC);
		PressBtnD = Input.GetKey(Option.KeyBtnD);

		//Xbox コン入力
		if(Option.GamePadFlag == 1)
		{
			// GPOnBtnA and GPOnBtnB keep the pad presses apart from the keyboard so OnSelBtn and
			// OnRtnBtn can swap them.
			GPOnBtnA = Input.GetKeyDown(GetGPKeyCode(eBtnGP.BtnA));
			GPOnBtnB = Input.GetKeyDown(GetGPKeyCode(eBtnGP.BtnB));
			OnBtnA = OnBtnA || GPOnBtnA;
			OnBtnB = OnBtnB || GPOnBtnB;
			OnBtnC = OnBtnC || Input.GetKeyDown(GetGPKeyCode(eBtnGP.BtnC));
			// The pad's menu button counts as button D as well.
			OnBtnD = OnBtnD || Input.GetKeyDown(GetGPKeyCode(eBtnGP.BtnD)) || Input.GetKeyDown(GetGPKeyCode(eBtnGP.BtnMenu));
			PressBtnA = PressBtnA || Input.GetKey(GetGPKeyCode(eBtnGP.BtnA));
			PressBtnB = PressBtnB || Input.GetKey(GetGPKeyCode(eBtnGP.BtnB));
			PressBtnC = PressBtnC || Input.GetKey(GetGPKeyCode(eBtnGP.BtnC));
			PressBtnD = PressBtnD || Input.GetKey(GetGPKeyCode(eBtnGP.BtnD)) || Input.GetKey(GetGPKeyCode(eBtnGP.BtnMenu));
		}
	}

	private static bool CheckAnyKeyOn()
	{
		// Includes held buttons and directions, so TimerNoKey stays at zero while anything is
		// held; OnBtnAny uses the press-only variant below.
		return	OnEsc || 
				OnBtnA || OnBtnB || OnBtnC || OnBtnD || 
				PressBtnA || PressBtnB || PressBtnC || PressBtnD ||
				OnUp || OnDown || OnLeft || OnRight ||
				PressUp || PressDown || (KeyLR != PLS_NONE);
	}
	private static bool CheckAnyKeyOn_onlyOn()
	{
		return	OnEsc || 
				OnBtnA || OnBtnB || OnBtnC || OnBtnD || 
				OnUp || OnDown || OnLeft || OnRight;
	}

	public static void ClearTimerNoKey()
	{
		TimerNoKey = 0f;
	}

	public static void SetKeyDefault()
	{
		Option.KeyBtnA = KEYBTN_A_DEFO;
		Option.KeyBtnB = KEYBTN_B_DEFO;
		Option.KeyBtnC = KEYBTN_C_DEFO;
		Option.KeyBtnD = KEYBTN_D_DEFO;
		Option.Key2ndUp	  = KEY2ND_UP_DEFO;
		Option.Key2ndDown  = KEY2ND_DOWN_DEFO;
		Option.Key2ndLeft  = KEY2ND_LEFT_DEFO;
		Option.Key2ndRight = KEY2ND_RIGHT_DEFO;
	}



	/// <summary>
	/// Button numbering differs on the macOS player; buttons not listed give KeyCode.None.
	/// </summary>
	private static KeyCode GetGPKeyCode(eBtnGP btn)
	{
		KeyCode key = KeyCode.None;
		if(Application.platform == RuntimePlatform.OSXPlayer)
		{
			if(btn == eBtnGP.BtnA)         { key = KeyCode.Joystick1Button1; }
			else if(btn == eBtnGP.BtnB)    { key = KeyCode.Joystick1Button0; }
			else if(btn == eBtnGP.BtnC)    { key = KeyCode.Joystick1Button3; }
			else if(btn == eBtnGP.BtnD)    { key = KeyCode.Joystick1Button4; }
			else if(btn == eBtnGP.BtnL)    { key = KeyCode.Joystick1Button6; }
			else if(btn == eBtnGP.BtnR)    { key = KeyCode.Joystick1Button7; }
			else if(btn == eBtnGP.BtnMenu) { key = KeyCode.Joystick1Button11; }
		}
		else
		{
			if(btn == eBtnGP.BtnA)         { key = KeyCode.Joystick1Button1; }
			else if(btn == eBtnGP.BtnB)    { key = KeyCode.Joystick1Button0; }
			else if(btn == eBtnGP.BtnC)    { key = KeyCode.Joystick1Button2; }
			else if(btn == eBtnGP.BtnD)    { key = KeyCode.Joystick1Button3; }
			else if(btn == eBtnGP.BtnL)    { key = KeyCode.Joystick1Button4; }
			else if(btn == eBtnGP.BtnR)    { key = KeyCode.Joystick1Button5; }
			else if(btn == eBtnGP.BtnMenu) { key = KeyCode.Joystick1Button7; }
		}

		return key;
	}

	public static bool CheckGP()
	{
		bool flagGP = false;

		//コントローラーでゲームスタート押したらコントローラー使用中判定する。
		if(UnityEngine.InputSystem.Gamepad.current != null && Option.GamePadFlag == 1)//Xboxコンのみ
		{
			// Any connected device whose display name contains "xbox", in any letter case, counts;
			// a current Gamepad alone is not enough.
			foreach(UnityEngine.InputSystem.InputDevice device in UnityEngine.InputSystem.InputSystem.devices)
			{
				if(device.displayName.ToLower().Contains("xbox"))
				{
					flagGP = true;
				}
			}
		}
		
		//コントローラー抜いていてタイトルならデフォキーに戻す。(Ctrl+A,Tab抜き対応)
		if(oldGPChack != flagGP && flagGP == false && GameInfo.State == GameInfo.States.Game)
		{
			// Only on the drop from detected to not detected while State is Game: OnBtnD is raised
			// for this frame and Option's bindings return to the defaults.
			OnBtnD = true;
			SetKeyDefault();
		}
		oldGPChack = flagGP;

		FlagGPEnabled = flagGP;
		return flagGP;
	}

	/// <summary>
	/// Requests one CheckGP run on the next Update, which runs it only while GamePadFlag is
	/// nonzero; otherwise the request stays pending.
	/// </summary>
	public static void SetFlagCheckGP()
	{
		flagCheckGP = true;
	}
}
