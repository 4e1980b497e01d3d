// Stand-in for the Unity engine: Time, Input and KeyCode, Application, Screen, Camera, Debug,
// LayerMask, SceneManager, and the holders with no rendering or sound (Animator, renderers,
// AudioSource).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public const float Step = 1f / 60f;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance() {
			frameCount++;
			unscaledDeltaTime = Step;
			deltaTime = Step * timeScale;
			time += deltaTime;
			unscaledTime += Step;
		}
		internal static void Reset() { timeScale = 1; deltaTime = unscaledDeltaTime = time = unscaledTime = 0; frameCount = 0; }
	}

	public static class Input {
		static HashSet<KeyCode> next = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		internal static void Hold(params KeyCode[] keys) => next = new HashSet<KeyCode>(keys);
		internal static void NextFrame() { before = held; held = new HashSet<KeyCode>(next); }
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
		public static bool anyKeyDown { get { foreach (KeyCode k in held) if (!before.Contains(k)) return true; return false; } }
		// パッドのスティックは実行側が持たないので、押されていない値を返す
		public static float GetAxis(string axisName) => 0;
	}

	// Unity のキー番号そのまま(オプションファイルに int で保存される)
	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Percent = 37, Ampersand = 38, Quote = 39,
		LeftParen = 40, RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		LeftCurlyBracket = 123, Pipe = 124, RightCurlyBracket = 125, Tilde = 126, Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270,
		KeypadEnter = 271, KeypadEquals = 272,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304,
		RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		RightCommand = 309, LeftCommand = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313,
		Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
		JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
		JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
		Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4,
		Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
		Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14,
		Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, LinuxPlayer = 13, LinuxEditor = 16 }

	public static class Application {
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static string version => "1.0.0";
		public static string dataPath => Host.DataPath;
		public static string persistentDataPath => Host.DataPath;
		public static void Quit() => Host.Quit();
	}

	public static class Screen {
		public static bool fullScreen = true;
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public struct LayerMask {
		// Unity の組み込みレイヤーと、このゲームのレイヤー名(NameLyr)それぞれに番号
		static readonly string[] names = {
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"Ground", "Wall", "Char", "FH", "Rim", "HitCharOnly", "Enemy", "Effect", "Picture", "Dnf" };
		public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public static Camera main {
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}
	}


	public class Material : Object {
		public Color color = new Color(1, 1, 1);
		public Material() { }
		public Material(Material source) { color = source.color; name = source.name; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		Material mat;
		public Material material { get => mat ?? (mat = new Material()); set => mat = value; }
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color(1, 1, 1);
	}

	// アニメーターのパラメーターを保持するだけ(再生はしない)
	public class Animator : Behaviour {
		Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => values[name] = value;
		public void SetInteger(string name, int value) => values[name] = value;
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetTrigger(string name) => values[name] = true;
		public bool GetBool(string name) => values.TryGetValue(name, out object v) && v is bool b && b;
	}

	// 音は鳴らさず、音量と再生位置だけを持つ
	public class AudioSource : Behaviour {
		public float volume = 1, time;
		public bool loop;
		public void Play() => time = 0;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(string sceneName) => Host.RequestScene(sceneName);
	}
}
