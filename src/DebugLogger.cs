/*
 * 主にデバッグのログ表示周りの処理
 */

using System.Diagnostics;
using UnityEngine;

public static class DebugLogger
{
    // Conditionalは"#define"された変数のみが有効になるという設定をメソッドにかける
    // この場合、以下の"#define"はメソッド定義直下に記述
    // UnityのInspectorからデフォルトで設定されているため
    // Unity編集作業中(UNITY_EDITOR)のみここの処理が実行されるようになる
    //
    // 他にも便利な#defineがあるので使ってみてください
    // #define : シンボルの宣言
    // #undef : シンボルの解除
    // #if : もし#defineされたシンボルまたは変数がtrueだったら#endifまで続くコードを実行
    // #elif : もし#defineされたシンボルまたは変数がtrue かつ 最初の#ifがfalseだったら#endifまで続くコードを実行
    // #else : もし#defineされたシンボルまたは変数がfalseだったら#endifまで続くコードを実行
    // #endif : #ifを閉じる
    // #define / #undef / #if / #elif / #else / #endif の先頭には#を置くけど、先頭以外は置かない

    [Conditional("UNITY_EDITOR")]

    static public void Log(object o){ UnityEngine.Debug.Log(o); }
}
