using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the story scenes of the hero being played. The world is paused while a scene runs, so
/// everything here waits on frames, not on scaled time.
/// </summary>
public class EventProc : MonoBehaviour {

	/* 手順の制御 */
	public enum Controls {
		KeyInput,		// 決定キー待ち
	}

	/* 手順 */
	public class EventStep {
		public bool FlagControl { get; private set; }		// 制御の手順かどうか
		public Controls Control { get; private set; }		// 制御
		public string Name { get; private set; }			// 話者（NameEObj）
		public int Face { get; private set; }				// 表情
		public string Text { get; private set; }			// 本文

		// 表示
		public EventStep(string _Name, int _Face, string _Text) {
			FlagControl = false;
			Name = _Name;
			Face = _Face;
			Text = _Text;
		}

		// 制御
		public EventStep(Controls _Control) {
			FlagControl = true;
			Control = _Control;
		}
	}

	/* イベント（１シーン） */
	public class EventInfo {
		// Steps run in the order they were added.
		public List<EventStep> ListStep { get; private set; } = new List<EventStep>();

		// ナレーション
		public void AddAction(string text) {
			ListStep.Add(new EventStep(NameEObj.Narration, 0, text));
		}

		// セリフ付
		public void AddAction(string name, int face, string text) {
			ListStep.Add(new EventStep(name, face, text));
		}

		// 制御
		public void AddControl(Controls control) {
			ListStep.Add(new EventStep(control));
		}
	}

	/* 公開変数宣言項目 */
	public GameObject goWindow;				// イベントウインドウ（立ち絵もここに置く）
	public Text goTextMsg;					// 本文
	public Text goTextName;					// 話者名
	// 立ち絵（UICharCtrl付き）　表情番号順
	public Image[] goSch;
	public Image[] goKha;
	public Image[] goNon;
	public Image[] goMyu;
	public Image[] goRga;
	public Image[] goRtg;
	public Image[] goMtr;

	// 非公開変数
	private EvAshCtrl scEvAshCtrl;			// Ashの立ち絵（この物に付いている）
	private List<EventInfo> lstEvent;		// 使用キャラのイベント一覧
	private Image imgFace;					// 表示中の立ち絵

	// 初期化
	public void Init() {
		scEvAshCtrl = GetComponent<EvAshCtrl>();

		switch(SysData.GetTroubleshooter()) {
			case Option.eTroubleshooter.sachi:	lstEvent = EventListSch.GetEventData();	break;
			case Option.eTroubleshooter.kyoha:	lstEvent = EventListKha.GetEventData();	break;
			case Option.eTroubleshooter.mayu:	lstEvent = EventListMyu.GetEventData();	break;
			case Option.eTroubleshooter.ringo:	lstEvent = EventListRga.GetEventData();	break;
			default:							lstEvent = EventListSch.GetEventData();	break;
		}

		goWindow.SetActive(false);
	}

	// イベント開始
	public void StartEvent(int index) {
		GameInfo.SetStateEvent(true);						// 世界停止
		StartCoroutine(PlayEvent(lstEvent[index]));
	}

	// イベント進行
	private IEnumerator PlayEvent(EventInfo info) {
		goWindow.SetActive(true);

		foreach(EventStep step in info.ListStep) {
			if(step.FlagControl) {
				if(step.Control == Controls.KeyInput) {
					// Waits at least one frame, so the press that started the scene or showed the
					// line is not taken.
					do {
						yield return null;
					} while(!InfoKey.OnSelBtn);
				}
			}
			else {
				SetAction(step);
			}
		}

		ClrFace();
		goWindow.SetActive(false);
		GameInfo.SetStateEvent(false);						// 世界再開
	}

	// 表示
	private void SetAction(EventStep step) {
		ClrFace();
		if(step.Name == NameEObj.Narration) {
			goTextName.text = "";
		}
		else {
			goTextName.text = step.Name;
			if(step.Name == NameEObj.Ash) {
				imgFace = scEvAshCtrl.SetImg((EvAshCtrl.EnDiff)step.Face, false, goWindow);
			}
			else {
				SetFace(GetFaces(step.Name)[step.Face]);
			}
		}
		goTextMsg.text = step.Text;
	}

	// 話者の立ち絵一覧
	private Image[] GetFaces(string name) {
		Image[] faces;
		if(name == NameEObj.Sch)		{ faces = goSch; }
		else if(name == NameEObj.Kha)	{ faces = goKha; }
		else if(name == NameEObj.Non)	{ faces = goNon; }
		else if(name == NameEObj.Myu)	{ faces = goMyu; }
		else if(name == NameEObj.Rga)	{ faces = goRga; }
		else if(name == NameEObj.Rtg)	{ faces = goRtg; }
		else							{ faces = goMtr; }
		return faces;
	}

	// 立ち絵の生成（EvAshCtrl.SetImgと同じ置き方）
	private void SetFace(Image img) {
		imgFace = Instantiate(img, Vector3.zero, Quaternion.identity);
		imgFace.transform.SetParent(goWindow.transform, false);
		imgFace.GetComponent<UICharCtrl>().Init(UICharCtrl.eMode.set);
	}

	// 立ち絵の消去
	private void ClrFace() {
		if(imgFace != null) {
			Destroy(imgFace.gameObject);
			imgFace = null;
		}
	}

}	// EventProc
