/*
 * Produces the ordered dialogue events for a second cast in the same shape as EventListKha. One
 * call creates a new list, appends nine EventInfo objects in display order and returns it. Each
 * event is built by alternating AddAction and AddControl(Controls.KeyInput) calls. AddAction
 * receives either a lone string or a NameEObj speaker, an integer from 0 to 3 and the text.
 * Nothing is cached, so every call rebuilds all events from scratch.
 */
using System.Collections.Generic;
using static EventProc;

//===========================================
// イベントデータ・まゆのＭＴ　（イベント見た目順）
//===========================================
public static class EventListMyu
{
	/// <summary>
	/// Same seven names as in EventListKha, with default values 0 to 6; nothing in GetEventData
	/// refers to them.
	/// </summary>
	public enum EnEvent
	{
		home,
		home2,
        stg01,
        stg02,
        stg03,
        stg04,
        stg05,
    }
	/// <summary>
	/// As in the other list, each event's index is fixed purely by the order of the Add calls, so
	/// moving a block renumbers everything after it.
	/// </summary>
	public static List<EventInfo> GetEventData()
	{
		// A fresh list per call, so callers never share or mutate a cached copy.
		List<EventInfo> lstEvent = new List<EventInfo>();
		// A single variable is reused for every event; the new EventInfo assigned before each
		// block keeps the list entries distinct.
		EventInfo event1;

		//===========================================
		// ahome  （１ループ目）
		//===========================================
		event1 = new EventInfo();
		// A speakerless line opens the first event, which becomes index 0.
		event1.AddAction("ここは、わるい夢のきょてんです。");
		// Every AddAction in this file is paired with a following KeyInput control; keeping that
		// pairing means adding or removing lines two calls at a time.
		event1.AddControl(Controls.KeyInput);
		// The integer passed with a speaker here ranges over 0 to 3 throughout the file.
		event1.AddAction(NameEObj.Non, 2, $"まゆ　あなたメイドに転職したの？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 1, $"手伝いを募集したのです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"世界をほろぼすタイプの手伝いですか？");
		event1.AddControl(Controls.KeyInput);
		// The $ prefix lets {World.RETURN} insert its value between the two sentences.
		event1.AddAction(NameEObj.Myu, 0, $"世界をほろぼさないタイプの手伝いです。{World.RETURN}それなのに、申し込み０人だったのです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"ごしゅうしょうさまね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"だから、自分で自分の募集に応募してですね。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"申し込み１人になりましたね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"新しい生活に明るい期待をしながら、{World.RETURN}私が選んだお手伝いさんの制服をですね・・・");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3, $"かなしみ");
		event1.AddControl(Controls.KeyInput);
		// Index 0 is appended with ten speaker or narration lines.
		lstEvent.Add(event1);


		//===========================================
		// ahome  （２ループ目）
		//===========================================
		event1 = new EventInfo();
		// Added as index 1; the dialogue alternates strictly between NameEObj.Myu and NameEObj.Non
		// after the opening line.
		event1.AddAction("ここも、わるい夢のきょてんです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"光でない明かり……表層に近い場所ですね。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"来たようね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"何かあったのですか？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 1, $"最後の羊が見つかりました");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 1, $"最後の羊は最後につかまえる羊。{World.RETURN}すなわち夢の終わりですね。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 1, $"そうなの");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 2, $"最初から最後の羊がいれば……");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3, $"それはもう最初の羊なの");
		event1.AddControl(Controls.KeyInput);
		// Index 1 is appended, completing the two home-base events.
		lstEvent.Add(event1);



		//===========================================
		// stg01 (１)  羊牧場
		//===========================================
		event1 = new EventInfo();

