/*
 * Holds the key table shared by all key_get instances, mapping KeyCode names to result strings.
 * key_set rebuilds it with fixed entries and looks up which key stands for cancel.
 */
using System.Collections.Generic;

/// <summary>
/// キー設定の共通表（KeyCode名 → 結果文字列）
/// </summary>
public class key_get_groval
{
    /// <summary>
    /// KeyCode名 → 結果文字列
    /// </summary>
    public static Dictionary<string, string> key_type_string = new Dictionary<string, string>();

    /// <summary>
    /// キャンセルの代表キー名（キー説明に表示する）
    /// </summary>
    public static string daihyou_kyanseru = string.Empty;

    /// <summary>
    /// キー設定の読み込み（何度呼んでも同じ表になる）
    /// </summary>
    public static void key_set()
    {
        var hyou = new Dictionary<string, string>();
        hyou["Z"] = "決定";
        hyou["Return"] = "決定";
        hyou["KeypadEnter"] = "決定";
        hyou["X"] = "キャンセル";
        hyou["Escape"] = "キャンセル";
        hyou["C"] = "サブキー";
        hyou["Space"] = "サブキー";
        hyou["UpArrow"] = "上";
        hyou["DownArrow"] = "下";
        hyou["LeftArrow"] = "左";
        hyou["RightArrow"] = "右";
        hyou["V"] = "メッセージ消し";
        hyou["PageDown"] = "ページ次へ";
        hyou["PageUp"] = "ページ前へ";
        // Assigns a new dictionary rather than clearing the old one. A dictionary taken earlier
        // keeps its entries.
        key_type_string = hyou;

        daihyou_kyanseru = string.Empty;
        // Takes the first key mapped to キャンセル that enumeration meets. If no key maps to it,
        // daihyou_kyanseru stays empty.
        foreach (var one in hyou)
        {
            if (one.Value == "キャンセル")
            {
                daihyou_kyanseru = one.Key;
                break;
            }
        }
    }
}
