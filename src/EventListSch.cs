/// <summary>
/// イベント情報クラス
/// </summary>
public static class EventListSch
{
    /// <summary>
    /// The members have no explicit values, so they are numbered 0 to 8 in declaration order. For
    /// example, home = 0, home2 = 1, stg01 = 2 and stg07 = 8. That is the same range as the nine
    /// indices of the list GetEventData returns, so adding, removing or reordering a member changes
    /// which scene index each value equals.
    /// </summary>
    public enum EnEvent
    {
        /// <summary>
        /// Because home and home2 take 0 and 1, each stgNN member's value is NN plus one. For
        /// example, stg01 is 2 and stg05 is 6.
        /// </summary>
        home,
        home2,
        stg01,
        stg02,
        stg03,
        stg04,
        stg05,
        stg06,
        stg07,
    }

    /// <summary>
    /// Builds a new list on every call, with nine scenes in the same layout as
    /// EventListRga.GetEventData. A message and a KeyInput control alternate inside each EventInfo,
    /// and a scene's list index is its only identity.
    /// </summary>
    public static System.Collections.Generic.List<EventProc.EventInfo> GetEventData()
    {
        // Starts empty and grows only by Add after each scene block, so the block order below
        // fixes the index order.
        System.Collections.Generic.List<EventProc.EventInfo> aResult = new System.Collections.Generic.List<EventProc.EventInfo>();

        // Scene 0 is added first, so it sits at index 0, the value of EnEvent.home.
        EventProc.EventInfo aEventInfo0 = new EventProc.EventInfo();

        // The text-only overload passes no NameEObj and no number. It cannot carry the speaker and
        // number that the three-argument form gets.
        aEventInfo0.AddAction("ここは、わるい夢のきょてんです。"); //1 ナレーション
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        // The three-argument form takes a NameEObj, a number that is 0 to 3 in every call in this
        // file, and the text. World.RETURN splits this text over two lines inside one message.
        aEventInfo0.AddAction(NameEObj.Non, 1, "さち……　さち　……" + World.RETURN + "私の声が 聞こえますね…。"); //2 セリフ付
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Non, 2, "略して　ほね");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Sch, 3, "どこを略したのですか！？");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        // A text-only message can also appear mid-scene, not only as a scene's opener. It is
        // paired with a KeyInput control like the rest.
        aEventInfo0.AddAction("この人は管理人さん。" + World.RETURN + "わるいゆめを管理している、ふしぎな魔女です。"); //ナレーション
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Non, 0, "さちが来てくれるのを　待っていたの"); //2 セリフ付
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Sch, 0, "お昼休みが終わる前に、帰してください。");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Non, 2, "ゆっくり寝ていってね。");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Sch, 3, "……");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);
        aEventInfo0.AddAction(NameEObj.Sch, 2, "わるいゆめのようで安心しました。");
        aEventInfo0.AddControl(EventProc.Controls.KeyInput);

        // Scene 0 closes with 10 message and control pairs.
        aResult.Add(aEventInfo0);

        // Scene 1 becomes index 1, the value of EnEvent.home2. It opens with a NameEObj.Sch line
        // rather than the text-only form and holds 9 pairs.
        EventProc.EventInfo aEventInfo1 = new EventProc.EventInfo();

        aEventInfo1.AddAction(NameEObj.Sch, 0, "ここも、わるい夢のきょてんです。");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 1, "さち……　さち　……" + World.RETURN + "私の声が 聞こえますね…。"); //2 セリフ付
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Sch, 2, "略して　ほね");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 0, "さちは何を言っているのですか？");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 1, "そんなことより　最後の羊が見つかりました" + World.RETURN + "これをつかまえれば　ゆめのおわりです");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Sch, 0, "最後の羊は、どこにいるのですか？");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 2, "飢えた大羊につかまっています");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Sch, 3, "……");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);
        aEventInfo1.AddAction(NameEObj.Non, 2, "がんばってね！");
        aEventInfo1.AddControl(EventProc.Controls.KeyInput);

        aResult.Add(aEventInfo1);

        // Scene 2 becomes index 2, the value of EnEvent.stg01. At 3 pairs it is the shortest scene
        // in this method.
        EventProc.EventInfo aEventInfo2 = new EventProc.EventInfo();

        aEventInfo2.AddAction("気がつくと、さちは再び" + World.RETURN + "１２番目にわるい夢の中にいました。"); //1 ナレーション
        aEventInfo2.AddControl(EventProc.Controls.KeyInput);
        aEventInfo2.AddAction(NameEObj.Sch, 0, "ここでは、さくをこえて逃げ出した羊を" + World.RETURN + "全てつかまえなければならないのです。"); //2 セリフ付
        aEventInfo2.AddControl(EventProc.Controls.KeyInput);
        aEventInfo2.AddAction(NameEObj.Sch, 1, "さちはくわしいのです。");
        aEventInfo2.AddControl(EventProc.Controls.KeyInput);

        aResult.Add(aEventInfo2);

        // Scene 3 becomes index 3, the value of EnEvent.stg02, and holds 8 pairs.
        EventProc.EventInfo aEventInfo3 = new EventProc.EventInfo();

        aEventInfo3.AddAction("ここは、ないとめあ牧場。" + World.RETURN + "集めた羊が帰るところです。"); //ナレーション
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Non, 2, "さちには　この牧場を　まもってもらいます" + World.RETURN + "がんばってね"); // セリフ付
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Sch, 0, "一体なにからまもるのですか？" + World.RETURN + "おおかみとか？");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Non, 0, "おおかみもだけど　今は　ＵＦＯをなんとかして" + World.RETURN + "ほしいの　めっちゃきてるの");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Sch, 3, "ええ！？　そうですね……" + World.RETURN + "連コイン禁止にする、とか？");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Non, 2, "さっき山で拾ってきた「超次元砲」をあげるから" + World.RETURN + "これで　やっつけてきてほしいの");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Sch, 3, "……");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);
        aEventInfo3.AddAction(NameEObj.Sch, 2, "わるいゆめのようで安心しました。");
        aEventInfo3.AddControl(EventProc.Controls.KeyInput);

        aResult.Add(aEventInfo3);

        // Scene 4 becomes index 4, the value of EnEvent.stg03. It is the first scene here to use
        // NameEObj.Rtg, which also opens the scene.
        EventProc.EventInfo aEventInfo4 = new EventProc.EventInfo();

        aEventInfo4.AddAction(NameEObj.Rtg, 0, "サバンナ……圧倒的サバンナ……" + World.RETURN + "……サバンナって何？");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Sch, 0, "道路にチーターがいます。");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Rtg, 1, "ウエサマやぞ！");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Sch, 3, "ウエサマ！？");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Non, 0, "気を付けて　さち！" + World.RETURN + "そいつはライオンタイガーちゃん" + World.RETURN + "わるいゆめの四天王の１匹なの");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Sch, 3, "そんな！？　いったいどうすれば……");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Non, 2, "なんか思いつくまま　いい感じに" + World.RETURN + "やっつけてきてほしいの");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Sch, 3, "……");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);
        aEventInfo4.AddAction(NameEObj.Sch, 2, "そんな気はしていました。");
        aEventInfo4.AddControl(EventProc.Controls.KeyInput);

        aResult.Add(aEventInfo4);

        // Scene 5 becomes index 5, the value of EnEvent.stg04. It introduces NameEObj.Mtr and
        // holds 8 pairs.
        EventProc.EventInfo aEventInfo5 = new EventProc.EventInfo();

        aEventInfo5.AddAction(NameEObj.Sch, 0, "変なふんいきの町に迷い込んでしまいました。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Mtr, 1, "そこの人、助けてください。" + World.RETURN + "町のみんながおばけになってしまったのです。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Sch, 3, "えぇ、一体何があったのですか……");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Mtr, 0, "思い出せません。でも、" + World.RETURN + "おばけたちをうまくまとめることができれば、" + World.RETURN + "町おこしになると思うんです！");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Sch, 2, "前向きですね。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Mtr, 0, "なので、町はずれの工場にいるおばけの元凶、" + World.RETURN + "たたりがみちゃんをなんとかしてほしいのです。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Sch, 2, "……");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);
        aEventInfo5.AddAction(NameEObj.Sch, 0, "この夢、選択肢ないんですよね。");
        aEventInfo5.AddControl(EventProc.Controls.KeyInput);

        aResult.Add(aEventInfo5);

        // Scene 6 becomes index 6, the value of EnEvent.stg05. It uses only NameEObj.Sch and
        // NameEObj.Non and holds 7 pairs.
        EventProc.EventInfo aEventInfo6 = new EventProc.EventInfo();

        aEventInfo6.AddAction(NameEObj.Sch, 0, "この先に大羊のすみかがあります。");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Sch, 1, "大羊から最後の羊を取り戻して、" + World.RETURN + "お昼休みが終わる前に、目覚めるのです。");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Non, 2, "せっかくなので　最後の羊以外の羊も" + World.RETURN + "あつめてもらえると　たすかるの");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Sch, 0, "それ、いります？");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Non, 0, "そういう設定なので");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Sch, 2, "……");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);
        aEventInfo6.AddAction(NameEObj.Sch, 0, "そうでしたね。");
        aEventInfo6.AddControl(EventProc.Controls.KeyInput);

        aResult.Add(aEventInfo6);

        // Scene 7 becomes index 7, the value of EnEvent.stg06. It opens with the text-only
        // overload and holds 7 pairs.
        EventProc.EventInfo aEventInfo7 = new EventProc.EventInfo();

        aEventInfo7.AddAction("ここは地底人の暮らす、地底の町。地下街。" + World.RETURN + "ながい眠りからさめた地下遺跡。"); //ナレーション
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Sch, 0, "見覚えのある地下街なのですが、" + World.RETURN + "どこか違うように感じます。"); //セリフ付
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Non, 2, "夢の中でよくあるやつですね");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Sch, 3, "まだ覚めてなかった！？");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Non, 0, "この地底の町にも　羊がいるようなの");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Sch, 3, "……");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);
        aEventInfo7.AddAction(NameEObj.Sch, 2, "あつめてきますね。");
        aEventInfo7.AddControl(EventProc.Controls.KeyInput);

        aResult.Add(aEventInfo7);

        // Scene 8 becomes index 8, the value of EnEvent.stg07. It starts with two text-only
        // messages in a row, each followed by its own control.
        EventProc.EventInfo aEventInfo8 = new EventProc.EventInfo();

        aEventInfo8.AddAction("ここはくらがりの城。");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        // Two World.RETURN values join three fragments into a single message, so this is one
        // action and one control.
        aEventInfo8.AddAction("わるいゆめの四天王のリーダー、あすはちゃんと" + World.RETURN + "それを守る四天王最強のさよなら魚類ちゃんが、" + World.RETURN + "待ち受けています。");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Sch, 0, "そういえば、" + World.RETURN + "わるいゆめの四天王って何者なんでしょう？");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Non, 3, "夢の中のものを　夢の外に持ち出した" + World.RETURN + "とびっきり夢の道を外れた　ものたちです");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Sch, 0, "つまり、ゆめをかなえたって事でしょうか？");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Non, 2, "そういうことなの" + World.RETURN + "さちも　持ち帰りたいもの　あります？");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Sch, 0, "……");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);
        aEventInfo8.AddAction(NameEObj.Sch, 2, "わるいゆめのはいらないですね。");
        aEventInfo8.AddControl(EventProc.Controls.KeyInput);

        aResult.Add(aEventInfo8);


        // Returns nine EventInfo objects whose indices 0 to 8 are the same numbers as the EnEvent
        // member values.
        return aResult;
    }
}
