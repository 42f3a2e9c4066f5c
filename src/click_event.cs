using UnityEngine;

//クリック挙動の設定ファイル
//クリック挙動の判別を中心に見ていく
//状況に沿った挙動を実装する事
public class click_event
{

    /// <summary>
    /// システム系グローバルコマンド
    /// physics軍団や共通処理に
    /// </summary>
    public string groval_comand;
}
