/*
 * Builds the scripted dialogue for one cast and returns it as an ordered list of EventInfo
 * objects. GetEventData creates a new list on each call and appends nine events in display order:
 * two home-base scenes, then seven stage scenes. Inside each event, every AddAction is followed by
 * an AddControl(Controls.KeyInput) call. AddAction receives either a lone string with no speaker,
 * or a NameEObj speaker, an integer and the text. The class holds no state, so every call rebuilds
 * each EventInfo and hands back an independent list.
 */
using System.Collections.Generic;
using static EventProc;

//===========================================
// イベントデータ・きょうはのＭＴ　（イベント見た目順）
//===========================================
public static class EventListKha
{
	/// <summary>
	/// Declares home, home2 and stg01 through stg05 in that order, so they take the default
	/// underlying values 0 to 6; GetEventData itself never reads them.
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
	/// List position follows the order of the Add calls below. Inserting, removing or reordering a
	/// block shifts the index of every event after it.
	/// </summary>
	public static List<EventInfo> GetEventData()
	{
		List<EventInfo> lstEvent = new List<EventInfo>();
		// event1 gets a new EventInfo before each block. Without that reassignment, the same
		// instance would be added to the list twice and would keep collecting the next block's
		// lines.
		EventInfo event1;

		//===========================================
		// ahome  （１ループ目）
		//===========================================
		event1 = new EventInfo();
		// The single-string overload adds a line with no NameEObj speaker and no integer argument.
		event1.AddAction("ここは、わるい夢のきょてんです。");
		// In this file each AddAction call is followed at once by a KeyInput control, so actions
		// and controls alternate one for one within every event.
		event1.AddControl(Controls.KeyInput);
		// The three-argument overload takes the speaker, an integer and the text. Across this file
		// the integer is always 0, 1, 2 or 3.
		event1.AddAction(NameEObj.Kha, 2, $"ボス！　きょうはがまいりました。");
		event1.AddControl(Controls.KeyInput);
		// The $ prefix makes {World.RETURN} insert that member's value between the two text
		// segments instead of appearing as literal braces.
		event1.AddAction(NameEObj.Non, 2, $"おかえりなさい　きょうはちゃん{World.RETURN}羊をあつめているようね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"今夜は逃げ出した羊の数、増えてました？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"まだお昼よ{World.RETURN}逃げた羊は増えてたの");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"……牧場のさくを低くしたのは{World.RETURN}きょうはちゃんね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"はい。ひつじがさくをとびこえる時に、{World.RETURN}ケガしないようにしてあげました。{World.RETURN}しいくがかりなので！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3, $"やさしさのせいなのね　羊も喜んでいると思うの");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 1, $"ボスも喜んで！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"つらい");
		event1.AddControl(Controls.KeyInput);
		// This first completed event becomes index 0 of the returned list.
		lstEvent.Add(event1);


		//===========================================
		// ahome  （２ループ目）
		//===========================================
		event1 = new EventInfo();
		// Same alternating structure as the previous event with different text; it is added as
		// index 1.
		event1.AddAction("ここも、わるい夢のきょてんです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 2, $"ポテサラちゃんに会いに来ました！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3, $"ポテサラちゃん？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"ポテサラちゃんは、ウサギさんです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"ウサギに名前つけたのですね。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"それより　最後の羊が見つかりました{World.RETURN}これをつかまえれば　ゆめのおわりです");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 1, $"もうちょっとだけ続くんじゃ！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"楽しそうね");
		event1.AddControl(Controls.KeyInput);
		// Index 1 is appended here, after index 0, which keeps the two home-base scenes in order.
		lstEvent.Add(event1);


		//===========================================
		// stg01 (１)  羊牧場
		//===========================================
		event1 = new EventInfo();
		// First of the stage scenes, added as index 2. It opens with two narration lines, each
		// split by World.RETURN.
		event1.AddAction($"そこは海のにおいがする明るいどうくつでした。{World.RETURN}１２番目にわるい夢の中にいました。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction($"わたしはそこにわたしが立っているのを{World.RETURN}見つける。　夢の中のわたし。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"羊をあつめないと。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction($"１２番目にわるい夢はとてもみじかい。");
		event1.AddControl(Controls.KeyInput);
		// This event holds only four actions, three of them without a speaker.
		lstEvent.Add(event1);


		//===========================================
		// stg01 (２)  ないとめあ牧場
		//===========================================
		event1 = new EventInfo();
		// Added as index 3. Narration opens it, and the exchange alternates between NameEObj.Non
		// and NameEObj.Kha.
		event1.AddAction($"ここはないとめあ牧場。{World.RETURN}集めた羊が帰るところです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3, $"きょうはちゃん　大変です{World.RETURN}牧場がＵＦＯに侵略されています");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 1, $"これはえんしゅうではない、って２回くりかえす{World.RETURN}やつですか！？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"えんしゅうではないやつです{World.RETURN}くりかえします　えんしゅうではないやつです");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 1, $"なので　きょうはちゃんには{World.RETURN}この「超次元砲」でたいじしてきてもらいます");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"……超次元砲。完成していたのか。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"知ってるの？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"知らないぞい。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"つらい");
		event1.AddControl(Controls.KeyInput);
		// Index 3 is appended directly after index 2, so both scenes headed stg01 sit next to each
		// other in the list.
		lstEvent.Add(event1);


