/*
 * Runs the stage select bubble. Open hides the text, fires the open animation and starts a timer,
 * and when the timer ends Update draws the selected stage number. SetNum rebuilds the two digit
 * objects from the txtNum prefabs and picks which left and right arrows show. It then shows a
 * second area bubble with its own digits and coin mark, or hides it when the newest stage has no
 * areas yet. Digit objects are destroyed and re-created on every refresh.
 */
using UnityEngine;

public class HukiCtrl : MonoBehaviour {

	/* 定数宣言 */
	private static readonly float 	TIME_OPEN		= 0.43f;		// 開く動作にかかる時間
	/// <summary>
	/// All four digit positions are local to this bubble and are applied after instantiation.
	/// </summary>
	private static readonly Vector3	POS_NUM_1		= new Vector3(0.95f, 0.15f, 0.0f);		// 表示数　位の座標
	private static readonly Vector3	POS_NUM_10		= new Vector3(0.6f, 0.15f, 0.0f);		// 表示数　十の座標
	private static readonly Vector3	POS_NUM_1_A		= new Vector3(3.0f, -1.23f, 0.0f);		// 表示数Area　位の座標
	private static readonly Vector3	POS_NUM_10_A	= new Vector3(2.65f, -1.23f, 0.0f);		// 表示数Area　十の座標

	/* 公開変数宣言 */
	// Unity設定項目
	public GameObject txt_Stage;
	public GameObject ss_yazL;			// 矢印S左向き
	public GameObject ss_yazR;			// 矢印S右向き
	public GameObject txtNum0;
	public GameObject txtNum1;
	public GameObject txtNum2;
	public GameObject txtNum3;
	public GameObject txtNum4;
	public GameObject txtNum5;
	public GameObject txtNum6;
	public GameObject txtNum7;
	public GameObject txtNum8;
	public GameObject txtNum9;
	public GameObject goHukiArea;		// ２つめの吹き出し（エリア）
	public GameObject ss_yazT;			// 矢印S上向き
	public GameObject ss_yazB;			// 矢印S下向き
	public GameObject coinStar;			// コインを拾っているかどうか

	// 非公開変数
	private ObjRoundTrip scYazL = null;			// ↑の左右矢印操作用の物
	private ObjRoundTrip scYazR = null;			// ＝
	private ObjRoundTrip scYazT = null;
	private ObjRoundTrip scYazB = null;
	private ObjSetAlpha scYazLAlpha = null;		// ↑の矢印の表示・非表示
	private ObjSetAlpha scYazRAlpha = null;		// ＝
	private ObjSetAlpha scYazTAlpha = null;
	private ObjSetAlpha scYazBAlpha = null;
	private Animator animator = null;
	private GameObject goNumKeta10 = null;		// 十
	private GameObject goNumKeta1 = null;		// 位
	private GameObject goNumKeta10_A = null;	// 十　エリア用
	private GameObject goNumKeta1_A = null;		// 位　エリア用
	/// <summary>
	/// Becomes true when the opening timer ends; nothing in this class sets it back to false.
	/// </summary>
	public bool FlagSetOK {get; private set;} = false;			// 設置時の設定が行われたか
	public bool FlagSetAreaOK {get; private set;} = false;		// AreaのON/OFF

	// 初期化処理
	public void Init() {
		// コンポーネント取得
		animator = GetComponent<Animator>();
		scYazL = ss_yazL.GetComponent<ObjRoundTrip>();
		scYazR = ss_yazR.GetComponent<ObjRoundTrip>();
		scYazT = ss_yazT.GetComponent<ObjRoundTrip>();
		scYazB = ss_yazB.GetComponent<ObjRoundTrip>();
		scYazLAlpha = ss_yazL.GetComponent<ObjSetAlpha>();
		scYazRAlpha = ss_yazR.GetComponent<ObjSetAlpha>();
		scYazTAlpha = ss_yazT.GetComponent<ObjSetAlpha>();
		scYazBAlpha = ss_yazB.GetComponent<ObjSetAlpha>();
		scYazL.Init();
		scYazR.Init();
		scYazT.Init();
		scYazB.Init();
		scYazLAlpha.Init();
		scYazRAlpha.Init();
		scYazTAlpha.Init();
		scYazBAlpha.Init();

		coinStar.SetActive(false);

	}

	// Update() is called once per frame
	private float timerOpen;			// ふきだしが開く時間計測用
	void Update() {
		// Scaled deltaTime means the countdown stops while Time.timeScale is 0.
		if(timerOpen > 0f) {
			timerOpen -= Time.deltaTime;
			if(timerOpen <= 0f) {
				FlagSetOK = true;
				txt_Stage.SetActive(true);
				// The stage number is drawn only once the bubble has fully opened, about 0.43 s
				// after Open.
				SetNum((int)GameInfo.StageNumSfaSele);
			}
		}
	}

	// 吹き出しが開く
	public void Open() {
		SetYazLR(false, false);			// 両矢印とも非表示の状態に
		txt_Stage.SetActive(false);		// キャラクターが開ききるまで、吹き出しのテキストを表示しない
		SetActHukiArea(false);			// ふきだしの非表示

		gameObject.SetActive(true);		// 表示

		animator.SetTrigger(AnmTrg.EvtTrigger);		// トリガー起動

		timerOpen = TIME_OPEN;		// ふきだしが開く時間
	}

	// 吹き出しを閉じる
	public void Close() {
		DestNums();				// 全ての番号を消す
		DestNumsA();
		SetYazLR(false, false);			// 両矢印とも非表示の状態に
		txt_Stage.SetActive(false);		// キャラクターが開ききるまで、吹き出しのテキストを表示しない
		SetActHukiArea(false);			// ふきだしの非表示

		gameObject.SetActive(false);	// 非表示
	}