		// Added as index 2, the first stage event; the blank line before it has no effect on the
		// calls.
		event1.AddAction($"ここは１２番目にわるい夢。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"のんの魔術の中じゃないですかここ。");
		event1.AddControl(Controls.KeyInput);
		// Another speakerless line, so it uses the single-string overload even though it reads as
		// spoken text.
		event1.AddAction($"おかえりまさいませ、ほろびの魔女様。{World.RETURN}当店の羊はセルフサービスになっています。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 3, $"うわあぁぁん。");
		event1.AddControl(Controls.KeyInput);
		// Index 2 holds four actions, two with a speaker and two without.
		lstEvent.Add(event1);
		//===========================================
		// stg01 (２)  ないとめあ牧場
		//===========================================

		event1 = new EventInfo();
		// Added as index 3, directly after index 2, so the two scenes headed stg01 stay adjacent.
		event1.AddAction($"ここは、ないとめあ牧場。{World.RETURN}集めた羊が帰るところです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"え、これ何やらされるんですか？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 1, $"いつもがんばっているまゆがリフレッシュできる{World.RETURN}そんな風景を用意したの");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 2, $"持つべきものは魔女友達ですね。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"ところで　まゆは　超次元砲　好き？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 2, $"別に何とも思いませんが？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"ＵＦＯのクレーンゲームは　好きだったよね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 3, $"さっきから視界に入れないようにしてたのに！");
		event1.AddControl(Controls.KeyInput);

		// Index 3 is appended after eight actions.
		lstEvent.Add(event1);
		//===========================================
		// stg02 (３) ないとめあ高速
		//===========================================
		event1 = new EventInfo();

		// Added as index 4. The narration text is split into three segments by two World.RETURN
		// insertions.
		event1.AddAction($"ここは、ないとめあ高速。{World.RETURN}今夜も車輪羊たちが熱い走りを繰り広げたり、{World.RETURN}路肩の草を食べたりしている。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 2, $"ここは静かでいいところですね。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Rtg, 0, $"ＭＥＯＷ！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 3, $"ひえっ！？　ネコ科の猛獣！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Rtg, 1, $"ウエサマやぞ！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 3, $"のん！　のんはどこですか！{World.RETURN}助けてください！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"その子はライオンタイガーちゃんなの{World.RETURN}ここのボスだから　羊を回収するついでに{World.RETURN}倒してきてほしいの");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"チーターじゃないんですね……");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Rtg, 1, $"ウエサマやぞ！");
		event1.AddControl(Controls.KeyInput);

		// Index 4 is appended; NameEObj.Rtg speaks three times in it.
		lstEvent.Add(event1);

		//===========================================
		// stg03（４）喪われた町
		//===========================================
		event1 = new EventInfo();

		// Added as index 5, opening with a three-segment narration line.
		event1.AddAction($"ここは、喪われた町。{World.RETURN}意味不明な町運営がたたりを引き起こし、{World.RETURN}今はただ、おばけだけが元気に暮らしている。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 3, $"ああああ、帰りたい！　もう、帰りたい！{World.RETURN}誰か助けてください！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Mtr, 0, $"そこの人、どうかこの町を救ってください。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 3, $"出た！？　おばけ出た！{World.RETURN}早く成仏してくださいー！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Mtr, 1, $"まだ町おこしができていないので、{World.RETURN}死にきれないのです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"えぇ、難易度高すぎませんか？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Mtr, 2, $"おばけのボス、たたりがみちゃんをたいじして、{World.RETURN}残ったおばけたちをボランティアで永久に{World.RETURN}働かせる町おこし計画があるのです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"その計画が一番怖いのですが……");
		event1.AddControl(Controls.KeyInput);

		// Index 5 is appended.
		lstEvent.Add(event1);

		//===========================================
		// stg04 くらがりの城
		//===========================================
		event1 = new EventInfo();
		// Added as index 6. This event starts directly with a speaker line and has no narration at
		// all.
		event1.AddAction(NameEObj.Myu, 0, $"ところで最後の羊はどこにいるのですか？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 1, $"飢えた大羊が連れて行ったの");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"えぇ……、ちなみにここは？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"飢えた大羊のすみかの手前");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"…………");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"…………");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 3, $"！？");
		event1.AddControl(Controls.KeyInput);
		// Index 6 is appended.
		lstEvent.Add(event1);

		//===========================================
		// stg05 地下遺跡
		//===========================================
		event1 = new EventInfo();
		// Added as index 7. The opening narration matches the corresponding stage event in
		// EventListKha.
		event1.AddAction($"ここは地底人の暮らす、地底の町。地下街。{World.RETURN}ながい眠りからさめた地下遺跡。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 1, $"ほろびのかおりがします。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"まゆ　あなたの家　うどんのにおいするの？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 3, $"そういう意味じゃないです。{World.RETURN}ほろびは無味無臭です。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 1, $"…………たしかに");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 2, $"…………");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"えっ、{World.RETURN}今どこから確信を得たのですか？");
		event1.AddControl(Controls.KeyInput);
		// Index 7 is appended; two consecutive NameEObj.Myu lines appear just before it, each
		// still followed by its own KeyInput.
		lstEvent.Add(event1);


		//===========================================
		// stg06（５）くらがりの城
		//===========================================
		event1 = new EventInfo();
		// Final event, added as index 8, opening with two speakerless lines.
		event1.AddAction($"ここはくらがりの城。");
		event1.AddControl(Controls.KeyInput);
		// Three segments are joined by two World.RETURN insertions within one narration action.
		event1.AddAction($"わるいゆめの四天王のリーダー、あすはちゃんと{World.RETURN}それを守る四天王最強のさよなら魚類ちゃんが、{World.RETURN}待ち受けています。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 1, $"よくばりセットですね。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"そのよくばりセット　まゆの分ですよ");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"返品とか……できないですかね？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"できると思いますか？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Myu, 0, $"…………");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 1, $"…………");
		event1.AddControl(Controls.KeyInput);

		// After this Add the list holds nine events, indices 0 through 8.
		lstEvent.Add(event1);



		// The method keeps no reference to the list it returns, so callers may change it freely.
		return lstEvent;
	}
}