		//===========================================
		// stg02 (３) ないとめあ高速
		//===========================================
		event1 = new EventInfo();
		// Unlike the earlier stage events, this one opens with a spoken line from NameEObj.Rtg
		// rather than narration; the text uses two World.RETURN splits.
		event1.AddAction(NameEObj.Rtg, 0, $"ないとめあ高速……俺たちと俺たち以外の{World.RETURN}明日の昨日のＳＴＲＥＥＴ……{World.RETURN}……ＳＴＲＥＥＴて何？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"あ、わるいゆめの四天王");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Rtg, 1, $"ウエサマやぞ！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 2, $"しってるやぞー");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Rtg, 1, $"！？");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3, $"きょうはちゃん　いいところにいますね{World.RETURN}そこのライオンタイガーちゃんを{World.RETURN}追い払ってきてください");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 2, $"それじゃあ、ハンマーを用意してきます。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Rtg, 1, $"！？");
		event1.AddControl(Controls.KeyInput);
		// Added as index 4.
		lstEvent.Add(event1);


		//===========================================
		// stg03（４）喪われた町
		//===========================================
		event1 = new EventInfo();
		// Added as index 5. The exchange is between NameEObj.Mtr and NameEObj.Kha only.
		event1.AddAction(NameEObj.Mtr, 1, $"うう……もう、おしまいだぁ……");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 2, $"通りすがりのしいくがかりでよければ、{World.RETURN}話をうかがいましょう。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Mtr, 0, $"たたりがみちゃんが、みんなをおばけに{World.RETURN}変えてしまったのです。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 3, $"しいくがかりに対応できる内容じゃなかった！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Mtr, 0, $"羊のおばけもいますよ。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"対象コンテンツの可能性出てきた！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Mtr, 0, $"たたりがみちゃんは、町はずれの工場にいます。{World.RETURN}乗り込んで町を取り返してもらえますか。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 1, $"それなら、しいくがかりステルス技能を{World.RETURN}使わざるを得ない。");
		event1.AddControl(Controls.KeyInput);
		// Index 5 is appended; the next block continues at index 6.
		lstEvent.Add(event1);

		//===========================================
		// stg04 くらがりの城
		//===========================================
		event1 = new EventInfo();
		// Added as index 6. Its later lines pass plain literals without the $ prefix; they contain
		// no placeholders, so the same strings reach AddAction either way.
		event1.AddAction(NameEObj.Kha, 0, $"飢えた大羊のすみかに、きょうはがやってきた{World.RETURN}最後の羊は、ふるえて待て！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3, $"それだと{World.RETURN}飢えた大羊から最後の羊を救出するのと{World.RETURN}ちがう意味に聞こえるの");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"あと　せっかくだから　最後の羊以外の羊も{World.RETURN}あつめてもらえると　たすかるの");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 1,"おまかせあれー");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2,"よろしくね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0,"ふるえて待て！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3,"（不安）");
		event1.AddControl(Controls.KeyInput);
		// Index 6 is appended, leaving two more events to add.
		lstEvent.Add(event1);

		//===========================================
		// stg05 地下遺跡
		//===========================================
		event1 = new EventInfo();
		// Added as index 7. This opening narration is the same text as the matching stage event in
		// the other list.
		event1.AddAction($"ここは地底人の暮らす、地底の町。地下街。{World.RETURN}ながい眠りからさめた地下遺跡。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"はじめて見るエリアだ！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 0, $"きょうはちゃんではない{World.RETURN}だれかの記憶による場所ですね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 1, $"つまり、初見！{World.RETURN}初見実況しないと！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 2, $"がんばってね");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 2, $"それでは、完走した感想ですが！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Non, 3, $"それは　このタイミング言うやつじゃ{World.RETURN}ないと思うの");
		event1.AddControl(Controls.KeyInput);
		// Index 7 is appended.
		lstEvent.Add(event1);


		//===========================================
		// stg06（５）くらがりの城
		//===========================================
		event1 = new EventInfo();
		// Last event, added as index 8. Its second narration line repeats word for word the second
		// line of index 2.
		event1.AddAction($"ここはくらがりの城。{World.RETURN}かなった夢と引きかえに残された現実の残骸。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction($"わたしはそこにわたしが立っているのを{World.RETURN}見つける。　夢の中のわたし。");
		event1.AddControl(Controls.KeyInput);
		// NameEObj.Ash first appears here, speaking in alternation with NameEObj.Kha.
		event1.AddAction(NameEObj.Ash, 0, $"待ってた");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"あすはちゃん！");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Ash, 0, $"ライオンタイガーちゃんと　大羊を片づけたね{World.RETURN}のこりは　さよなら魚類ちゃんと　わたし");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Kha, 0, $"そこに羊はいますか。");
		event1.AddControl(Controls.KeyInput);
		event1.AddAction(NameEObj.Ash, 1, $"用意してあるよ　だから迷わずおいで");
		event1.AddControl(Controls.KeyInput);
		// The event ends with a narration line, which, like the rest, is followed by its KeyInput
		// control.
		event1.AddAction($"１２番目にわるい夢はとてもみじかいのだから。");
		event1.AddControl(Controls.KeyInput);
		// After this Add the list holds nine events, indices 0 through 8.
		lstEvent.Add(event1);

		// The method keeps no reference to the list it returns, so callers may change it freely.
		return lstEvent;
	}
}
