/*
 * Shows a credits panel centred on the main camera, with the shared Text component switched to a
 * smaller font and tighter line spacing while the panel is open. OpenCredit plays an opening
 * sound, activates the panel, saves the Text's current size and spacing, applies the credit values
 * and fills in the text. Update then checks input each frame while the object is active. A select,
 * return or escape press plays a closing sound, and Close restores the saved values and hides the
 * Text and the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CreditProc : MonoBehaviour
{
	/// <summary>
	/// Font size and line spacing used only while the credits are shown; Close puts back whatever
	/// values OpenCredit found.
	/// </summary>
	private static readonly int FONT_SIZE_CRE = 11;
	private static readonly float LINE_SPACE_CRE = 1f;

	public UnityEngine.UI.Text TextOpt;
	private GameObject goTitleCtrl;

	private SeCtrlForUIProc scSeCFUI;

	/// <summary>
	/// Values the Text had before OpenCredit overrode them, so other screens that use the same Text
	/// get their own settings back.
	/// </summary>
	private int fontSizeOld;
	private float lineSpaceOld;

	void Start()
	{
		//ランドマークになってるタイトルコントローラを探す
		goTitleCtrl = GameObject.Find("TitleCtrl");
	}

	// Update is called once per frame
	void Update()
	{
		CheckKey();
	}

	/// <summary>
	/// クレジット起動処理
	/// </summary>
	public void OpenCredit()
	{
		//SE Utilityクラスの取得
		if (scSeCFUI == null)
		{
			//SE Utilityクラスを取得する
			scSeCFUI = this.GetComponent<SeCtrlForUIProc>();
		}
		//SE再生
		scSeCFUI.Play(SeCtrlForUIProc.SEs.Opne);
		//自オブジェクト描画
		this.gameObject.SetActive(true);
		// Only x and y follow the camera; the panel keeps its own z so it stays at its depth in
		// front of the scene.
		Vector3 vCam = Camera.main.transform.position;
		//カメラに追従する
		gameObject.transform.position = new Vector3(vCam.x, vCam.y
													, transform.position.z);
		//サイズ変更
		fontSizeOld = TextOpt.fontSize;
		// Both values are read before the assignments below overwrite them; swapping that order
		// would make Close "restore" the credit settings.
		lineSpaceOld = TextOpt.lineSpacing;
		TextOpt.fontSize = FONT_SIZE_CRE;
		TextOpt.lineSpacing = LINE_SPACE_CRE;

		TextOpt.gameObject.SetActive(true);
		//文字列設定
		SetText();
	}

	/// <summary>
	/// クレジット終了処理
	/// </summary>
	private void Close()
	{
		//サイズ戻し
		TextOpt.fontSize = fontSizeOld;
		TextOpt.lineSpacing = lineSpaceOld;

		TextOpt.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// キー入力確認
	/// </summary>
	private void CheckKey()
	{
		// Any one of the three presses closes the panel, and the closing sound plays before the
		// objects are deactivated.
		if (InfoKey.OnSelBtn || InfoKey.OnRtnBtn || InfoKey.OnEsc == true)
		{
			scSeCFUI.Play(SeCtrlForUIProc.SEs.Close);
			Close();
		}
	}

	/// <summary>
	/// 表示テキスト設定
	/// </summary>
	private void SetText()
	{
		// The list is built by concatenation with World.RETURN as the line break; the full-width
		// space indents entries, and the tab runs line up the scene, title and author columns.
		string cont = "";

		cont += "使用素材：" + World.RETURN;
		cont += "BGM：" + World.RETURN;
		cont += "　" + "DOVA-SYNDROME" + World.RETURN;
		cont += "　" + "https://dova-s.jp/" + World.RETURN;
		cont += "　" + "詳細：" + World.RETURN;
        cont += "　" + "使用シーン\t\t\t曲名\t\t\t\t\t\t\t\t作者名" + World.RETURN;
        cont += "　" + "：Stage01\t\t\t：スーパーにて\t\t\t\t\t：ソラノ 様" + World.RETURN;
        cont += "　" + "：Stage02\t\t\t：Bye-bye, Cherry Blossom Road\t：柊レン 様" + World.RETURN;
        cont += "　" + "：Stage03\t\t\t：Lazy Midnight(深夜にまったり)\t：青葉ユイ 様" + World.RETURN;
        cont += "　" + "：Stage04\t\t\t：Ancient Great Forest\t\t\t：Kenji Morrow 様" + World.RETURN;
        cont += "　" + "：Stage05\t\t\t：旅のさがしもの\t\t\t\t\t：nami 様" + World.RETURN;
        cont += "　" + "：Stage06\t\t\t：Happy Rain\t\t\t\t\t：SOUNDRAIL 様" + World.RETURN;
        cont += "　" + "：ボス戦\t\t\t：ミラクルMAX　だーくねす\t\t：柊レン 様" + World.RETURN;
        cont += "　" + "：ボス戦（特殊）\t：伏魔殿\t\t\t\t\t\t\t：M’s Sound Works 様" + World.RETURN;
        cont += "　" + "：ボス戦（特殊）\t：Dead or Alive\t\t\t\t\t\t\t：雪音 様" + World.RETURN;
        cont += "　" + "：ステージクリア\t：あやふや\t\t\t\t\t\t：chair_7 様" + World.RETURN;
        cont += "　" + "：電光エンジン発動\t：カーチェイス!!\t\t\t\t\t：polo mira 様" + World.RETURN;
        cont += "　" + "：エンディング\t\t：夢牧場と春の詩\t\t\t\t\t：くるみ42 様" + World.RETURN;
        cont += World.RETURN;

        cont += "SE：" + World.RETURN;
        cont += "　" + "効果音ラボ" + World.RETURN;
        cont += "　" + "https://soundeffect-lab.info/" + World.RETURN;
        cont += "　" + "効果音辞典" + World.RETURN;
        cont += "　" + "https://sounddictionary.info/" + World.RETURN;
        cont += "　" + "On-Jin ～音人～" + World.RETURN;
        cont += "　" + "https://on-jin.com/kiyaku.php" + World.RETURN;
        cont += "　" + "無料効果音で遊ぼう！" + World.RETURN;
        cont += "　" + "https://free-sound-site.example/freesound.html" + World.RETURN;
        cont += World.RETURN;

        cont += "フォント：" + World.RETURN;
        cont += "　" + "「やさしさゴシックボールド」" + World.RETURN;
        cont += "　" + "フォントな" + World.RETURN;
        cont += "　" + "http://www.fontna.com/" + World.RETURN;
        cont += World.RETURN;

        // The string is assigned after OpenCredit has applied the credit font size and spacing, so
        // it is laid out with those values.
        TextOpt.text = cont;
	}
}
