using UnityEngine;
using UnityEngine.InputSystem;	// 追加

public class GamePadProc : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Checks once at start so a pad already connected before this object existed is detected.
        InfoKey.SetFlagCheckGP();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	/* 可変宣言 */
	void OnEnable() {
		// Paired with the removal in OnDisable so a disabled or destroyed object is never called
		// back.
		InputSystem.onDeviceChange += OnDeviceChange;
	}
	void OnDisable() {
		InputSystem.onDeviceChange -= OnDeviceChange;
	}

	/* GamePadのON/OFF検知 */
	private void OnDeviceChange(
		InputDevice device,				// デバイス
		InputDeviceChange change) {		// デバイスの変化

		// 切り替えた機器がGamepad
		if(device is Gamepad) {
			// 結果別処理
			switch(change) {
				// ケーブルの抜き差し、ワイヤレスの電源ON/OFF
				case InputDeviceChange.Added:					// GamePad追加
					// Both plug-in and removal rerun the same check rather than tracking the
					// change themselves.
					InfoKey.SetFlagCheckGP();					// Gamepadチェック
					break;
				case InputDeviceChange.Removed:					// GamePad削除
					InfoKey.SetFlagCheckGP();					// Gamepadチェック
					break;

				default: break;

			}	// switch(change)

		}	// if(device is Gamepad)

	}	// OnDeviceChange()

}
