using System.Collections;
using UnityEngine;

/// <summary>
/// デバッグ出力
/// </summary>
public class DebugLog
{
    /// <summary>
    /// 経過時間（start_sc が数える）
    /// </summary>
    public static float now_time = 0f;

    /// <summary>
    /// ログ出力
    /// </summary>
    /// <param name="msg">内容</param>
    /// <param name="type">種類</param>
    public static void Log(string msg, int type = 0)
    {
        Debug.Log(msg);
    }

    /// <summary>
    /// デバッグ表示用コルーチン
    /// </summary>
    public static IEnumerator deb_printi_iee()
    {
        yield break;
    }

    /// <summary>
    /// 起動メッセージ
    /// </summary>
    public static IEnumerator stariting_msg()
    {
        Log("起動しました");
        yield break;
    }
}
