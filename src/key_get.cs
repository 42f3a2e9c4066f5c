/*
 * Turns keyboard, mouse click, wheel and mouse-over input into one result string such as 決定 or
 * 上_2. key() makes an instance with a copy of the shared key table. The get coroutine checks once
 * per frame through nyuuryoku until something comes out. nyuuryoku tries, in this order, left
 * click, right click, keys, wheel and mouse-over, and the first non-empty result wins. Click boxes
 * are dictionaries naming a picture, and the mouse must lie inside that picture's rectangle for
 * the box to count. The mouse-position memory is static, so every instance shares one per-frame
 * record of movement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// キーとマウスの入力を結果文字列（決定、キャンセル、上_2 など）にする
/// </summary>
public class key_get
{
    /// <summary>
    /// 取得結果
    /// </summary>
    public string key_kekka = string.Empty;

    /// <summary>
    /// 1 なら一度だけ調べて戻る（結果が空のままのこともある）
    /// </summary>
    public int no_wait_flag = 0;

    /// <summary>
    /// 押しっぱなしで「(連打)」付きの結果を返す結果文字列
    /// </summary>
    public List<string> renda_kyoka_str = new List<string>();

    /// <summary>
    /// ボックス外の左クリックの結果
    /// </summary>
    public string hidari_click = string.Empty;

    /// <summary>
    /// ボックス外の右クリックの結果
    /// </summary>
    public string migi_click = string.Empty;

    /// <summary>
    /// KeyCode名 → 結果文字列
    /// </summary>
    public Dictionary<string, string> key_type_string = new Dictionary<string, string>();

    /// <summary>
    /// 報告しないマウス重ねの結果
    /// </summary>
    public List<string> mausu_gasane_out_list = new List<string>();

    /// <summary>
    /// Appended to a held key whose result is in renda_kyoka_str, so 上 held down reports "上(連打)".
    /// </summary>
    const string renda_mark = "(連打)";

    //マウス位置の記憶（フレームごと）
    static Vector3 mausu_ima;
    /// <summary>
    /// These fields are shared by all instances, and mausu_time lets them advance only once per
    /// frame. Without that, a second check in the same frame would copy ima into mae and report no
    /// movement.
    /// </summary>
    static Vector3 mausu_mae;
    static float mausu_time = -1f;
    static bool mausu_ari = false;

    /// <summary>
    /// 新しい入力取得を作る
    /// </summary>
    public static key_get key()
    {
        // The shared table is filled on first use only.
        if (key_get_groval.key_type_string.Count == 0)
        {
            key_get_groval.key_set();
        }
        key_get ret = new key_get();
        ret.get_key_type();
        return ret;
    }

    /// <summary>
    /// キー設定を共通表から読み直す
    /// </summary>
    public string get_key_type()
    {
        // Copies the table, so changing this instance's entries leaves the shared table and other
        // instances untouched.
        key_type_string = new Dictionary<string, string>(key_get_groval.key_type_string);
        return "キーボード";
    }

    /// <summary>
    /// クリックボックスの親リスト
    /// </summary>
    public Dictionary<int, Dictionary<string, string>> click_box_list_oya()
    {
        return new Dictionary<int, Dictionary<string, string>>();
    }

    /// <summary>
    /// クリックボックス一つ分
    /// </summary>
    public Dictionary<string, string> click_box_list_ko()
    {
        // The values start empty, and atai treats an empty value as unset. 配列NO holds the picture
        // name that ue_box looks up, and 優先順位 is read as a number.
        var ret = new Dictionary<string, string>();
        ret["配列NO"] = string.Empty;
        ret["左クリック"] = string.Empty;
        ret["右クリック"] = string.Empty;
        ret["マウス重ね"] = string.Empty;
        ret["優先順位"] = string.Empty;
        return ret;
    }

    /// <summary>
    /// 入力待ち。少なくとも1フレーム待ってから調べ、結果を key_kekka に入れる
    /// </summary>
    /// <param name="box">クリックボックス</param>
    public IEnumerator get(Dictionary<int, Dictionary<string, string>> box = null)
    {
        while (true)
        {
            // Yields before the first check, so a press already reported in the current frame is
            // not read again by a new get started in that same frame.
            yield return null;
            string kekka = nyuuryoku(box);
            if (kekka != string.Empty)
            {
                key_kekka = kekka;
                yield break;
            }
            // With no_wait_flag 1 the coroutine stops after one empty check, and key_kekka keeps
            // whatever value it already had.
            if (no_wait_flag == 1)
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// 待たずに、このフレームのキーの結果を返す（連打の印は付けない）
    /// </summary>
    public string key_down()
    {
        return key_kensa(false);
    }

    string nyuuryoku(Dictionary<int, Dictionary<string, string>> box)
    {
        Vector3 zahyou = GameUtility.mouse_zahyou();
        bool idou = mausu_kiroku(zahyou);
        Dictionary<string, string> ue = ue_box(box, zahyou);
        string kekka = string.Empty;

        // A left click takes the box's 左クリック, then the box's マウス重ね, then hidari_click. A box with
        // only マウス重ね "項目1" therefore gives "項目1".
        if (Input.GetMouseButtonDown(0))
        {
            kekka = hidari_click;
            if (ue != null && atai(ue, "左クリック") != string.Empty)
            {
                kekka = atai(ue, "左クリック");
            }
            else if (ue != null && atai(ue, "マウス重ね") != string.Empty)
            {
                kekka = atai(ue, "マウス重ね");
            }
        }
        // A right click is only looked at when the left click gave nothing, and it has no
        // mouse-over fallback.
        if (kekka == string.Empty && Input.GetMouseButtonDown(1))
        {
            kekka = migi_click;
            if (ue != null && atai(ue, "右クリック") != string.Empty)
            {
                kekka = atai(ue, "右クリック");
            }
        }
        if (kekka == string.Empty)
        {
            kekka = key_kensa(true);
        }
        if (kekka == string.Empty)
        {
            float hoiru = Input.mouseScrollDelta.y;
            if (hoiru != 0f)
            {
                // Rounds the wheel amount up: 0.3 gives "上_1" and −2.5 gives "下_3".
                int su = Mathf.CeilToInt(Math.Abs(hoiru));
                kekka = (hoiru > 0f ? "上_" : "下_") + su;
            }
        }
        // Mouse-over is reported only in a frame where the mouse moved, so resting on a box does
        // not repeat it. Results listed in mausu_gasane_out_list are dropped.
        if (kekka == string.Empty && idou && ue != null)
        {
            string kasane = atai(ue, "マウス重ね");
            if (kasane != string.Empty && !mausu_gasane_out_list.Contains(kasane))
            {
                kekka = kasane;
            }
        }
        return kekka ?? string.Empty;
    }

    //押されたキー、なければ連打許可の押しっぱなしキー
    string key_kensa(bool renda_tuki)
    {
        // The first pass finds newly pressed keys and the second finds held repeat keys, so a
        // fresh press beats a key that is being held. Ties go to enumeration order.
        foreach (var one in key_type_string)
        {
            if (key_code(one.Key, out KeyCode code) && Input.GetKeyDown(code))
            {
                return one.Value ?? string.Empty;
            }
        }
        foreach (var one in key_type_string)
        {
            if (one.Value != null && renda_kyoka_str.Contains(one.Value) && key_code(one.Key, out KeyCode code) && Input.GetKey(code))
            {
                return renda_tuki ? one.Value + renda_mark : one.Value;
            }
        }
        return string.Empty;
    }

    static bool key_code(string name, out KeyCode code)
    {
        // TryParse alone would accept a number string such as "99999". IsDefined keeps only values
        // that are named KeyCode members.
        return Enum.TryParse(name, out code) && Enum.IsDefined(typeof(KeyCode), code);
    }

    //前のフレームからマウスが動いたか
    static bool mausu_kiroku(Vector3 zahyou)
    {
        // On the first call it records a baseline and reports no movement.
        if (!mausu_ari)
        {
            mausu_ima = zahyou;
            mausu_mae = zahyou;
            mausu_time = Time.time;
            mausu_ari = true;
            return false;
        }
        if (Time.time != mausu_time)
        {
            mausu_mae = mausu_ima;
            mausu_ima = zahyou;
            mausu_time = Time.time;
        }
        // Only x and y are compared.
        return mausu_ima.x != mausu_mae.x || mausu_ima.y != mausu_mae.y;
    }

    //マウスの下で一番優先順位の高いボックス（同じならレイヤーの上）
    static Dictionary<string, string> ue_box(Dictionary<int, Dictionary<string, string>> box, Vector3 zahyou)
    {
        Dictionary<string, string> ret = null;
        int ret_juni = 0;
        int ret_layer = 0;
        if (box == null)
        {
            return ret;
        }
        foreach (var one in box.Values)
        {
            if (one == null)
            {
                continue;
            }
            string pic_name = atai(one, "配列NO");
            if (pic_name == string.Empty || !PictureOps.HasPicture(pic_name))
            {
                continue;
            }
            Vector3 a = pic_get.GetPosition(pic_name, 1);
            Vector3 b = pic_get.GetPosition(pic_name, 3);
            // Min and Max make the test hold whichever way the two corners lie. Points on an edge
            // count as inside.
            if (zahyou.x < Math.Min(a.x, b.x) || zahyou.x > Math.Max(a.x, b.x)
                || zahyou.y < Math.Min(a.y, b.y) || zahyou.y > Math.Max(a.y, b.y))
            {
                continue;
            }
            int juni = StringUtil.str_int(atai(one, "優先順位"));
            int layer = pic_get.layer_no(pic_name);
            // The higher priority wins, and on equal priority the higher layer wins. A box with
            // priority 2 on layer 7 beats one with priority 2 on layer 5. The ret == null test
            // accepts the first hit even when its priority is negative.
            if (ret == null || juni > ret_juni || (juni == ret_juni && layer > ret_layer))
            {
                ret = one;
                ret_juni = juni;
                ret_layer = layer;
            }
        }
        return ret;
    }

    static string atai(Dictionary<string, string> ko, string name)
    {
        string ret;
        // A missing key or a null value both read as empty.
        if (ko.TryGetValue(name, out ret) && ret != null)
        {
            return ret;
        }
        return string.Empty;
    }
}