	// 番号表示
	public void SetNum(int num) {
		DestNums();		// 番号削除

		// Example: 12 splits into 1 and 2, and 7 into 0 and 7, so single digits show a leading
		// zero. A tens value above 9 falls to the "0" prefab.
		int numKeta10 = num / 10;		// 十の位
		int numKeta1 = num % 10;		// 位

		// 番号を表示
		goNumKeta10 = Instantiate(GetNumGo(numKeta10), POS_NUM_10, Quaternion.identity, transform);
		goNumKeta1 = Instantiate(GetNumGo(numKeta1), POS_NUM_1, Quaternion.identity, transform);

		// 位置調整
		goNumKeta10.transform.localPosition = POS_NUM_10;
		goNumKeta1.transform.localPosition = POS_NUM_1;

		// Num値で矢印処理
		if(num == 1) {		// 1だったら...
			SetYazLR(false, true);
		}
		else if((int)GameInfo.GetSNum(num) == SysData.ThisData.NewStage || GameInfo.GetSNum(num) == GameInfo.SNUM_MAX) {		// 最大値だったら...
			SetYazLR(true, false);
		}
		else {
			SetYazLR();			// 初期化
		}

		GameInfo.SetAreaNumSfaNow();		// 現在のエリア数に設定

		// When the selected stage is the newest and its NewArea is 0, the area bubble stays hidden
		// and the area selection is forced to 0.
		if((int)GameInfo.StageNumSfaSele == SysData.ThisData.NewStage && SysData.ThisData.NewArea == 0) {	// まだ０エリアであれば...
			SetActHukiArea(false);
			GameInfo.SetAreaNumSfaSele(0);
		}
		else {					// それ以外
			SetActHukiArea(true);			// ふきだしの表示
			SetNumHukiArea();				// エリア数の表示
		}
	}

	// 番号表示（パラメータなし）
	public void SetNum() {
		SetNum((int)GameInfo.StageNumSfaSele);
	}

	// 渡された数に応じたGameObjectを返す
	private GameObject GetNumGo(int num) {
		GameObject go;
		switch(num) {
			case 9: go = txtNum9;	break;
			case 8: go = txtNum8;	break;
			case 7: go = txtNum7;	break;
			case 6: go = txtNum6;	break;
			case 5: go = txtNum5;	break;
			case 4: go = txtNum4;	break;
			case 3: go = txtNum3;	break;
			case 2: go = txtNum2;	break;
			case 1: go = txtNum1;	break;
			default: go = txtNum0;	break;
		}
		return go;
	}

	// 矢印の左右の処理
	private void SetYazLR(bool ActL, bool ActR) {
		// The flags are negated before SetOnOffAlpha, so SetYazLR(false, false) gives the state
		// the callers describe as both arrows hidden.
		scYazLAlpha.SetOnOffAlpha(!ActL);
		scYazRAlpha.SetOnOffAlpha(!ActR);
	}

	// Stage矢印初期化
	private void SetYazLR() {
		SetYazLR(true, true);
	}

	// 矢印の上下処理
	private void SetYazTB(bool flagAct) {
		scYazTAlpha.SetOnOffAlpha(!flagAct);
		scYazBAlpha.SetOnOffAlpha(!flagAct);
	}

	// 番号削除
	private void DestNums() {
		if(goNumKeta10 != null) {
			// DestroyImmediate removes the old digits before this call goes on to create new ones.
			DestroyImmediate(goNumKeta10);
		}
		if(goNumKeta1 != null) {
			DestroyImmediate(goNumKeta1);
		}
	}

	// 番号削除
	private void DestNumsA() {
		if(goNumKeta10_A != null) {
			DestroyImmediate(goNumKeta10_A);
		}
		if(goNumKeta1_A != null) {
			DestroyImmediate(goNumKeta1_A);
		}
	}

	// ２つめの吹き出し（エリア）の処理
	private void SetActHukiArea(bool flagAct) {
		SetYazTB(flagAct);				// ふきだし（エリア）矢印の表示
		goHukiArea.SetActive(flagAct);	// ふきだし（エリア）の表示
		// Hiding the area bubble also removes its digits and the coin mark, so stale values do not
		// reappear when it is shown again.
		if(!flagAct) {					// ふきだし（エリア）を非表示にする場合...
			DestNumsA();				// 番号削除
			coinStar.SetActive(false);
		}

		FlagSetAreaOK = flagAct;		// 処理済の記録
	}

	// エリアの数を表示
	public void SetNumHukiArea() {
		DestNumsA();		// 番号削除

		// The area index starts at 0 but is shown from 1, so index 0 displays as "01".
		int num01 = GameInfo.AreaNumSfaSele + 1;		// 表示するエリア数

		int numKeta10 = num01 / 10;		// 十の位
		int numKeta1 = num01 % 10;		// 位

		// 番号を表示
		goNumKeta10_A = Instantiate(GetNumGo(numKeta10), POS_NUM_10_A, Quaternion.identity, transform);
		goNumKeta1_A = Instantiate(GetNumGo(numKeta1), POS_NUM_1_A, Quaternion.identity, transform);

		// 位置調整
		goNumKeta10_A.transform.localPosition = POS_NUM_10_A;
		goNumKeta1_A.transform.localPosition = POS_NUM_1_A;

		// コインを取っている場合、マークを表示
		bool flagCoin = SysData.ThisData.GetCoins((int)GameInfo.StageNumSfaSele, GameInfo.AreaNumSfaSele);
		coinStar.SetActive(flagCoin);
	}

}	// HukiCtrl
