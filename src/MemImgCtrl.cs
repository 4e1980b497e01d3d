using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one memory picture on the canvas and makes it see-through while the player stands in a
/// fixed screen area.
/// </summary>
public class MemImgCtrl : MonoBehaviour {

	/* 対象の思い出の画像 */
	public	enum	EnMem {
		mem00None,		// なし
		mem01Kmr,		// 虫
		mem02Egt,		// エジプト
		mem03Czh,		// ジャングル
		mem04Ufo,		// UFO
		mem05Nnk,		// 忍者
		mem06Xxx,		// PLEX
		mem07Bns,		// bonus
		mem08Byk,		// boyakiotoko
		mem09Mtr,		// machinery
		mem10Imt,		// imitation
		mem11KmrB,		// boss

	}	// enum EnMem

	// 定数宣言
	private static readonly Vector2	PosMinPL	= new Vector2(-5.8f, 1.0f);			// 透明にならない範囲　最小値
	private static readonly Vector2	PosMaxPL	= new Vector2(-3.5f, 3.5f);			// 透明にならない範囲　最大値

	// Unity設定項目
	public GameObject dirCanvas;					// 親となるキャンバス

	public Image go01Kmr;							// 虫
	public Image go02Egt;							// エジプト
	public Image go03Czh;							// ジャングル
	public Image go04Ufo;							// UFO
	public Image go05Nnk;							// 忍者
	public Image go06Xxx;							// ??
	public Image go07Bns;							// ドット絵も悪くないんですが、最初から組んであった画像を利用。
	public Image go08Byk;							// 弥生
	public Image go09Mtr;							// 平成
	public Image go10Imt;							// 令和
	public Image go11KmrB;							// 虫　ボス戦

	// 非公開変数
	private StageProc scStageProc;					// ステージ管理スクリプト
	private EnMem memNow;						// 現在（ひとつ前が多くあってるかも）セット中
	private Image uiNow;							// 生み出した物
	private bool flagA;								// 透明かどうか

	// 開始処理
	void Start() {
		// コンポーネント関係
		scStageProc = GetComponent<GameProc>().GetStageProc();
	}

	// 毎フレーム処理
	void Update() {
		if(GameInfo.State == GameInfo.States.Game && uiNow != null) {
			// FootHold限定
			if(GameInfo.ControlTgt == GameInfo.CTgt.FH) {
				GameObject goPL = scStageProc.GetGoPL();		// プレイヤーのゲームオブジェクト取得
				if(goPL != null) {
					
					// プレイヤーの指定の座標範囲内であれば
					if(goPL.transform.position.x >= PosMinPL.x && goPL.transform.position.x <= PosMaxPL.x
						&& goPL.transform.position.y >= PosMinPL.y && goPL.transform.position.y <= PosMaxPL.y) {
						SetImgA(true);
					}
					// 指定の範囲外
					else {
						SetImgA(false);
					}
				}
			}
			else {
				// Outside the FH control target the picture returns to opaque.
				if(flagA) {
					SetImgA(false);
				}
			}
		}
	}

	// 思い出イメージのセット処理
	public void SetImg(EnMem mem) {
		Image goMem;
		switch(mem) {
			case EnMem.mem01Kmr:	goMem = go01Kmr;	break;		// 虫
			case EnMem.mem02Egt:	goMem = go02Egt;	break;		// エジプト
			case EnMem.mem03Czh:	goMem = go03Czh;	break;		// ジャングル
			case EnMem.mem04Ufo:	goMem = go04Ufo;	break;		// UFO
			case EnMem.mem05Nnk:	goMem = go05Nnk;	break;		// 忍者
			case EnMem.mem06Xxx:	goMem = go06Xxx;	break;		// ??
			case EnMem.mem07Bns:	goMem = go07Bns;	break;		// ボーナス
			case EnMem.mem08Byk:	goMem = go08Byk;	break;		// 弥生
			case EnMem.mem09Mtr:	goMem = go09Mtr;	break;		// 平成
			case EnMem.mem10Imt:	goMem = go10Imt;	break;		// 令和
			case EnMem.mem11KmrB:	goMem = go11KmrB;	break;		// 虫　ボス戦
			default: goMem = null;				break;		// なし
		}	// swith(mem)

		// Calling again with the same picture does nothing, so repeat calls keep the current
		// instance and its alpha.
		if(mem != memNow) {					// 前回の物と対象の画像が違う場合...
			// 前回の生成物の削除
			Destroy(uiNow);
			
			// 指定された画像を生成する
			if(goMem != null) {
				uiNow = Instantiate(goMem);			// 指定された物を作製
				uiNow.transform.SetParent(dirCanvas.transform,false);			// 親をCanvasにする。
			}
			// The new picture starts opaque, so the flag is reset to match.
			flagA = false;									// 透明化のフラグ降ろす
		}	// mem != memNow

		// ひとつ前の情報を記録
		memNow = mem;

	}	// SetImg

	// 画像A
	public void SetImgA(bool flag) {
		// Checked against flagA so the color is written only when the state actually changes.
		if(flagA != flag) {
			// 対象のオブジェクトが存在する場合
			if(uiNow != null) {
				// 画像の色を取り出す
				Color col = uiNow.color;

				// 受け取ったBool値によって透明度設定
				if(flag) {
					col.a = 0.25f;
				}
				else {
					col.a = 1f;
				}
				
				// 再設定
				uiNow.color = col;
			}
			
			// フラグの入れ替え
			flagA = flag;
		}

	}	// SetImgA

}	// MemImgCtrl
