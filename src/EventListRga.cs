/// <summary>
/// Builds the dialogue data for nine scenes as a list of EventProc.EventInfo objects, one object
/// per scene, at indices 0 to 8 in the order they are added. Each scene is filled by strictly
/// alternating calls: AddAction adds one message, then AddControl(EventProc.Controls.KeyInput)
/// follows it. Messages come in two forms. One overload takes only text. The other takes a NameEObj
/// speaker, a number from 0 to 3 and the text, with World.RETURN joined in to break the text into
/// lines. Nothing is cached or held in a field, so each call builds a new list and new EventInfo
/// objects, and a scene is identified only by its position in the list.
/// </summary>
public static class EventListRga
{
    /// <summary>
    /// Returns exactly nine entries in scene order 0 through 8. Entries carry no key of their own,
    /// so inserting or removing a scene block shifts the index of every later scene.
    /// </summary>
    public static System.Collections.Generic.List<EventProc.EventInfo> GetEventData()
    {
        // The list starts empty and grows only through Add at the end of each scene block, so list
        // order is the same as block order in this method.
        System.Collections.Generic.List<EventProc.EventInfo> aResult = new System.Collections.Generic.List<EventProc.EventInfo>();
        // Scene 0 opens with the text-only AddAction overload, the one form that passes no
        // NameEObj speaker and no number.
        EventProc.EventInfo aEventInfo0 = new EventProc.EventInfo();
        aEventInfo0.AddAction("ここは、わるい夢のきょてんです。");
        // A KeyInput control follows every message in this method. Keeping each action and its
        // control together preserves the action, control, action, control alternation inside the
        // EventInfo.
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        // Across this file the number argument only takes the values 0, 1, 2 and 3. The code shown
        // does not say what each value selects, so only those four values are ever passed.
        aEventInfo0.AddAction(NameEObj.Non, 1, "あら　夢の中に妖精さんとは　めずらしいの");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Rga, 2, "りんごあめなのです");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Non, 2, "りんごあめちゃん");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        // World.RETURN is concatenated between three fragments. The whole expression is still one
        // string, so it is one AddAction followed by one KeyInput control, not three.
        aEventInfo0.AddAction(NameEObj.Rga, 1, "ようせいはやめたのです。" + World.RETURN + "今は、おばけやまゆうらんせんの" + World.RETURN + "とりしまりやくだいひょーなのです。");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Non, 0, "りんごあめちゃんは　どうして夢の中に？");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Rga, 2, "船員のぼしゅうにきたのです。" + World.RETURN + "わるいゆめのおばけを紹介してほしいのです。");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Non, 2, "羊をたくさん集めてくれたら" + World.RETURN + "１匹あげてもいいの");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Rga, 0, "やったー" + World.RETURN + "動力にするのですー");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Non, 2, "船員じゃなくて？");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        // The EventInfo is added only after its last control, so it is fully populated before it
        // enters the list. Scene 0 holds 10 message and control pairs.
        aResult.Add(aEventInfo0);
        // Scene 1 opens with a spoken line rather than the text-only overload, so scenes do not
        // have to begin with the speaker-less form.
        EventProc.EventInfo aEventInfo1 = new EventProc.EventInfo();
        aEventInfo1.AddAction(NameEObj.Rga, 0, "ゆめのはずれに、かたづけられたのですー");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 0, "ここもわるいゆめの　拠点の一つですよ");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 2, "略して　ほね");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Rga, 0, "ほねー");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 1, "それはさておき　最後の羊が見つかりました" + World.RETURN + "これをつかまえれば　ゆめのおわりです");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Rga, 2, "目がさめたら、なぜか仕事はおわってるのです。");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 2, "それって　妖精のしわざですよね");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Rga, 1, "ようせいしたからおわったのだと思うのです。");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 3, "よ、妖精だけに？");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        // Scene 1 ends with 9 message and control pairs and becomes index 1.
        aResult.Add(aEventInfo1);
        // Scene 2 is the shortest at 3 pairs, and every message in it uses NameEObj.Rga as
        // speaker.
        EventProc.EventInfo aEventInfo2 = new EventProc.EventInfo();
        aEventInfo2.AddAction(NameEObj.Rga, 0, "わるいゆめの中に来たのです。" + World.RETURN + "羊をあつめて、管理者に会いに行くのです。");
        aEventInfo2.AddControl(EventProc.Controls.KeyInput);
        // A message can be a short fragment. It still gets its own KeyInput control, like any
        // longer line.
        aEventInfo2.AddAction(NameEObj.Rga, 0, "・・・");
        aEventInfo2.AddControl(EventProc.Controls.KeyInput);
        aEventInfo2.AddAction(NameEObj.Rga, 1, "会いに行くのですけどー");
        aEventInfo2.AddControl(EventProc.Controls.KeyInput);
        aResult.Add(aEventInfo2);
        // Scene 3 opens with the text-only overload again. It holds 8 pairs in total.
        EventProc.EventInfo aEventInfo3 = new EventProc.EventInfo();
        aEventInfo3.AddAction("ここは、ないとめあ牧場。" + World.RETURN + "集めた羊が帰るところです。");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Non, 0, "この牧場は　今" + World.RETURN + "宇宙からの侵略者に　ねらわれています");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Rga, 3, "わたしの羊が、さらわれてしまうのです" + World.RETURN + "あのわざをつかわざるをえないのです！");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Non, 3, "りんごあめちゃんの羊じゃないと思うの");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Non, 2, "それで　あの技とは何でしょう？");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Rga, 3, "あれです、あの、" + World.RETURN + "えーと、えーと・・・");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Rga, 1, "あのわざですけどー");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Non, 2, "？？？");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        // Scene 3 becomes index 3 in the returned list.
        aResult.Add(aEventInfo3);
        EventProc.EventInfo aEventInfo4 = new EventProc.EventInfo();
        // Scene 4 is the first entry in this method to use NameEObj.Rtg as a speaker, alongside
        // Rga and Non.
        aEventInfo4.AddAction(NameEObj.Rga, 0, "なまくびサファリちゃん");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Rtg, 1, "ウエサマやぞ！");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Non, 0, "そいつはライオンタイガーちゃん" + World.RETURN + "わるいゆめの四天王の１匹なの");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        // This repeats the text from the earlier Rtg line as a separate action. It gets its own
        // control, so it counts as a second message, not a reuse of the first.
        aEventInfo4.AddAction(NameEObj.Rtg, 1, "ウエサマやぞ！");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Non, 2, "なんか思いつくまま　いい感じに" + World.RETURN + "やっつけてきてほしいの");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Rga, 2, "わかいの道はないのですか？");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Non, 2, "和解の道はないけれど　この道を行けば" + World.RETURN + "新たな四天王になれるの");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Rga, 0, "このであいを宝物にしてやるのですー！");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Rtg, 1, "！？");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        // Scene 4 holds 9 pairs and becomes index 4.
        aResult.Add(aEventInfo4);
        // Scene 5 introduces NameEObj.Mtr as a speaker and holds 9 pairs. Two of its messages join
        // three fragments with World.RETURN.
        EventProc.EventInfo aEventInfo5 = new EventProc.EventInfo();
        aEventInfo5.AddAction(NameEObj.Rga, 0, "この町には、おばけのけはいがするのです。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Mtr, 2, "そのとおり。" + World.RETURN + "町のみんなはたたりがみちゃんによって、" + World.RETURN + "おばけにされてしまったのです。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Rga, 2, "何かささってるおばけちゃん");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Mtr, 0, "まつりです。" + World.RETURN + "これは来世ガチャ。" + World.RETURN + "迷えるたましいをすくう血ぬられたギャンブル。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Rga, 0, "じゃあくかっこいいのです。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Rga, 0, "わたしは、りんごあめなのです。" + World.RETURN + "おばけやまゆうらんせんの、" + World.RETURN + "とりしまりやくだいひょーなのです。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Mtr, 0, "あなたのおばけ力を見込んで" + World.RETURN + "お願いがあるのです。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Mtr, 2, "町はずれの工場にいるたたりがみちゃんを" + World.RETURN + "たおす手助けをしてほしいのです。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Rga, 1, "まかされたのです。" + World.RETURN + "あくりょうのうたげを、はじめるのですー");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aResult.Add(aEventInfo5);
        // Scene 6 uses only NameEObj.Non and NameEObj.Rga and holds 7 pairs.
        EventProc.EventInfo aEventInfo6 = new EventProc.EventInfo();
        aEventInfo6.AddAction(NameEObj.Non, 0, "この先に最後の羊がいたのですが・・・");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Non, 3, "飢えた大羊が　連れて行ってしまいました");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Rga, 2, "箱に入れておけば、連れていかれなくなるのです");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Non, 2, "それは　かわいそうなの");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Rga, 1, "かわいそうかいわいはかわいいのです。");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Non, 2, "それは大丈夫なかいわいですか？");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Rga, 0, "かわいいからキュートなのですー");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aResult.Add(aEventInfo6);
        // Scene 7 opens with the text-only overload and holds 7 pairs.
        EventProc.EventInfo aEventInfo7 = new EventProc.EventInfo();
        aEventInfo7.AddAction("ここは地底人の暮らす、地底の町。地下街。" + World.RETURN + "ながい眠りからさめた地下遺跡。");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Rga, 2, "ここにも羊がいるのですか？");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Non, 0, "そうなの　地下遺跡の調査から帰ってこない子を" + World.RETURN + "回収してきてほしいの");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Rga, 0, "どうして羊は地下遺跡を調査しているのでしょう");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Non, 2, "最深部に秘宝でもあるんじゃないですかね？");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Rga, 2, "ひほうなのです？");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Non, 2, "ろうほうかもしれません");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aResult.Add(aEventInfo7);
        // Scene 8 is the last entry, at index 8. It holds 8 pairs and is the only scene here that
        // uses NameEObj.Ash.
        EventProc.EventInfo aEventInfo8 = new EventProc.EventInfo();
        aEventInfo8.AddAction("ここはくらがりの城。");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Rga, 1, "逆流の魔法のにおいが、ただよっているのです");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Ash, 0, "妖精さん？");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Rga, 0, "おばけやまゆうらんせんの" + World.RETURN + "とりしまりやくだいひょー" + World.RETURN + "りんごあめなのです");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Ash, 0, "りんごあめちゃん");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Rga, 2, "今はわるいゆめの魔女の手先なのです");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Ash, 1, "そう　それならわたしを　たおしにきて");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Rga, 0, "キュートなのです。" + World.RETURN + "ゆめのもくずがあなただったことにするのです");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aResult.Add(aEventInfo8);
        // Hands back the list with exactly nine EventInfo objects. Nothing is stored, so the next
        // call builds new copies again.
        return aResult;
    }
}
