/*
 * Drives named pictures held in picture.pic_cach_list: timed or instant move, rotation, scale,
 * color and alpha changes, sorting-layer updates, a typewriter-style message window with key
 * handling, character-part texture swaps, and the reservation bookkeeping these effects share.
 * Each effect has thin overloads that wrap a single name into a list and fill an EffectSettings.
 * Those lead to a list-plus-settings overload, which builds a process name with
 * picture.get_syori_move_title and starts a coroutine on TextFormatter.main_mono. That coroutine
 * reserves every cached picture, waits the delay, and then passes only pictures whose reservation
 * still matches to a *_syori method. The *_syori method either writes the target at once or stores
 * a picture.pic_syori in syori_move for picture.picture_syori to animate, after first calling
 * stop_syori so matching earlier entries can be removed. ShowMessage builds the message window
 * from these same calls and reports early exits through the static msg_kaeriti.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class PictureOps
{
    /// <summary>
    /// Last layer the message window was set to. ShowMessage calls set_layer on the frame and name
    /// only when the requested layer differs from this value, and it places the key hint, name and
    /// text at small offsets above it (+2, +3).
    /// </summary>
    public static int msg_layer = 0;
    /// <summary>
    /// Base picture name for the message window. Every message picture name (frame, key hint,
    /// _name, _name_枠, _mozi, _mozi0, _mozi1 and so on) is this string plus a suffix, and msg_del
    /// removes pictures by these same names.
    /// </summary>
    public static string msg_pic_name = "会話文字";
    /// <summary>
    /// Static fields are initialized in textual order, so msg_pic_name must stay declared above
    /// this line and the next one; moved below, it would still be null here and these names would
    /// hold only their suffix.
    /// </summary>
    public static string msg_pic_name_waku = PictureOps.msg_pic_name + "_枠";
    public static string msg_pic_name_keysetumei = PictureOps.msg_pic_name + "_キー説明";
    /// <summary>
    /// Result channel for ShowMessage, since a coroutine cannot return a value. It is emptied at
    /// the start and set only on early exits (the sub-key text from sab_key_tokusyu_syryo, "ロード終了"
    /// or "タイトル終了"), so an empty value after the coroutine means the message ended normally.
    /// </summary>
    public static string msg_kaeriti = string.Empty;

    //--------------------------------------------------
    public struct msg_set
    {
        //話者の名前
        public string name;
        //set_layerコマンドを使う
        public int layer_no;

        //配置位置 
        public float kiso_zahyou_x;
        /// <summary>
        /// -11111 here or in kiso_zahyou_x means use the default: x becomes 20 and y becomes the
        /// frame height plus 20, so with the default height of 100 the frame sits at (20, 120).
        /// </summary>
        public float kiso_zahyou_y;

        //枠のサイズ
        public float kiso_size_x;
        /// <summary>
        /// -11111 selects the default frame size of 760 wide by 100 high; the default y position of
        /// the frame is derived from this height, so the height is resolved first.
        /// </summary>
        public float kiso_size_y;

        /// <summary>
        /// Extra gap added below each line on top of the line's measured height when lines are
        /// stacked; msg_sets sets 5.
        /// </summary>
        public float kaigyou_size;

        public int font_size;

        /// <summary>
        /// 1 draws the whole message as one centered text picture in the middle of the frame,
        /// instead of line by line with a character-by-character reveal.
        /// </summary>
        public int tyuou_flag;

        /// <summary>
        /// Seconds to wait after each revealed character. -11111 derives the value from
        /// SaveData.play_text_sokudo, and 0 shows all remaining text without waiting or reading
        /// keys.
        /// </summary>
        public float wait_sec;

        /// <summary>
        /// 1 keeps every message picture on screen when ShowMessage ends normally; any other value
        /// makes it call msg_del on a normal end, which also removes the frame and name.
        /// </summary>
        public int waku_not_delete;

        /// <summary>
        /// Only when this is 0 do the sub key and keys passing the "上" check open the log (or
        /// return the sub-key text), and only then can the special-menu key open the menu once the
        /// text is complete; msg_sets sets 1.
        /// </summary>
        public int log_NO_flag;
        /// <summary>
        /// 1 maps right click to "特殊メニュー" on the key reader that ShowMessage creates.
        /// </summary>
        public int migi_tokusyumenyu;
        /// <summary>
        /// ShowMessage treats any value other than 1 as 'no settings given' and replaces the whole
        /// struct with msg_sets() and an instant wait, so a default-constructed msg_set (all zero)
        /// still gets the defaults.
        /// </summary>
        public int settei_flag;
        /// <summary>
        /// 1 draws a one-line key hint at a corner of the frame, built from
        /// key_get_groval.daihyou_kyanseru.
        /// </summary>
        public int keysetumei_flag;
        /// <summary>
        /// Seconds after ShowMessage starts before the finished message advances on its own; only
        /// read when hyouzi_time_flag is 1.
        /// </summary>
        public float hyouzi_time;
        /// <summary>
        /// 1 enables the timed auto-advance. Any key press after the text is complete sets it back
        /// to 0.
        /// </summary>
        public int hyouzi_time_flag;
        /// <summary>
        /// When non-empty, the sub key ends ShowMessage at once and leaves this string in
        /// msg_kaeriti instead of opening the log.
        /// </summary>
        public string sab_key_tokusyu_syryo;
    }

    //--------------------------------------------------
    public struct EffectSettings
    {
        //1が移動スキップのレイアウトのピクチャ指定
        public int itizi_type;

        //移動　座標指定
        public float PosX;
        /// <summary>
        /// Move uses PosX/PosY/PosZ as the target position, and Scale reuses PosX/PosY as the
        /// target scale per axis, where -1111 leaves that axis unchanged.
        /// </summary>
        public float PosY;
        public float PosZ;

        /// <summary>
        /// Target angle about Z for Rotate; with type other than 0 it is added to the current angle
        /// instead.
        /// </summary>
        public float RotationZ;

        //移動　時間指定　delay＝タイマーディレイ
        public double syori_sec;
        /// <summary>
        /// The effect coroutines wait this many seconds after reserving each picture and before
        /// applying it; a picture whose reservation no longer matches after the wait is skipped.
        /// syori_sec is the length of the animation itself, and 0 applies the value instantly.
        /// </summary>
        public double delay_sec;
        //移動の建て方　0＝ベース位置から　１＝追加で移動 
        public int type;
        //このコマンドが終わったら消す
        public string delete_name;

        //render 0０～1
        public float RedValue;
        /// <summary>
        /// Color targets used by color. With type other than 0 they are added to the current
        /// channel values, and the result passes through picture.set_col_no before use.
        /// </summary>
        public float GreenValue;
        public float BlueValue;
        /// <summary>
        /// Alpha target for alpha; -1 keeps the current alpha. ShowMessage passes -500 to hide the
        /// message and 0 to show it again.
        /// </summary>
        public float AlphaValue;

        //分割セットの数値 
        //picset_xで指定したときも計算して格納しておきます
        public int XIndex;
        public int YIndex;

        public int x_bunkatu;
        public int y_bunkatu;

        /// <summary>
        /// Passed as the second argument of WaitUtility.WaitSeconds during the delay, and copied
        /// into the pic_syori record for the animation.
        /// </summary>
        public int kasoku_OK_flag;
    }

    /// <summary>
    /// Resets only the position, type, timing and delete-name fields and returns the modified copy.
    /// All other fields keep the caller's values, and with the default argument everything is zero.
    /// </summary>
    public static PictureOps.EffectSettings syori_set(PictureOps.EffectSettings set = new PictureOps.EffectSettings())
    {
        set.PosX = 0;
        set.PosY = 0;
        set.PosZ = 0;
        set.itizi_type = 0;
        set.type = 0;
        set.syori_sec = 0;
        set.delay_sec = 0;
        set.type = 0;
        set.delete_name = string.Empty;
        return set;
    }

    //================================================
    /// <summary>
    /// HasPicture
    /// </summary>
    /// <param name="pic_name"></param>
    /// <returns></returns>
    public static bool HasPicture(string pic_name)
    {
        // True only when the name is a key of picture.pic_cach_list. Callers check it before using
        // the dictionary indexer, which throws KeyNotFoundException for a missing key.
        bool ret_b = false;

        //キャッシュリストに無いのに
        //移動させようとしてるのかー？
        //あぶねー
        if (picture.pic_cach_list.ContainsKey(pic_name))
        {
            ret_b = true;
        }

        return ret_b;
    }

    /// <summary>
    /// chk_chara
    /// </summary>
    /// <param name="pic_name"></param>
    /// <returns></returns>
    public static bool chk_chara(string pic_name)
    {
        // Same test against picture.chara_cach_list, the character cache that chara_parts reads.
        bool ret_b = false;

        //キャッシュリストに無いのに
        //移動させようとしてるのかー？
        //あぶねー
        if (picture.chara_cach_list.ContainsKey(pic_name))
        {
            ret_b = true;
        }

        return ret_b;
    }

    //=========================================================
    //処理をとめるコマンド
    //=========================================================
    /// <summary>
    /// stop_syori
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="delay_time"></param>
    public static void stop_syori(string pic_name, float delay_time = 0.0f, string taisyou_name = "_通常", string yoyaku_syuryo = "_通常")
    {
        //リスト作る
        List<string> pic_name_list = new List<string>();

        //リストに追加
        pic_name_list.Add(pic_name);

        //複数に変えます
        PictureOps.stop_syori(pic_name_list, delay_time, taisyou_name, yoyaku_syuryo);
    }

    /// <summary>
    /// stop_syori
    /// </summary>
    public static void stop_syori(List<string> pic_name_list, float delay_time = 0.0f, string taisyou_name = "_通常", string yoyaku_syuryo = "_通常")
    {
        // StartCoroutine runs the coroutine at once up to its first yield, so with delay_time 0
        // the matching syori_move entries (those that pass its checks) are gone before this call
        // returns. The *_syori methods depend on this, because they store their new entry right
        // after calling stop_syori.
        TextFormatter.main_mono.StartCoroutine(PictureOps.stop_syori_ie(pic_name_list, delay_time, taisyou_name));

        // "-11111" is a sentinel that skips clearing reservations; the *_syori methods pass it
        // because their coroutine has already removed its own reservation. Any other value
        // removes, after the same delay, the reservations whose keys pass StringUtil.check against
        // it.
        if (yoyaku_syuryo != "-11111")
        {
            PictureOps.syori_yoyaku_del(pic_name_list, delay_time, yoyaku_syuryo);
        }
    }

    /// <summary>
    /// stop_syori
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="delay_time"></param>
    public static IEnumerator stop_syori_ie(List<string> pic_name_list, float delay_time = 0.0f, string taisyou_name = "")
    {
        // Working names: the stop title, the process name built from it, and the check string that
        // must still be registered for each picture when the delay ends.
        string pic_name = string.Empty;
        string stop_name = string.Empty;
        string syori_name = string.Empty;

        // The stop title is "＃sakuzyo＃", then "_", then the target name; with the default "_通常" it
        // becomes "＃sakuzyo＃__通常". Later, syori_delete_yoyaku_del removes the delete entries whose
        // keys pass StringUtil.check against it.
        stop_name = "＃sakuzyo＃";
        stop_name += "_" + taisyou_name;

        //識別コードを作る
        syori_name = picture.get_syori_move_title(stop_name, 3);
        //今の設定を消さないように
        //予約に入れておく
        string syori_check = picture.get_syori_move_check(string.Empty);

        //-------------------------------------------------------
        //まず、削除予約に入れておく
        //-------------------------------------------------------
        //全部ループさせる
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //かきかき
            pic_name = pic_name_list[roop_i];

            //予約の登録をしておく
            picture.set_syori_move_yoyaku(pic_name, syori_name, syori_check, 2);
        }

        //-------------------------------------------------------
        //ディレイ時間がセットされてたら
        //とめる処理を強制スキップするのに時間掛かるか？
        //少し待つことが必要
        //-------------------------------------------------------
        if (delay_time > 0)
        {
            // Waits with acceleration flag 0. After this, the check below decides for each picture
            // whether this stop still applies.
            yield return WaitUtility.WaitSeconds(delay_time, 0, 0);
        }

        //-------------------------------------------------------
        //予約した内容が今と同じなら
        //そこまでに処理できず
        //まだ予約になるものを消す
        //-------------------------------------------------------
        //全部ループさせる
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //かきかき
            pic_name = pic_name_list[roop_i];

            //削除された場合だけ処理する
            if (PictureOps.chk_syori_delete(pic_name, syori_name, syori_check) == false)
            {
                // chk_syori_delete is true only when the picture is still cached and its
                // syori_move_delete entry under syori_name still equals syori_check; otherwise
                // this picture is skipped. Because of that test, the cache indexer below only runs
                // for cached pictures.
                continue;
            }

            //-------------------------------------------------------
            //各処理の要約にある削除予約を消します
            //-------------------------------------------------------
            //予約内容リストの対象を消します
            PictureOps.syori_delete_yoyaku_del(pic_name, stop_name);

            //-------------------------------------------------------
            //実処理も消してしまえ
            //-------------------------------------------------------
            //かきかき
            pic_datas pic_data = picture.pic_cach_list[pic_name].data;

            //キーリストを作っておく
            List<string> key_list = new List<string>(pic_data.syori_move.Keys);

            // Keys are collected first and removed in a second loop, because a Dictionary cannot
            // be changed while it is being enumerated; key_list is already a snapshot of the keys.
            List<string> key_list_del = new List<string>();

            //-------------------------------------------------------
            //該当処理の奴全部なくなります
            //-------------------------------------------------------
            foreach (string key_name in key_list)
            {
                // Guards against a key that has left syori_move since the snapshot was taken.
                if (pic_data.syori_move.ContainsKey(key_name) == false)
                {
                    continue;
                }

                //対象の処理じゃない
                if (taisyou_name != string.Empty && StringUtil.check(key_name, taisyou_name) == false)
                {
                    // An empty taisyou_name matches every key, so a stop with "" removes every
                    // running process of the picture; otherwise only keys passing StringUtil.check
                    // against taisyou_name are removed.
                    continue;
                }

                key_list_del.Add(key_name);
            }

            //ループ間でコレクションの要素を削除できないそうでバグるので
            foreach (string key_name in key_list_del)
            {
                pic_data.syori_move.Remove(key_name);
            }
        }

        // Single trailing yield; all work is already done, so with no delay the caller sees the
        // result before StartCoroutine returns.
        yield return null;
    }

    //=========================================================
    //移動させるコマンド
    //=========================================================
    /// <summary>
    /// Move
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="X"></param>
    /// <param name="Y"></param>
    /// <param name="Z"></param>
    /// <param name="syori_sec"></param>
    /// <param name="delay_sec"></param>
    /// <param name="type"></param>
    /// <param name="delete_name"></param>
    public static string Move(string pic_name, float X, float Y, float Z = 0.0f, double syori_sec = 0.0f, double delay_sec = 0.0f, int type = 0, string delete_name = "")
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        // Fields not set here stay zero: itizi_type 0 writes the normal position fields, and
        // kasoku_OK_flag 0 is passed to the wait.
        set.PosX = X;
        set.PosY = Y;
        set.PosZ = Z;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.type = type;
        set.delete_name = delete_name;

        //複数対応のやつで返す
        return PictureOps.Move(pic_name_list, set);
    }

    /// <summary>
    /// Move
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="X"></param>
    /// <param name="Y"></param>
    /// <param name="Z"></param>
    /// <param name="syori_sec"></param>
    /// <param name="delay_sec"></param>
    /// <param name="type"></param>
    /// <param name="delete_name"></param>
    /// <returns></returns>
    public static string Move(List<string> pic_name_list, float X, float Y, float Z = 0.0f, double syori_sec = 0.0f, double delay_sec = 0.0f, int type = 0, string delete_name = "")
    {
        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        set.PosX = X;
        set.PosY = Y;
        set.PosZ = Z;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.type = type;
        set.delete_name = delete_name;

        // Every Move overload ends in Move(List, EffectSettings), so any change to how moves are
        // scheduled belongs there.
        return Move(pic_name_list, set);
    }

    /// <summary>
    /// Move
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static string Move(string pic_name, PictureOps.EffectSettings set)
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        return PictureOps.Move(pic_name_list, set);
    }

    /// <summary>
    /// Move
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="set"></param>
    public static string Move(List<string> pic_name_list, PictureOps.EffectSettings set)
    {
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        // title_pickup names the effect kind: "＃idou＃" for moves, while rotate, scale, color and
        // alpha use "＃kakudo＃", "＃bairitu＃", "＃color＃" and "＃color_a＃". It is passed on as
        // syori_type and, together with itizi_type, to get_syori_move_title.
        string title_pickup = string.Empty;
        //文字列を整えます　midasiと名前をくっつける
        title_pickup = "＃idou＃";
        //識別コードを作る
        string syori_name = picture.get_syori_move_title(title_pickup, itizi_type);

        //非同期に移動させます
        TextFormatter.main_mono.StartCoroutine(PictureOps.idou_ie(pic_name_list, set, title_pickup, syori_name));

        // Returns the process name at once. With no delay the coroutine has already run its checks
        // and any instant change by this point; with a delay the work is still pending. For a
        // timed move the same name becomes the key in syori_move.
        return syori_name;
    }

    /// <summary>
    /// idou_ie
    /// </summary>
    /// <param name="pic_name_list"></param>
    public static IEnumerator idou_ie(List<string> pic_name_list, PictureOps.EffectSettings set, string syori_type = "", string syori_name = "")
    {
        //ディレイ時間を取得します
        //設定構造体のやつと使い方違うので
        //注意
        float dely_time = (float)set.delay_sec;

        //一つ一つの処理のための名前変数
        string main_syori_name = string.Empty;

        //後でまとめるようリスト辞書
        List<Dictionary<string, string>> syori_list = new List<Dictionary<string, string>>();

        //-------------------------------------------------------
        //処理順番を決めるための予約をしていく
        //後で要約のである処理チェックの文字列と比較し、
        //出なければ、他の処理が行われたことになる
        //-------------------------------------------------------
        //予約して、リストにつめる
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //名前取得
            string pic_name = pic_name_list[roop_i];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //この処理がどの処理なのか判別するチェック文字列
            string syori_move_check = picture.get_syori_move_check(pic_name);

            //この処理で行う予約・正解名
            main_syori_name = syori_name + "＿" + syori_move_check;

            //リストディクショナリ―を作っておく
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = new Dictionary<string, string>();

            //移動に必要な情報を詰めていきます
            syori_one.Add("ピクチャ", pic_name);
            // Each entry keeps three values: the picture, its own reservation name, and the check
            // string that must still be stored under that name after the wait. The reservation
            // name is the shared process name, "＿" and the picture's check string, so pictures in
            // one call never share a key.
            syori_one.Add("予約名", main_syori_name);
            syori_one.Add("予約内容", syori_move_check);

            //リストに追加する
            syori_list.Add(syori_one);

            //処理の予約をします
            picture.set_syori_move_yoyaku(pic_name, main_syori_name, syori_move_check, 1);
        }

        //加速許可付きで非同期待機
        if (dely_time > 0)
        {
            // WaitSeconds receives kasoku_OK_flag. Nothing is applied before the wait ends, and
            // the second loop checks every picture again, since pictures can be deleted or
            // re-reserved in the meantime.
            yield return WaitUtility.WaitSeconds(dely_time, set.kasoku_OK_flag, 0);
        }

        //-------------------------------------------------------
        //後でまとめるように入れておいた情報から
        //予約をとり出していく
        //-------------------------------------------------------
        for (int roop_i = 0; roop_i < syori_list.Count; roop_i++)
        {
            //予約の情報をリストから取り出す
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = syori_list[roop_i];

            //取り出し
            main_syori_name = syori_one["予約名"];
            // Values saved in the first loop. Pictures skipped there never got an entry, so this
            // loop only covers pictures that were cached when they were reserved.
            string syori_move_check = syori_one["予約内容"];
            string pic_name = syori_one["ピクチャ"];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //名前ないやん
            if (PictureOps.chk_syori_yoyaku(pic_name, main_syori_name, syori_move_check) == false)
            {
                // chk_syori_yoyaku is true only if syori_move_yoyaku still maps main_syori_name to
                // the check string recorded earlier. A different value or a missing key means the
                // reservation changed during the wait, and this picture is left alone.
                continue;
            }

            //-------------------------------------------------------
            //処理予約を消す
            //ここまでくると、予約した情報が生きていて
            //変わってないはず
            //よって、その時点での準備をもとに処理をしていく
            //-------------------------------------------------------
            //処理予約を消し、チェック文字列をこちらに渡します
            PictureOps.syori_yoyaku_del(pic_name, 0.0f, main_syori_name);

            //-------------------------------------------------------
            //その場する処理
            //-------------------------------------------------------
            //移動を行う
            PictureOps.idou_syori(pic_name, set, main_syori_name, syori_type, syori_name, syori_move_check);
        }

        // Trailing yield; with no delay the whole coroutine, including any idou_syori call, has
        // run before StartCoroutine in Move returns.
        yield return null;
    }

    /// <summary>
    /// idou_syori
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static void idou_syori(string pic_name, PictureOps.EffectSettings set, string main_syori_name, string syori_type = "", string syori_name = "", string check_NO = "")
    {
        //構造体から読み込み
        float X = set.PosX;
        float Y = set.PosY;
        float Z = set.PosZ;

        // syori_sec chooses between instant application (0) and animation; the delay has already
        // been spent by the calling coroutine.
        double syori_sec = set.syori_sec;
        double delay_sec = set.delay_sec;
        int type = set.type;
        string delete_name = set.delete_name;
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        //移動 型変更
        float time = (float)syori_sec;

        //辞派絵いしていなかったら無視
        if (PictureOps.HasPicture(pic_name) == false)
        {
            // idou_syori is public and can be called without the coroutine, so it checks the cache
            // again before indexing it.
            return;
        }

        //-------------------------------------------------------
        //今の設定を変えて
        //処理を開始します
        //-------------------------------------------------------
        //作業用変数
        picture.pic_cach cach = picture.pic_cach_list[pic_name];

        //移動処理に必要な情報を設定
        picture.pic_syori syori_data = new picture.pic_syori();

        // When syori_sec is nonzero, the filled record is stored in cach.data.syori_move under
        // syori_name, the process name shared by all pictures of the call rather than the
        // per-picture main_syori_name, and picture.picture_syori is started to animate it. When
        // syori_sec is zero, the goal is written directly.
        syori_data.sec = time;

        //操作対象の親オブジェクトをコントロールする
        RectTransform rectTran = cach.pic_obj_trans;

        //今のやつを取得
        Vector3 pos = new Vector3();

        //1の時はスキップ指定になっている
        if (itizi_type == 1)
        {
            // The current position is read in the mode that matches where the result is written
            // below: mode 2 with the *_itchizi fields when itizi_type is 1, mode 1 with x/y/z
            // otherwise.
            pos = pic_get.GetPosition(pic_name, -1, 2, 0f, 0f);
        }
        else
        {
            pos = pic_get.GetPosition(pic_name, -1, 1, 0f, 0f);
        }


        //接続移動先
        Vector3 set_zahyou = new Vector3(X, Y, Z);

        //0ならベース位置から
        if (type == 0)
        {
            //そのまま
        }
        else
        {
            //今の位置をくっつける
            set_zahyou.x = set_zahyou.x + pos.x;
            // With type other than 0 the target is relative: X = 10 with a current x of 100 gives
            // a goal x of 110, where type 0 would give 10.
            set_zahyou.y = set_zahyou.y + pos.y;
            set_zahyou.z = set_zahyou.z + pos.z;
        }

        //移動先設定
        syori_data.idou_goal = set_zahyou;
        // idou_main holds the start and idou_goal the end of the animation.
        syori_data.idou_main = pos;

        //処理のタイプを打ち込む
        syori_data.syori_type = syori_type;

        //１が移動スキップのレイアウトのピクチャ指定
        syori_data.itizi_type = itizi_type;

        //加速処理とレイアウトは一緒に出来ない
        syori_data.kasoku_OK_flag = set.kasoku_OK_flag;

        // Once the record is filled, stop_syori runs with delay 0 and syori_name as its target. It
        // removes this picture's syori_move entries whose keys pass StringUtil.check against that
        // name (when its delete registration still matches) before the new entry is stored.
        // "-11111" leaves reservations untouched.
        syori_data.check_NO = check_NO;

        //実際に再生してるやつがあったら
        //同じやつを抹消する
        //複数対応のやつ
        //予約している処理と同じ処理は殺す
        PictureOps.stop_syori(pic_name, 0.0f, syori_name, "-11111");

        //時間設定が無かったら
        if (syori_sec == 0)
        {
            //マージンゼロでおく
            if (itizi_type == 1)
            {
                // itizi_type 1 writes only the *_itchizi copy of the position and leaves x/y/z as
                // they were. ShowMessage uses this to set the message pictures to x 800 and back
                // to 0 without changing their normal positions.
                cach.data.x_itchizi = set_zahyou.x;
                cach.data.y_itchizi = set_zahyou.y;
                cach.data.z_itchizi = set_zahyou.z;
            }
            else
            {
                cach.data.x = set_zahyou.x;
                cach.data.y = set_zahyou.y;
                cach.data.z = set_zahyou.z;
            }
            // After the fields change, the displayed position is rebuilt through GetPosition mode
            // 0 and written to the world-space position of pic_obj_trans.
            rectTran.position = pic_get.GetPosition(pic_name, -1, 0, 0f, 0f);
        }
        else
        {
            //-------------------------------------------------------
            //指定された名前
            //処理データを入れる
            //-------------------------------------------------------
            cach.data.syori_move[syori_name] = syori_data;

            //-------------------------------------------------------
            //時間指定があったら時間制御の
            //非同期コルーチン
            //-------------------------------------------------------
            TextFormatter.main_mono.StartCoroutine(picture.picture_syori(pic_name, syori_name));
        }
    }

    //================================================
    /// <summary>
    /// Rotate
    /// </summary>
    public static string Rotate(string pic_name, float rol_Z, double syori_sec = 0.0f, double delay_sec = 0.0f, int type = 0, string delete_name = "")
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        // Only RotationZ, the timing, type and delete_name are set; itizi_type and kasoku_OK_flag
        // stay 0.
        set.RotationZ = rol_Z;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.type = type;
        set.delete_name = delete_name;

        //複数対応のやつで返す
        return PictureOps.Rotate(pic_name_list, set);
    }

    /// <summary>
    /// Rotate
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="rol_Z"></param>
    /// <param name="syori_sec"></param>
    /// <param name="delay_sec"></param>
    /// <param name="type"></param>
    /// <param name="delete_name"></param>
    /// <returns></returns>
    public static string Rotate(List<string> pic_name_list, float rol_Z, double syori_sec = 0.0f, double delay_sec = 0.0f, int type = 0, string delete_name = "")
    {
        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        set.RotationZ = rol_Z;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.type = type;
        set.delete_name = delete_name;

        return PictureOps.Rotate(pic_name_list, set);
    }

    /// <summary>
    /// Rotate
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static string Rotate(string pic_name, PictureOps.EffectSettings set)
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        return PictureOps.Rotate(pic_name_list, set);
    }

    /// <summary>
    /// Rotate
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="set"></param>
    public static string Rotate(List<string> pic_name_list, PictureOps.EffectSettings set)
    {
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        // Same flow as Move with "＃kakudo＃" as the title; the returned name is the syori_move key
        // of a timed rotation.
        string title_pickup = string.Empty;
        //文字列を整えます　midasiと名前をくっつける
        title_pickup = "＃kakudo＃";
        //識別コードを作る
        string syori_name = picture.get_syori_move_title(title_pickup, itizi_type);

        //非同期に移動させます
        TextFormatter.main_mono.StartCoroutine(PictureOps.RotateRoutine(pic_name_list, set, title_pickup, syori_name));

        return syori_name;
    }

    /// <summary>
    /// RotateRoutine
    /// </summary>
    /// <param name="pic_name_list"></param>
    public static IEnumerator RotateRoutine(List<string> pic_name_list, PictureOps.EffectSettings set, string syori_type = "", string syori_name = "")
    {
        //ディレイ時間を取得します
        //設定構造体のやつと使い方違うので
        //注意
        float dely_time = (float)set.delay_sec;

        //一つ一つの処理のための名前変数
        string main_syori_name = string.Empty;

        //後でまとめるようリスト辞書
        List<Dictionary<string, string>> syori_list = new List<Dictionary<string, string>>();

        //-------------------------------------------------------
        //処理順番を決めるための予約をしていく
        //後で要約のである処理チェックの文字列と比較し、
        //出なければ、他の処理が行われたことになる
        //-------------------------------------------------------
        //予約して、リストにつめる
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //名前取得
            string pic_name = pic_name_list[roop_i];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //この処理がどの処理なのか判別するチェック文字列
            string syori_move_check = picture.get_syori_move_check(pic_name);

            //この処理で行う予約・正解名
            main_syori_name = syori_name + "＿" + syori_move_check;

            //リストディクショナリ―を作っておく
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = new Dictionary<string, string>();

            //移動に必要な情報を詰めていきます
            syori_one.Add("ピクチャ", pic_name);
            // Same reservation scheme as idou_ie; only the final call differs. The two coroutines,
            // and their scale, color and alpha counterparts, repeat the same steps, so a change to
            // the scheme has to be made in each of them.
            syori_one.Add("予約名", main_syori_name);
            syori_one.Add("予約内容", syori_move_check);

            //リストに追加する
            syori_list.Add(syori_one);

            //処理の予約をします
            picture.set_syori_move_yoyaku(pic_name, main_syori_name, syori_move_check, 1);
        }

        //加速許可付きで非同期待機
        if (dely_time > 0)
        {
            yield return WaitUtility.WaitSeconds(dely_time, set.kasoku_OK_flag, 0);
        }

        //-------------------------------------------------------
        //後でまとめるように入れておいた情報から
        //予約をとり出していく
        //-------------------------------------------------------
        for (int roop_i = 0; roop_i < syori_list.Count; roop_i++)
        {
            //予約の情報をリストから取り出す
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = syori_list[roop_i];

            //取り出し
            main_syori_name = syori_one["予約名"];
            string syori_move_check = syori_one["予約内容"];
            string pic_name = syori_one["ピクチャ"];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //名前ないやん
            if (PictureOps.chk_syori_yoyaku(pic_name, main_syori_name, syori_move_check) == false)
            {
                continue;
            }

            //-------------------------------------------------------
            //処理予約を消す
            //ここまでくると、予約した情報が生きていて
            //変わってないはず
            //よって、その時点での準備をもとに処理をしていく
            //-------------------------------------------------------
            //処理予約を消し、チェック文字列をこちらに渡します
            PictureOps.syori_yoyaku_del(pic_name, 0.0f, main_syori_name);

            //-------------------------------------------------------
            //その場する処理
            //-------------------------------------------------------
            //回転を行う
            PictureOps.rol_syori(pic_name, set, main_syori_name, syori_type, syori_name, syori_move_check);
        }

        yield return null;
    }

    /// <summary>
    /// rol_syori
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static void rol_syori(string pic_name, PictureOps.EffectSettings set, string main_syori_name, string syori_type = "", string syori_name = "", string check_NO = "")
    {
        //構造体から読み込み
        float rol_Z = set.RotationZ;

        double syori_sec = set.syori_sec;
        double delay_sec = set.delay_sec;
        int type = set.type;
        string delete_name = set.delete_name;
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        //移動 型変更
        float time = (float)syori_sec;
        float delay = (float)delay_sec;

        //辞派絵いしていなかったら無視
        if (PictureOps.HasPicture(pic_name) == false)
        {
            return;
        }

        //-------------------------------------------------------
        //今の設定を変えて
        //処理を開始します
        //-------------------------------------------------------
        //作業用変数
        picture.pic_cach cach = picture.pic_cach_list[pic_name];

        // Rotation is applied to the RectTransform of pic_obj_rote, a different object from the
        // pic_obj_trans that Move positions, and it is stored under a different title, so moves
        // and rotations run independently.
        GameObject move_rote_obj = cach.pic_obj_rote;

        //移動処理に必要な情報を設定
        picture.pic_syori syori_data = new picture.pic_syori();

        syori_data.sec = time;

        //処理のタイプを打ち込む
        syori_data.syori_type = syori_type;

        RectTransform role_rect = move_rote_obj.GetComponent<RectTransform>();
        Vector3 pos = new Vector3();

        //1の時はスキップ指定になっている
        if (itizi_type == 1)
        {
            // Mode 2 pairs with the rol_*_itchizi fields written when itizi_type is 1, and mode 1
            // pairs with RotationX/Y/Z.
            pos = pic_get.GetRotation(pic_name, 2);
        }
        else
        {
            pos = pic_get.GetRotation(pic_name, 1);
        }
        // The goal starts as the current rotation, so x and y keep their values and only z
        // changes. A current z of 30 with rol_Z 15 gives 45 for type 1 and 15 for type 0.
        Vector3 set_zahyou = pos;
        float Z = rol_Z;

        //0ならベース角度から
        if (type == 0)
        {
            //そのまま
        }
        else
        {
            //今の角度をくっつける
            Z = Z + set_zahyou.z;
        }

        //それぞれの角度の
        //指定角度と指定前角度をいれる
        set_zahyou.z = Z;

        //移動先設定
        syori_data.idou_main = pos;
        syori_data.idou_goal = set_zahyou;
        syori_data.syori_type = syori_type;

        //１が移動スキップのレイアウトのピクチャ指定
        syori_data.itizi_type = itizi_type;

        //加速処理とレイアウトは一緒に出来ない
        syori_data.kasoku_OK_flag = set.kasoku_OK_flag;

        syori_data.check_NO = check_NO;

        //実際に再生してるやつがあったら
        //同じやつを抹消する
        //複数対応のやつ
        //予約している処理と同じ処理は殺す
        PictureOps.stop_syori(pic_name, 0.0f, syori_name, "-11111");

        //時間設定が無かったら
        if (syori_sec == 0)
        {
            //マージンゼロでおく
            if (itizi_type == 1)
            {
                cach.data.rol_x_itchizi = set_zahyou.x;
                cach.data.rol_y_itchizi = set_zahyou.y;
                cach.data.rol_z_itchizi = set_zahyou.z;
            }
            else
            {
                cach.data.RotationX = set_zahyou.x;
                cach.data.RotationY = set_zahyou.y;
                cach.data.RotationZ = set_zahyou.z;
            }
            // The quaternion comes from pic_get.rol_quate mode 0 after the stored angles change,
            // and it is set as localRotation, whereas Move sets a world position.
            Quaternion qua = pic_get.rol_quate(pic_name, 0);
            role_rect.localRotation = qua;
        }
        else
        {
            //-------------------------------------------------------
            //指定された名前
            //処理データを入れる
            //-------------------------------------------------------
            cach.data.syori_move[syori_name] = syori_data;

            //-------------------------------------------------------
            //時間指定があったら時間制御の
            //非同期コルーチン
            //-------------------------------------------------------
            TextFormatter.main_mono.StartCoroutine(picture.picture_syori(pic_name, syori_name));
        }
    }

    //===============================================================
    /// <summary>
    /// Scale
    /// </summary>
    public static string Scale(string pic_name, float X_size = -1111, float Y_size = -1111, double syori_sec = 0.0f, double delay_sec = 0.0f, string delete_name = "")
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        // -1111 for either size leaves that axis unchanged. The target travels in PosX/PosY, and
        // because type stays 0 these overloads always set absolute sizes.
        set.PosX = X_size;
        set.PosY = Y_size;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.delete_name = delete_name;

        return PictureOps.Scale(pic_name_list, set);
    }

    /// <summary>
    /// Scale
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="X_size"></param>
    /// <param name="Y_size"></param>
    /// <param name="syori_sec"></param>
    /// <param name="delay_sec"></param>
    /// <param name="delete_name"></param>
    /// <returns></returns>
    public static string Scale(List<string> pic_name_list, float X_size = -1111, float Y_size = -1111, double syori_sec = 0.0f, double delay_sec = 0.0f, string delete_name = "")
    {
        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        set.PosX = X_size;
        set.PosY = Y_size;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.delete_name = delete_name;

        return PictureOps.Scale(pic_name_list, set);
    }

    /// <summary>
    /// Scale
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static string Scale(string pic_name, PictureOps.EffectSettings set)
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        return PictureOps.Scale(pic_name_list, set);
    }

    /// <summary>
    /// Scale
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="set"></param>
    public static string Scale(List<string> pic_name_list, PictureOps.EffectSettings set)
    {
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        // "＃bairitu＃" is the title for scale processes; only the EffectSettings overloads can
        // request a relative size, through type.
        string title_pickup = string.Empty;
        //文字列を整えます　midasiと名前をくっつける
        title_pickup = "＃bairitu＃";
        //識別コードを作る
        string syori_name = picture.get_syori_move_title(title_pickup, itizi_type);

        //非同期に移動させます
        TextFormatter.main_mono.StartCoroutine(PictureOps.size_ie(pic_name_list, set, title_pickup, syori_name));

        return syori_name;
    }

    /// <summary>
    /// size_ie
    /// </summary>
    /// <param name="pic_name_list"></param>
    public static IEnumerator size_ie(List<string> pic_name_list, PictureOps.EffectSettings set, string syori_type = "", string syori_name = "")
    {
        //ディレイ時間を取得します
        //設定構造体のやつと使い方違うので
        //注意
        float dely_time = (float)set.delay_sec;

        //一つ一つの処理のための名前変数
        string main_syori_name = string.Empty;

        //後でまとめるようリスト辞書
        List<Dictionary<string, string>> syori_list = new List<Dictionary<string, string>>();

        //-------------------------------------------------------
        //処理順番を決めるための予約をしていく
        //後で要約のである処理チェックの文字列と比較し、
        //出なければ、他の処理が行われたことになる
        //-------------------------------------------------------
        //予約して、リストにつめる
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //名前取得
            string pic_name = pic_name_list[roop_i];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //この処理がどの処理なのか判別するチェック文字列
            string syori_move_check = picture.get_syori_move_check(pic_name);

            //この処理で行う予約・正解名
            main_syori_name = syori_name + "＿" + syori_move_check;

            //リストディクショナリ―を作っておく
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = new Dictionary<string, string>();

            //移動に必要な情報を詰めていきます
            syori_one.Add("ピクチャ", pic_name);
            syori_one.Add("予約名", main_syori_name);
            syori_one.Add("予約内容", syori_move_check);

            //リストに追加する
            syori_list.Add(syori_one);

            //処理の予約をします
            picture.set_syori_move_yoyaku(pic_name, main_syori_name, syori_move_check, 1);
        }

        //加速許可付きで非同期待機
        if (dely_time > 0)
        {
            // Same delay and per-picture reservation check as the move coroutine before size_syori
            // runs.
            yield return WaitUtility.WaitSeconds(dely_time, set.kasoku_OK_flag, 0);
        }

        //-------------------------------------------------------
        //後でまとめるように入れておいた情報から
        //予約をとり出していく
        //-------------------------------------------------------
        for (int roop_i = 0; roop_i < syori_list.Count; roop_i++)
        {
            //予約の情報をリストから取り出す
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = syori_list[roop_i];

            //取り出し
            main_syori_name = syori_one["予約名"];
            string syori_move_check = syori_one["予約内容"];
            string pic_name = syori_one["ピクチャ"];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //名前ないやん
            if (PictureOps.chk_syori_yoyaku(pic_name, main_syori_name, syori_move_check) == false)
            {
                continue;
            }

            //-------------------------------------------------------
            //処理予約を消す
            //ここまでくると、予約した情報が生きていて
            //変わってないはず
            //よって、その時点での準備をもとに処理をしていく
            //-------------------------------------------------------
            //処理予約を消し、チェック文字列をこちらに渡します
            PictureOps.syori_yoyaku_del(pic_name, 0.0f, main_syori_name);

            //-------------------------------------------------------
            //その場する処理
            //-------------------------------------------------------
            //サイズ変更を行う
            PictureOps.size_syori(pic_name, set, main_syori_name, syori_type, syori_name, syori_move_check);
        }

        yield return null;
    }

    /// <summary>
    /// size_syori
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static void size_syori(string pic_name, PictureOps.EffectSettings set, string main_syori_name, string syori_type = "", string syori_name = "", string check_NO = "")
    {
        //構造体から読み込み
        float X = set.PosX;
        // PosX and PosY carry the target scale for each axis.
        float Y = set.PosY;
        float Z = set.PosZ;

        double syori_sec = set.syori_sec;
        double delay_sec = set.delay_sec;
        int type = set.type;
        string delete_name = set.delete_name;
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        float m_x = 0;
        float m_y = 0;
        float m_sum_x = 0;
        float m_sun_y = 0;

        // moto_rec is the scale object for ordinary pictures; syounin_obj is the child whose
        // SpriteRenderer is resized for frame pictures.
        RectTransform moto_rec;
        Vector3 scale_data;
        GameObject syounin_obj;

        //移動 型変更
        float time = (float)syori_sec;

        //辞派絵いしていなかったら無視
        if (PictureOps.HasPicture(pic_name) == false)
        {
            return;
        }

        //-------------------------------------------------------
        //今の設定を変えて
        //処理を開始します
        //-------------------------------------------------------
        //作業用変数
        picture.pic_cach cach = picture.pic_cach_list[pic_name];

        //移動処理に必要な情報を設定
        picture.pic_syori syori_data = new picture.pic_syori();

        syori_data.sec = time;

        //操作対象の友達を取得
        syounin_obj = cach.pic_obj_childe;

        //操作対象の孫をコントロールする
        moto_rec = cach.pic_obj_scale;

        //----------------------------------
        // 現在のスケール取得
        //----------------------------------
        //1の時はスキップ指定になっている
        if (itizi_type == 1)
        {
            // The current scale is read in mode 2 for the itchizi copy and in mode 1 otherwise,
            // matching the fields written below.
            syori_data.idou_main = (Vector3)pic_get.bairitu100(pic_name, 2);
        }
        else
        {
            syori_data.idou_main = (Vector3)pic_get.bairitu100(pic_name, 1);
        }

        // The goal starts as a copy of the start, so an axis given as -1111 keeps its value: a
        // current (100, 100) with X = -1111 and Y = 50 at type 0 gives a goal of (100, 50).
        syori_data.idou_goal = syori_data.idou_main;

        //移動前の大きさ
        scale_data = syori_data.idou_main;

        m_x = syori_data.idou_main.x;
        m_y = syori_data.idou_main.y;

        //-------------------
        // スケール設定
        //-------------------
        if (X == -1111)
        {
            //無視
        }
        else if (type == 0)
        {
            syori_data.idou_goal.x = X;
        }
        else
        {
            // With a nonzero type the size is added: a current 100 plus X 20 gives 120.
            syori_data.idou_goal.x += X;
        }

        if (Y == -1111)
        {
            //無視
        }
        else if (type == 0)
        {
            syori_data.idou_goal.y = Y;
        }
        else
        {
            syori_data.idou_goal.y += Y;
        }

        //処理のタイプを打ち込む
        syori_data.syori_type = syori_type;

        //１が移動スキップのレイアウトのピクチャ指定
        syori_data.itizi_type = itizi_type;

        //加速処理とレイアウトは一緒に出来ない
        syori_data.kasoku_OK_flag = set.kasoku_OK_flag;

        syori_data.check_NO = check_NO;

        //実際に再生してるやつがあったら
        //同じやつを抹消する
        //複数対応のやつ
        //予約している処理と同じ処理は殺す
        PictureOps.stop_syori(pic_name, 0.0f, syori_name, "-11111");

        //時間設定が無かったら
        if (syori_sec == 0)
        {
            //マージンゼロでおく
            if (itizi_type == 1)
            {
                // Instant case: the goal goes to the bairitu_*_itchizi or bairitu_* fields and is
                // then applied in a way that depends on the parent object type.
                cach.data.bairitu_x_itchizi = syori_data.idou_goal.x;
                cach.data.bairitu_y_itchizi = syori_data.idou_goal.y;
            }
            else
            {
                cach.data.bairitu_x = syori_data.idou_goal.x;
                cach.data.bairitu_y = syori_data.idou_goal.y;
            }

            //親のタイプ別にサイズ変更
            switch (cach.obj_oya_type)
            {
                // Frames are resized through the size of their child's SpriteRenderer rather than
                // through a transform scale.
                case "waku_type":
                    //子の方のサイズ変更
                    syounin_obj = cach.pic_obj_childe;
                    SpriteRenderer syounin_sprite = syounin_obj.GetComponent<SpriteRenderer>();
                    Transform syounin_trans = syounin_obj.GetComponent<Transform>();

                    // bairitu01 mode 0 gives the value to show. Dividing it by the child's local
                    // scale and multiplying by 100 turns it into a sprite size; for example, 2
                    // with a local scale of 2 gives 100.
                    Vector2 waku_size_data = pic_get.bairitu01(pic_name, 0);

                    waku_size_data.x = waku_size_data.x / syounin_trans.localScale.x * 100.0f;
                    waku_size_data.y = waku_size_data.y / syounin_trans.localScale.y * 100.0f;

                    // After the size changes, the pivot is applied again from cach.pivot_type.
                    syounin_sprite.size = waku_size_data;

                    //pivot変更
                    picture.ch_pivot(pic_name, cach.pivot_type);
                    break;
                default:
                    // Any other parent type gets the displayed scale directly as the localScale of
                    // pic_obj_scale.
                    moto_rec.localScale = (Vector3)pic_get.bairitu01(pic_name, 0);
                    break;
            }

        }
        else
        {
            //-------------------------------------------------------
            //指定された名前
            //処理データを入れる
            //-------------------------------------------------------
            cach.data.syori_move[syori_name] = syori_data;

            //-------------------------------------------------------
            //時間指定があったら時間制御の
            //非同期コルーチン
            //-------------------------------------------------------
            TextFormatter.main_mono.StartCoroutine(picture.picture_syori(pic_name, syori_name));
        }
    }

    //===============================================================
    /// <summary>
    /// color
    /// </summary>
    public static string color(string pic_name, float R, float G, float B, double syori_sec = 0.0f, double delay_sec = 0.0f, int type = 0, string delete_name = "")
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        // Only RGB is requested; the goal color later copies its alpha from the picture's current
        // color.
        set.RedValue = R;
        set.GreenValue = G;
        set.BlueValue = B;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.type = type;
        set.delete_name = delete_name;

        return PictureOps.color(pic_name_list, set);
    }

    /// <summary>
    /// color
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="R"></param>
    /// <param name="G"></param>
    /// <param name="B"></param>
    /// <param name="syori_sec"></param>
    /// <param name="delay_sec"></param>
    /// <param name="type"></param>
    /// <param name="delete_name"></param>
    /// <returns></returns>
    public static string color(List<string> pic_name_list, float R, float G, float B, double syori_sec = 0.0f, double delay_sec = 0.0f, int type = 0, string delete_name = "")
    {
        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        set.RedValue = R;
        set.GreenValue = G;
        set.BlueValue = B;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.type = type;
        set.delete_name = delete_name;

        return PictureOps.color(pic_name_list, set);
    }

    /// <summary>
    /// color
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static string color(string pic_name, PictureOps.EffectSettings set)
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        return PictureOps.color(pic_name_list, set);
    }

    /// <summary>
    /// color
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="set"></param>
    public static string color(List<string> pic_name_list, PictureOps.EffectSettings set)
    {
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        // "＃color＃" is the title for RGB processes.
        string title_pickup = string.Empty;
        //文字列を整えます　midasiと名前をくっつける
        title_pickup = "＃color＃";
        //識別コードを作る
        string syori_name = picture.get_syori_move_title(title_pickup, itizi_type);

        //非同期に移動させます
        TextFormatter.main_mono.StartCoroutine(PictureOps.color_ie(pic_name_list, set, title_pickup, syori_name));

        return syori_name;
    }

    /// <summary>
    /// color_ie
    /// </summary>
    /// <param name="pic_name_list"></param>
    public static IEnumerator color_ie(List<string> pic_name_list, PictureOps.EffectSettings set, string syori_type = "", string syori_name = "")
    {
        //ディレイ時間を取得します
        //設定構造体のやつと使い方違うので
        //注意
        float dely_time = (float)set.delay_sec;

        //一つ一つの処理のための名前変数
        string main_syori_name = string.Empty;

        //後でまとめるようリスト辞書
        List<Dictionary<string, string>> syori_list = new List<Dictionary<string, string>>();

        //-------------------------------------------------------
        //処理順番を決めるための予約をしていく
        //後で要約のである処理チェックの文字列と比較し、
        //出なければ、他の処理が行われたことになる
        //-------------------------------------------------------
        //予約して、リストにつめる
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //名前取得
            string pic_name = pic_name_list[roop_i];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //この処理がどの処理なのか判別するチェック文字列
            string syori_move_check = picture.get_syori_move_check(pic_name);

            //この処理で行う予約・正解名
            main_syori_name = syori_name + "＿" + syori_move_check;

            //リストディクショナリ―を作っておく
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = new Dictionary<string, string>();

            //移動に必要な情報を詰めていきます
            syori_one.Add("ピクチャ", pic_name);
            syori_one.Add("予約名", main_syori_name);
            syori_one.Add("予約内容", syori_move_check);

            //リストに追加する
            syori_list.Add(syori_one);

            //処理の予約をします
            picture.set_syori_move_yoyaku(pic_name, main_syori_name, syori_move_check, 1);
        }

        //加速許可付きで非同期待機
        if (dely_time > 0)
        {
            yield return WaitUtility.WaitSeconds(dely_time, set.kasoku_OK_flag, 0);
        }

        //-------------------------------------------------------
        //後でまとめるように入れておいた情報から
        //予約をとり出していく
        //-------------------------------------------------------
        for (int roop_i = 0; roop_i < syori_list.Count; roop_i++)
        {
            //予約の情報をリストから取り出す
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = syori_list[roop_i];

            //取り出し
            main_syori_name = syori_one["予約名"];
            string syori_move_check = syori_one["予約内容"];
            string pic_name = syori_one["ピクチャ"];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //名前ないやん
            if (PictureOps.chk_syori_yoyaku(pic_name, main_syori_name, syori_move_check) == false)
            {
                continue;
            }

            //-------------------------------------------------------
            //処理予約を消す
            //ここまでくると、予約した情報が生きていて
            //変わってないはず
            //よって、その時点での準備をもとに処理をしていく
            //-------------------------------------------------------
            //処理予約を消し、チェック文字列をこちらに渡します
            PictureOps.syori_yoyaku_del(pic_name, 0.0f, main_syori_name);

            //-------------------------------------------------------
            //その場する処理
            //-------------------------------------------------------
            //色変更を行う
            PictureOps.color_syori(pic_name, set, main_syori_name, syori_type, syori_name, syori_move_check);
        }

        yield return null;
    }

    /// <summary>
    /// color_syori
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static void color_syori(string pic_name, PictureOps.EffectSettings set, string main_syori_name, string syori_type = "", string syori_name = "", string check_NO = "")
    {
        //構造体から読み込み
        float R = set.RedValue;
        float G = set.GreenValue;
        float B = set.BlueValue;

        double syori_sec = set.syori_sec;
        double delay_sec = set.delay_sec;
        int type = set.type;
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        //移動 型変更
        float time = (float)syori_sec;
        float delay = (float)delay_sec;

        //辞派絵いしていなかったら無視
        if (PictureOps.HasPicture(pic_name) == false)
        {
            return;
        }

        //-------------------------------------------------------
        //今の設定を変えて
        //処理を開始します
        //-------------------------------------------------------
        //作業用変数
        picture.pic_cach cach = picture.pic_cach_list[pic_name];

        //色を変える対象のオブジェクト
        GameObject sprite_obj = cach.pic_obj_color_obj;

        //移動処理に必要な情報を設定
        picture.pic_syori syori_data = new picture.pic_syori();

        syori_data.sec = time;

        //処理のタイプを打ち込む
        syori_data.syori_type = syori_type;

        //処理のタイプを打ち込む
        syori_data.syori_type = syori_type;

        //１が移動スキップのレイアウトのピクチャ指定
        syori_data.itizi_type = itizi_type;

        //加速処理とレイアウトは一緒に出来ない
        syori_data.kasoku_OK_flag = set.kasoku_OK_flag;

        // stop_syori runs here, before the colors are worked out, so matching earlier color
        // entries are removed before the new one is stored.
        syori_data.check_NO = check_NO;

        //実際に再生してるやつがあったら
        //同じやつを抹消する
        //複数対応のやつ
        PictureOps.stop_syori(pic_name, 0.0f, syori_name, "-11111");

        //1の時はスキップ指定になっている
        Color col_moto = new Color();

        if (itizi_type == 1)
        {
            // Mode 2 pairs with the color255_*_itchizi fields written below and mode 1 with
            // color255_*.
            col_moto = pic_get.GetColor255(pic_name, 2);
        }
        else
        {
            col_moto = pic_get.GetColor255(pic_name, 1);
        }

        //移動先
        Color col_go = new Color(R, G, B, col_moto.a);

        //0ならベースの色から
        if (type == 0)
        {
            //そのまま
        }
        else
        {
            //今の色をくっつける
            col_go.r += col_moto.r;
            // Alpha is copied from the current color, so only RGB changes. With type other than 0
            // the requested values are added; for example, R 10 on a current red of 100 gives 110
            // before set_col_no.
            col_go.g += col_moto.g;
            col_go.b += col_moto.b;
        }

        // Both start and goal pass through picture.set_col_no before they are stored for the
        // animation.
        col_moto = picture.set_col_no(col_moto);
        col_go = picture.set_col_no(col_go);

        //現在起こうを入れる
        syori_data.col_main = col_moto;
        //移動先設定
        syori_data.col_goal = col_go;

        //時間設定が無かったら
        if (syori_sec == 0)
        {
            //マージンゼロでおく
            if (itizi_type == 1)
            {
                // The goal is multiplied by 255 before it is stored in the color255 fields.
                cach.data.color255_r_itchizi = col_go.r * 255.0f;
                cach.data.color255_g_itchizi = col_go.g * 255.0f;
                cach.data.color255_b_itchizi = col_go.b * 255.0f;
            }
            else
            {
                cach.data.color255_r = col_go.r * 255.0f;
                cach.data.color255_g = col_go.g * 255.0f;
                cach.data.color255_b = col_go.b * 255.0f;
            }

            // The color actually shown is read back with GetColor01 mode 0 and then written to the
            // component that matches obj_type.
            col_go = pic_get.GetColor01(pic_name, 0);

            //タイプによって変数を作成
            switch (cach.obj_type)
            {
                case "sprite_type":
                    //変更
                    sprite_obj.GetComponent<SpriteRenderer>().color = col_go;
                    break;
                case "image_type":
                    //変更
                    sprite_obj.GetComponent<Image>().color = col_go;
                    break;
                case "text_type":
                    //変更
                    sprite_obj.GetComponent<Text>().color = col_go;
                    break;
                // For other object types only the stored color is updated; no component is changed
                // here.
                default:
                    col_moto = new Color();
                    break;
            }
        }
        else
        {
            //-------------------------------------------------------
            //指定された名前
            //処理データを入れる
            //-------------------------------------------------------
            cach.data.syori_move[syori_name] = syori_data;

            //-------------------------------------------------------
            //時間指定があったら時間制御の
            //非同期コルーチン
            //-------------------------------------------------------
            TextFormatter.main_mono.StartCoroutine(picture.picture_syori(pic_name, syori_name));
        }
    }

    //===============================================================
    /// <summary>
    /// alpha
    /// </summary>
    public static string alpha(string pic_name, float A, double syori_sec = 0.0f, double delay_sec = 0.0f, int type = 0, string delete_name = "")
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        // alpha(name, A) is the form ShowMessage uses for the frame and the name frame, with A =
        // 150.
        set.AlphaValue = A;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.type = type;
        set.delete_name = delete_name;

        return PictureOps.alpha(pic_name_list, set);
    }

    /// <summary>
    /// alpha
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static string alpha(string pic_name, PictureOps.EffectSettings set)
    {
        //移動させたいピクチャ達のリスト
        List<string> pic_name_list = new List<string>();

        //リストに追加する
        pic_name_list.Add(pic_name);

        return PictureOps.alpha(pic_name_list, set);
    }

    /// <summary>
    /// alpha
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="A"></param>
    /// <param name="syori_sec"></param>
    /// <param name="delay_sec"></param>
    /// <param name="type"></param>
    /// <param name="delete_name"></param>
    /// <returns></returns>
    public static string alpha(List<string> pic_name_list, float A, double syori_sec = 0.0f, double delay_sec = 0.0f, int type = 0, string delete_name = "")
    {
        //設定用の構造体
        PictureOps.EffectSettings set = new PictureOps.EffectSettings();

        set.AlphaValue = A;

        set.syori_sec = syori_sec;
        set.delay_sec = delay_sec;
        set.type = type;
        set.delete_name = delete_name;

        return PictureOps.alpha(pic_name_list, set);
    }

    /// <summary>
    /// alpha
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="set"></param>
    public static string alpha(List<string> pic_name_list, PictureOps.EffectSettings set)
    {
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        // "＃color_a＃" is the title for alpha processes.
        string title_pickup = string.Empty;
        //文字列を整えます　midasiと名前をくっつける
        title_pickup = "＃color_a＃";
        //識別コードを作る
        string syori_name = picture.get_syori_move_title(title_pickup, itizi_type);

        //非同期に移動させます
        TextFormatter.main_mono.StartCoroutine(PictureOps.alpha_ie(pic_name_list, set, title_pickup, syori_name));

        return syori_name;
    }

    /// <summary>
    /// alpha_ie
    /// </summary>
    /// <param name="pic_name_list"></param>
    public static IEnumerator alpha_ie(List<string> pic_name_list, PictureOps.EffectSettings set, string syori_type = "", string syori_name = "")
    {
        //ディレイ時間を取得します
        //設定構造体のやつと使い方違うので
        //注意
        float dely_time = (float)set.delay_sec;

        //一つ一つの処理のための名前変数
        string main_syori_name = string.Empty;

        //後でまとめるようリスト辞書
        List<Dictionary<string, string>> syori_list = new List<Dictionary<string, string>>();

        //-------------------------------------------------------
        //処理順番を決めるための予約をしていく
        //後で要約のである処理チェックの文字列と比較し、
        //出なければ、他の処理が行われたことになる
        //-------------------------------------------------------
        //予約して、リストにつめる
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //名前取得
            string pic_name = pic_name_list[roop_i];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //この処理がどの処理なのか判別するチェック文字列
            string syori_move_check = picture.get_syori_move_check(pic_name);

            //この処理で行う予約・正解名
            main_syori_name = syori_name + "＿" + syori_move_check;

            //リストディクショナリ―を作っておく
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = new Dictionary<string, string>();

            //移動に必要な情報を詰めていきます
            syori_one.Add("ピクチャ", pic_name);
            syori_one.Add("予約名", main_syori_name);
            syori_one.Add("予約内容", syori_move_check);

            //リストに追加する
            syori_list.Add(syori_one);

            //処理の予約をします
            picture.set_syori_move_yoyaku(pic_name, main_syori_name, syori_move_check, 1);
        }

        //加速許可付きで非同期待機
        if (dely_time > 0)
        {
            yield return WaitUtility.WaitSeconds(dely_time, set.kasoku_OK_flag, 0);
        }

        //-------------------------------------------------------
        //後でまとめるように入れておいた情報から
        //予約をとり出していく
        //-------------------------------------------------------
        for (int roop_i = 0; roop_i < syori_list.Count; roop_i++)
        {
            //予約の情報をリストから取り出す
            //情報を格納する変数を初期化
            Dictionary<string, string> syori_one = syori_list[roop_i];

            //取り出し
            main_syori_name = syori_one["予約名"];
            string syori_move_check = syori_one["予約内容"];
            string pic_name = syori_one["ピクチャ"];

            //辞派絵いしていなかったら無視
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //次のやつへ
                continue;
            }

            //名前ないやん
            if (PictureOps.chk_syori_yoyaku(pic_name, main_syori_name, syori_move_check) == false)
            {
                continue;
            }

            //-------------------------------------------------------
            //処理予約を消す
            //ここまでくると、予約した情報が生きていて
            //変わってないはず
            //よって、その時点での準備をもとに処理をしていく
            //-------------------------------------------------------
            //処理予約を消し、チェック文字列をこちらに渡します
            PictureOps.syori_yoyaku_del(pic_name, 0.0f, main_syori_name);

            //-------------------------------------------------------
            //その場する処理
            //-------------------------------------------------------
            //透明度変更を行う
            PictureOps.alpha_syori(pic_name, set, main_syori_name, syori_type, syori_name, syori_move_check);
        }

        yield return null;
    }

    /// <summary>
    /// alpha_syori
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="set"></param>
    public static void alpha_syori(string pic_name, PictureOps.EffectSettings set, string main_syori_name, string syori_type = "", string syori_name = "", string check_NO = "")
    {
        //構造体から読み込み
        float A = set.AlphaValue;

        double syori_sec = set.syori_sec;
        double delay_sec = set.delay_sec;
        int type = set.type;
        //1が移動スキップのレイアウトのピクチャ指定
        int itizi_type = set.itizi_type;

        //移動 型変更
        float time = (float)syori_sec;
        float delay = (float)delay_sec;

        //辞派絵いしていなかったら無視
        if (PictureOps.HasPicture(pic_name) == false)
        {
            return;
        }

        //-------------------------------------------------------
        //今の設定を変えて
        //処理を開始します
        //-------------------------------------------------------
        //作業用変数
        picture.pic_cach cach = picture.pic_cach_list[pic_name];

        // Uses the same color object as color_syori, but only its alpha changes.
        GameObject sprite_obj = cach.pic_obj_color_obj;

        //移動処理に必要な情報を設定
        picture.pic_syori syori_data = new picture.pic_syori();

        syori_data.sec = time;

        //処理のタイプを打ち込む
        syori_data.syori_type = syori_type;

        //１が移動スキップのレイアウトのピクチャ指定
        syori_data.itizi_type = itizi_type;

        //加速処理とレイアウトは一緒に出来ない
        syori_data.kasoku_OK_flag = set.kasoku_OK_flag;

        syori_data.check_NO = check_NO;

        //実際に再生してるやつがあったら
        //同じやつを抹消する
        //複数対応のやつ
        PictureOps.stop_syori(pic_name, 0.0f, syori_name, "-11111");

        //1の時はスキップ指定になっている
        Color col_moto = new Color();

        if (itizi_type == 1)
        {
            col_moto = pic_get.GetColor255(pic_name, 2);
        }
        else
        {
            col_moto = pic_get.GetColor255(pic_name, 1);
        }

        //移動先
        Color col_go = col_moto;
        // The goal copies the current color and replaces only alpha. With type 1 the request is
        // added, so a current 150 plus A 50 gives 200.
        col_go.a = A;

        //0ならベースの透明度から
        if (type == 0)
        {
            //そのまま
        }
        else
        {
            //今の透明度をくっつける
            col_go.a = col_go.a + col_moto.a;
        }

        //-1のときは今の透明度のまま
        if (A == -1.0f)
        {
            // Checked after the addition, so -1 keeps the current alpha for either type.
            col_go.a = col_moto.a;
        }

        col_moto = picture.set_col_no(col_moto);
        col_go = picture.set_col_no(col_go);

        //現在起こうを入れる
        syori_data.col_main = col_moto;
        //移動先設定
        syori_data.col_goal = col_go;

        //時間設定が無かったら
        if (syori_sec == 0)
        {
            //マージンゼロでおく
            if (itizi_type == 1)
            {
                // The instant case stores alpha times 255 in color255_a_itchizi or color255_a,
                // then applies the color read back through GetColor01 mode 0.
                cach.data.color255_a_itchizi = col_go.a * 255.0f;
            }
            else
            {
                cach.data.color255_a = col_go.a * 255.0f;
            }

            col_go = pic_get.GetColor01(pic_name, 0);

            //タイプによって変数を作成
            switch (cach.obj_type)
            {
                case "sprite_type":
                    //変更
                    sprite_obj.GetComponent<SpriteRenderer>().color = col_go;
                    break;
                case "image_type":
                    //変更
                    sprite_obj.GetComponent<Image>().color = col_go;
                    break;
                case "text_type":
                    //変更
                    sprite_obj.GetComponent<Text>().color = col_go;
                    break;
                // For other object types only the stored alpha is updated.
                default:
                    col_moto = new Color();
                    break;
            }
        }
        else
        {
            //-------------------------------------------------------
            //指定された名前
            //処理データを入れる
            //-------------------------------------------------------
            cach.data.syori_move[syori_name] = syori_data;

            //-------------------------------------------------------
            //時間指定があったら時間制御の
            //非同期コルーチン
            //-------------------------------------------------------
            TextFormatter.main_mono.StartCoroutine(picture.picture_syori(pic_name, syori_name));
        }
    }

    //=======================================================
    /// <summary>
    /// set_layer ユニティの重なり順にに反映させる
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="layer_no"></param>
    public static void set_layer(string pic_name, int layer_no, int itizi_type = 0)
    {
        List<string> pic_name_list = new List<string>();
        pic_name_list.Add(pic_name);

        //複数対応で
        PictureOps.set_layer(pic_name_list, layer_no, itizi_type);
    }

    /// <summary>
    /// set_layer ユニティの重なり順にに反映させる 複数対応
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="layer_no"></param>
    public static void set_layer(List<string> pic_name_list, int layer_no, int itizi_type = 0)
    {
        //取得対象ピクチャ名
        string pic_name;

        //ピクチャネームのリスト分だけ繰り返す
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //取得対象ピクチャ名
            pic_name = pic_name_list[roop_i];

            //キャッシュリストに無ければ
            if (PictureOps.HasPicture(pic_name) == false)
            {
                //それが入ってなかったら無視
                continue;
            }

            //レイアウトピクチャキャッシュを作る
            picture.pic_cach pic_cahs = picture.pic_cach_list[pic_name];

            //取り出して作っておく
            GameObject opj_moto = pic_cahs.pic_obj;

            //1だったらレイアウト予約を入れる
            if (itizi_type == 1)
            {
                // itizi_type 1 writes layer_no_itichizi and leaves layer_no alone. Either way, the
                // renderer receives the value that pic_get.layer_no mode 0 reads back afterwards,
                // not the argument itself.
                pic_cahs.data.layer_no_itichizi = layer_no;
            }
            else
            {
                //今のやつを変更して置く
                pic_cahs.data.layer_no = layer_no;
            }

            //レイヤー台帳で再度取得
            layer_no = pic_get.layer_no(pic_name, 0);

            //親オブジェクトのタイプ別の処理
            switch (picture.pic_cach_list[pic_name].obj_oya_type)
            {
                //キャンパスタイプ
                case "canvas_type":

                    //レイヤーを設定
                    opj_moto.GetComponent<Canvas>().sortingOrder = layer_no;

                    // Canvas parents set sortingOrder on the Canvas of pic_obj, line parents on
                    // the LineRenderer of pic_obj, and every other parent type on the
                    // SpriteRenderer of pic_obj_childe.
                    break;
                //タイプ線
                case "sprite_line":

                    //レイヤーを設定
                    opj_moto.GetComponent<LineRenderer>().sortingOrder = layer_no;

                    break;
                //上記以外
                default:

                    //子オブジェクトを取得
                    opj_moto = pic_cahs.pic_obj_childe;

                    //レイヤーを設定
                    opj_moto.GetComponent<SpriteRenderer>().sortingOrder = layer_no;

                    break;
            }
        }
    }

    /// <summary>
    /// msgの初期値だよ
    /// </summary>
    public static PictureOps.msg_set msg_sets()
    {
        // -11111 marks layer, frame size, frame position and wait as 'use the default in
        // ShowMessage'. settei_flag 1 tells ShowMessage to keep these settings, and
        // hyouzi_time_flag stays 0, so there is no auto-advance.
        PictureOps.msg_set msg_set = new PictureOps.msg_set()
        {
            name = string.Empty,
            layer_no = -11111,
            kiso_size_x = -11111,
            kiso_size_y = -11111,
            kiso_zahyou_x = -11111,
            kiso_zahyou_y = -11111,
            kaigyou_size = 5.0f,
            font_size = 20,
            tyuou_flag = 0,
            wait_sec = -11111,

            //これは0が消える
            waku_not_delete = 0,

            //これが1人とテクスト消せる
            log_NO_flag = 1,

            //メニューボタンを押せる
            settei_flag = 1,
            //右クリックを特殊メニューと扱う
            migi_tokusyumenyu = 0,

            keysetumei_flag = 1,

            sab_key_tokusyu_syryo = string.Empty,

            hyouzi_time = 0.0f
        };

        return msg_set;
    }

    /// <summary>
    /// ShowMessage
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="naiyou"></param>
    /// <returns></returns>
    public static IEnumerator ShowMessage(string msg, PictureOps.msg_set naiyou = new PictureOps.msg_set())
    {
        // Cleared first, so a value left by an earlier message cannot be taken as this one's
        // result.
        PictureOps.msg_kaeriti = string.Empty;

        //初期化
        if (naiyou.settei_flag != 1)
        {
            // Without settei_flag 1 all given settings are dropped, and the wait of 0 makes the
            // text appear at once instead of at the save-data speed.
            naiyou = PictureOps.msg_sets();
            naiyou.wait_sec = 0;
        }

        //メッセージ削除
        PictureOps.msg_del(0);

        //基本名
        string pic_name_kiso = PictureOps.msg_pic_name;

        //出力した名前のリスト
        List<string> pic_name_print_list = new List<string>();

        //フォントサイズ
        float mozi_size = 20.0f;

        //枠のサイズ
        float waku_size_x = naiyou.kiso_size_x;
        // Before these values are read, msg_del(0) has already removed the old text lines and the
        // key hint but kept the frame and name, which are reused and repositioned below.
        float waku_size_y = naiyou.kiso_size_y;

        // Start time for the optional auto-advance; it is compared with Time.time after the text
        // is complete.
        float frist_time = Time.time;

        if (waku_size_x == -11111)
        {
            waku_size_x = 760.0f;
        }
        if (waku_size_y == -11111)
        {
            waku_size_y = 100.0f;
        }

        //枠の位置
        float waku_zahyou_x = naiyou.kiso_zahyou_x;
        float waku_zahyou_y = naiyou.kiso_zahyou_y;

        if (waku_zahyou_x == -11111)
        {
            waku_zahyou_x = 20.0f;
        }
        if (waku_zahyou_y == -11111)
        {
            // The default y depends on the already resolved height: with a height of 100 the frame
            // goes to y 120.
            waku_zahyou_y = waku_size_y + 20.0f;
        }

        //------------------------------------------
        //枠の設定
        //------------------------------------------
        //枠名前
        string pic_name = PictureOps.msg_pic_name_waku;

        //出力リストに追加
        pic_name_print_list.Add(pic_name);

        if (naiyou.layer_no == -11111)
        {
            // With no layer given, the window goes 1000 above pic_get.max_layer(), so its
            // sortingOrder is above the current pictures.
            naiyou.layer_no = pic_get.max_layer() + 1000;
        }

        //これが今のメッセージレイヤーと一緒じゃない
        if (PictureOps.msg_layer != naiyou.layer_no)
        {
            //メッセージレイヤー変える
            PictureOps.msg_layer = naiyou.layer_no;

            //メッセージレイヤー更新
            PictureOps.set_layer(pic_name, PictureOps.msg_layer, 0);

            // The name text is set to msg_layer + 3; the name frame is not re-layered here but is
            // drawn at msg_layer + 2 each time a name is shown.
            string layer_sakuzyo = pic_name_kiso + "_name";
            PictureOps.set_layer(layer_sakuzyo, PictureOps.msg_layer + 3, 0);
        }

        //枠のレイヤーだよ
        int layer_no_waku = PictureOps.msg_layer;

        // The frame is created only if it is missing; an existing frame is reused and only
        // resized, moved and faded below.
        if (PictureOps.HasPicture(pic_name) == false)
        {
            //レイヤー
            layer_no_waku = PictureOps.msg_layer;

            //枠の作成
            picture.waku_print(pic_name, layer_no_waku, 0);
        }

        //αだよ
        float waku_alpha = 150.0f;

        //左下のピポットだよ
        picture.ch_pivot(pic_name, 1);

        //枠のサイズ変更
        PictureOps.Scale(pic_name, waku_size_x, waku_size_y);
        //枠の位置変更
        PictureOps.Move(pic_name, waku_zahyou_x, waku_zahyou_y);
        //枠透明度
        PictureOps.alpha(pic_name, waku_alpha);

        //y軸のずれ
        float zure_y = 0.0f;

        //-----------------------------------------------------
        //キー説明
        //-----------------------------------------------------
        if (naiyou.keysetumei_flag == 1)
        {
            //キー説明名前
            pic_name = PictureOps.msg_pic_name_keysetumei;

            // The key hint is placed from the frame's position read in mode 3, offset by +5 in x
            // and -5 in y.
            Vector2 key_setumei_zahyou = pic_get.GetPosition(PictureOps.msg_pic_name_waku, 3, 0, 0f, 0f);
            key_setumei_zahyou.x += 5;
            key_setumei_zahyou.y -= 5;

            string key_setumei = string.Empty;
            // The hint text is the display name of the cancel key followed by ":スキップ".
            key_setumei += string.Format("{0}:スキップ", key_get_groval.daihyou_kyanseru);
            int layer_no_setumei = msg_layer + 2;
            picture.text_print(pic_name, key_setumei, layer_no_setumei);
            // Move and Scale called with only coordinates use zero delay and duration, so these
            // placements are applied before the calls return.
            PictureOps.Move(pic_name, key_setumei_zahyou.x, key_setumei_zahyou.y);
            picture.ch_pivot(pic_name, 3);

            //出力リストに追加
            pic_name_print_list.Add(pic_name);
        }

        //----------------------------------
        //名前
        //レイヤー
        int layer_no_name = msg_layer + 2;

        //名前作る
        pic_name = pic_name_kiso + "_name";

        //名前枠
        string pic_name_waku = pic_name + "_枠";

        //名まえ
        string name = naiyou.name;

        //名前の処理あり
        if (name != string.Empty)
        {
            //文字大きさ
            float name_size_x = 20.0f;
            float name_size_y = 20.0f;

            //位置
            float name_zahyou_x = waku_zahyou_x + 40.0f;
            // The name sits 40 to the right of and 20 above the frame's position: a frame at (20,
            // 120) puts it at (60, 140).
            float name_zahyou_y = waku_zahyou_y + 20.0f;

            //名前をつける、
            name = string.Format("{0}", name);

            //もうあるぅ？
            if (PictureOps.HasPicture(pic_name) == true)
            {
                //そのまま入れ替えする
                picture.ch_text(pic_name, name);
            }
            else
            {
                //だしこちゃん
                picture.text_print(pic_name, name, layer_no_name + 1);
            }

            //出力リストに追加
            pic_name_print_list.Add(pic_name);

            //左下に中心点移す
            picture.ch_pivot(pic_name, 1);

            //移動させる
            PictureOps.Move(pic_name, name_zahyou_x, name_zahyou_y);

            //生成した文字のサイズを測る
            Vector2 name_hikaku = pic_get.GetSize(pic_name, 0);
            // The name's real size and position are measured after it has been moved, so the name
            // frame can be fitted around it.
            Vector2 name_zahyou_sokutei = (Vector2)pic_get.GetPosition(pic_name, 0, 0, 0f, 0f);

            // The name frame is the text size plus 40 in width and plus 30 in height, placed at
            // the measured text position: a 60 by 20 name gives a 100 by 50 frame.
            float waku_size_x_name = name_hikaku.x + 40.0f;
            float waku_size_y_name = name_hikaku.y + 20.0f + 10.0f;
            float waku_zahyou_x_name = name_zahyou_sokutei.x;
            float waku_zahyou_y_name = name_zahyou_sokutei.y;

            //名前枠だしたい
            picture.waku_print(pic_name_waku, layer_no_name, 0);

            //出力リストに追加
            pic_name_print_list.Add(pic_name_waku);

            //移動
            PictureOps.EffectSettings set_waku_name = PictureOps.syori_set();
            // syori_set zeroes the timing and type, so both calls apply instantly and as absolute
            // values. The struct is passed by value, so reusing it for Scale after Move does not
            // alter the move.
            set_waku_name.PosX = waku_zahyou_x_name;
            set_waku_name.PosY = waku_zahyou_y_name;
            PictureOps.Move(pic_name_waku, set_waku_name);

            //サイズ
            set_waku_name.PosX = waku_size_x_name;
            set_waku_name.PosY = waku_size_y_name;
            PictureOps.Scale(pic_name_waku, set_waku_name);

            //アルファ
            PictureOps.alpha(pic_name_waku, waku_alpha);
        }
        else
        {
            //名前を消す
            picture.del_picture(pic_name, 0d, 0);
            //名前枠を消す
            picture.del_picture(pic_name_waku, 0d, 0);
        }

        //-------------------------------------------------------
        //会話文
        //-------------------------------------------------------
        //レイヤー
        int layer_no_msg_kiso = PictureOps.msg_layer + 2;

        //名前
        string pic_name_msg_kiso = pic_name_kiso + "_mozi";

        //いちぎょおの文字のマージン
        float msg_size_x = 20.0f;
        float msg_size_y = 20.0f;

        //開始位置
        float msg_zahyou_x = waku_zahyou_x + 20.0f;
        // Text starts 20 to the right of and 20 below the frame's position; with the default frame
        // at (20, 120) that is (40, 100). zure_y stays 0 in this method.
        float msg_zahyou_y = waku_zahyou_y - 20.0f - zure_y;

        //位置ズレ
        float mozi_zure_x = 0;
        float mozi_zure_y = 0;

        //テキストが中央ぞろいだったとき、位置変える
        if (naiyou.tyuou_flag == 1)
        {
            // Centered text goes to the middle of the frame: the default frame at (20, 120), 760
            // by 100, gives (400, 70).
            msg_zahyou_x = waku_zahyou_x + waku_size_x / 2.0f;
            msg_zahyou_y = waku_zahyou_y - waku_size_y / 2.0f - zure_y;
        }

        //改行のマージン
        float kaigyou_size = naiyou.kaigyou_size;

        //フォントサイズ
        float font_size_x = 100.0f;
        // 100 is the scale passed to Scale for each text picture.
        float font_size_y = 100.0f;

        // Windows line ends become "\n", so the split below yields one entry per visual line.
        string kaigyo_A = "\r\n";

        //空でなければ改行をそろえる
        if (msg != string.Empty)
        {
            //強制改行処理
            msg = msg.Replace(kaigyo_A, "\n");

            //エンターはいってるん
            msg = msg.Replace("\r\n", "\n");
        }

        // Once one_skip_flag is set it is never cleared, so after a skip every remaining character
        // and line appears without waiting. The other flags record which key ended the reveal and
        // are handled after all text is shown.
        int one_skip_flag = 0;
        int log_print_flag = 0;
        int msg_void_flag = 0;

        //サブキーでました
        int sub_key_flag = 0;

        //特殊メニューキーでました
        int adv_menu_flag = 0;

        //キー情報取得
        key_get key = key_get.key();

        //連打を許可するキー
        key.renda_kyoka_str.Add("キャンセル");

        if (naiyou.migi_tokusyumenyu == 1)
        {
            key.migi_click = "特殊メニュー";
        }

        // These settings, with "キャンセル" added to renda_kyoka_str above, configure the key reader
        // for this message; the same values are set again before every later wait for input.
        key.no_wait_flag = 1;
        key.hidari_click = "決定";

        //チュウオウが有効だったら処理変える
        if (naiyou.tyuou_flag == 1)
        {
            //名前
            pic_name = pic_name_msg_kiso;

            //出力リストに追加
            pic_name_print_list.Add(pic_name);

            //文字リストを作る
            picture.text_print(pic_name, msg, layer_no_msg_kiso);
            //作った文字の親の中心点変える
            picture.ch_pivot(pic_name, 0);
            //作った文字移動させる
            PictureOps.Move(pic_name, msg_zahyou_x, msg_zahyou_y);
            //作った文字サイズ変更
            PictureOps.Scale(pic_name, font_size_x, font_size_y);

            //生成した文字の真ん中を中央揃えに変える
            GameObject child_text = picture.pic_cach_list[pic_name].pic_obj_childe;
            // The centered path uses a single text picture named _mozi with pivot 0 and forces its
            // child Text to MiddleCenter alignment. It has no per-character reveal and no key
            // wait.
            Text child_text_com = child_text.GetComponent<Text>();

            //中央揃え
            child_text_com.alignment = TextAnchor.MiddleCenter;
        }
        //通常処理
        else
        {
            // Each line gets its own picture named _mozi0, _mozi1 and so on, at the base layer
            // plus the line index.
            string[] msg_hai = Regex.Split(msg, "\n");

            //ワードを取る　ループ
            for (int mozi_roop_i = 0; mozi_roop_i < msg_hai.Length; mozi_roop_i++)
            {
                //enterで分けたそのもの
                string print_msg_itigyou = msg_hai[mozi_roop_i];

                //レイヤー更新
                int layer_no_msg = layer_no_msg_kiso + mozi_roop_i;

                //名生成
                pic_name = pic_name_msg_kiso + mozi_roop_i;

                //開始地点更新
                float msg_zahyou_x_ko = msg_zahyou_x;
                float msg_zahyou_y_ko = msg_zahyou_y;
                msg_zahyou_x_ko += mozi_zure_x;
                msg_zahyou_y_ko += mozi_zure_y;

                //プリントする文字の最初
                string print_msg = string.Empty;

                //スピードの単位用
                float wait_sec = naiyou.wait_sec;

                //スピード処理を書いていないとき
                if (wait_sec == -11111)
                {
                    // The speed comes from SaveData.play_text_sokudo: 0.9 or more gives 0, 0.3 to
                    // 0.6 gives 0.075, and any other value gives 0.015 × (1 − speed) × 10. For
                    // example, 0.2 gives 0.12 and 0.7 gives 0.045 seconds per character.
                    wait_sec = 0.075f;

                    if (SaveData.play_text_sokudo >= 0.9f)
                    {
                        wait_sec = 0;
                    }
                    else
                    {
                        //値調整
                        float saidaiti = 1.0f - SaveData.play_text_sokudo;

                        if (SaveData.play_text_sokudo >= 0.3 && SaveData.play_text_sokudo <= 0.6)
                        {
                            wait_sec = 0.075f;
                        }
                        else
                        {
                            wait_sec = 0.015f * saidaiti * 10;
                        }
                    }
                }

                //速度が０だったとき
                if (wait_sec == 0)
                {
                    // A zero wait sets the skip flag, so the whole message is drawn without
                    // reading keys.
                    one_skip_flag = 1;
                }

                // An empty line becomes one space, so a picture still exists for it and its
                // measured height moves the next line down.
                if (print_msg_itigyou == string.Empty)
                {
                    //改行の一文字がスペースになる
                    print_msg_itigyou = " ";
                }

                //その行の文を１文字１文字に噛み砕いて表示させる
                while (true)
                {
                    //全部表示されたら終わり
                    if (print_msg_itigyou == string.Empty)
                    {
                        break;
                    }

                    //最初の一文字だけ切り取って
                    string print_msg_one = print_msg_itigyou.Substring(0, 1);
                    //切ったところを取り除く
                    print_msg_itigyou = print_msg_itigyou.Substring(1, print_msg_itigyou.Length - 1);
                    //プリントする文を更新
                    print_msg += print_msg_one;

                    //テキストを作る
                    picture.text_print(pic_name, print_msg, layer_no_msg);

                    //出力リストに追加
                    pic_name_print_list.Add(pic_name);

                    //親の中心点変える
                    picture.ch_pivot(pic_name, 1);

                    //作った文字移動させる
                    PictureOps.Move(pic_name, msg_zahyou_x_ko, msg_zahyou_y_ko);

                    //作った文字サイズ変更
                    PictureOps.Scale(pic_name, font_size_x, font_size_y);

                    //カウンタ取得
                    float time_roop = 0;

                    //秒を変換して時間に使う
                    float time_flame = wait_sec;

                    // For each character the loop yields key.get(null) on every pass until the
                    // wait is used up, counting time with GameUtility.deltaTime(0). The skip check
                    // comes before any key is read, so an earlier skip leaves at once.
                    while (time_roop <= time_flame)
                    {
                        if (one_skip_flag == 1)
                        {
                            break;
                        }
                        //カウンタ取得
                        time_roop += GameUtility.deltaTime(0);

                        //全部消しとく
                        key.key_kekka = string.Empty;
                        //キー取得
                        yield return key.get(null);

                        // No key on this pass, so keep waiting.
                        if (key.key_kekka == string.Empty)
                        {
                            continue;
                        }
                        //ログ出力ボタン
                        else if (key.key_kekka == "サブキー")
                        {
                            // With log_NO_flag other than 0 the sub key enters this branch but
                            // does nothing, so the reveal goes on; unlike an unhandled key, it
                            // does not skip the text.
                            if (naiyou.log_NO_flag == 0)
                            {
                                //スキップする
                                one_skip_flag = 1;

                                //サブのボタンが呼ばれました
                                sub_key_flag = 1;

                                break;
                            }
                        }
                        //アップでもログだよー
                        else if (StringUtil.check(key.key_kekka, "上"))
                        {
                            // The up key acts like the sub key here, but requests the log
                            // directly.
                            if (naiyou.log_NO_flag == 0)
                            {
                                //スキップする
                                one_skip_flag = 1;

                                //ログ出力が呼ばれました
                                log_print_flag = 1;

                                break;
                            }
                        }
                        //特殊メニューだよ 右クリックだけについてるやつ用
                        else if (StringUtil.check(key.key_kekka, "特殊メニュー"))
                        {
                            //スキップする
                            one_skip_flag = 1;

                            //特殊メニューが呼ばれました
                            adv_menu_flag = 1;

                            // The special-menu and message-hide keys skip the text and are
                            // remembered whatever the value of log_NO_flag.
                            break;
                        }
                        //ADVのテキストを消す
                        else if (StringUtil.check(key.key_kekka, "メッセージ消し"))
                        {
                            //スキップする
                            one_skip_flag = 1;

                            //メッセージ消しが呼ばれました
                            msg_void_flag = 1;

                            break;
                        }
                        else
                        {
                            //何かが入力されたら待ち時間0にします
                            one_skip_flag = 1;
                            // Any other key only completes the reveal of the remaining text.
                            break;
                        }
                    }
                }

                //テキストが作った文字の大きさを測る
                Vector2 mozi_size_ko = pic_get.GetSize(pic_name, 0);

                //次の文字のための移動距離を作る
                mozi_zure_y -= mozi_size_ko.y;

                //改行サイズ
                mozi_zure_y -= kaigyou_size;
            }
        }

        // Settings that set x_itchizi of every message picture to 800, as an absolute value, while
        // the log is open, and back to 0 afterwards.
        PictureOps.EffectSettings itizi_idou_set = PictureOps.syori_set();
        itizi_idou_set.PosX = 800.0f;
        itizi_idou_set.type = 0;
        itizi_idou_set.itizi_type = 1;

        //直接おわるとき
        bool end_flag = false;

        //ログ表示とかの処理をするのら
        while (true)
        {
            //もう一回処理をやりなおす
            bool retry_flag = false;

            //サブボタンが呼ばれただよ＞
            if (sub_key_flag == 1)
            {
                //戻り値用のメッセージがないやーつ
                if (naiyou.sab_key_tokusyu_syryo == string.Empty)
                {
                    //ログ出力
                    log_print_flag = 1;
                }
                else
                {
                    //戻り値
                    PictureOps.msg_kaeriti = naiyou.sab_key_tokusyu_syryo;

                    //直接おわる
                    end_flag = true;
                    // Leaves with msg_kaeriti set and skips the cleanup at the end, so the message
                    // pictures stay as they are.
                    break;
                }
            }
            //終わったらフラグ削除
            sub_key_flag = 0;

            //再生確認ログ
            if (log_print_flag == 1)
            {
                //0.01秒待つ
                yield return WaitUtility.WaitSeconds(0.01, 0, 0);

                //とりあえず、文章全部画面からどかすよー
                PictureOps.Move(pic_name_print_list, itizi_idou_set);

                //ログ表示
                yield return text_log.print(0);

                //ログ画面終わり
                itizi_idou_set.PosX = 0;
                // Back to 0, then PosX returns to 800 so the struct is ready for the next time the
                // log opens.
                PictureOps.Move(pic_name_print_list, itizi_idou_set);
                itizi_idou_set.PosX = 800.0f;
            }

            //おわたー
            log_print_flag = 0;

            //特殊メニューが表示されたら
            if (adv_menu_flag == 1)
            {
                //別画面立てて　ロードとか
                adv_menu a_me2 = new adv_menu();
                // The menu runs as a nested coroutine. Its Result is checked with StringUtil.check
                // for the load and title choices, which end ShowMessage early without cleanup.
                yield return a_me2.RunMenu(0);

                //ロードが選択されてたら
                if (StringUtil.check(a_me2.Result, "ロード"))
                {
                    //戻り値用
                    PictureOps.msg_kaeriti = "ロード終了";

                    //直接おわる
                    end_flag = true;
                    break;
                }
                //タイトル行きが選択されてたら
                else if (StringUtil.check(a_me2.Result, "タイトル終了"))
                {
                    //戻り値用
                    PictureOps.msg_kaeriti = "タイトル終了";

                    //直接おわる
                    end_flag = true;
                    break;
                }

                a_me2 = null;
            }

            //終わったらフラグ削除
            adv_menu_flag = 0;

            //文章を消してるかるー
            if (msg_void_flag == 1)
            {
                //-500で透明にする
                PictureOps.EffectSettings msg_void_set = new PictureOps.EffectSettings()
                {
                    AlphaValue = -500,
                    itizi_type = itizi_idou_set.itizi_type,
                };

                //透明にする
                PictureOps.alpha(pic_name_print_list, msg_void_set);

                //１秒待つ
                yield return WaitUtility.WaitSeconds(1, 0, 0);

                //keyがリセットされるまでは待っとく
                key.key_kekka = string.Empty;
                //キー取得
                yield return key.get(null);

                //元に戻します
                msg_void_set.AlphaValue = 0;
                // AlphaValue -500 with itizi_type 1 changes only the itchizi alpha of every
                // message picture. After a one-second wait and one completed key read, 0 is
                // written to the same field.
                PictureOps.alpha(pic_name_print_list, msg_void_set);
            }

            //クリアしてこれるの
            msg_void_flag = 0;

            //連打許可を通常に戻したいよ
            key.renda_kyoka_str.Clear();
            // Reset to the values from the start of the message before the next wait for input.
            key.renda_kyoka_str.Add("キャンセル");
            key.no_wait_flag = 1;

            //特殊設定の表示時間だったら
            if (naiyou.hyouzi_time_flag == 1)
            {
                // When the auto-advance time has already passed, the timer restarts with 1.5
                // seconds. For example, hyouzi_time 3 starting at 10 s, with typing done at 14 s,
                // gives a new deadline of 15.5 s.
                if (frist_time + naiyou.hyouzi_time < Time.time)
                {
                    frist_time = Time.time;
                    naiyou.hyouzi_time = 1.5f;
                }
            }

            //会話文が全部出たときの処理
            while (true)
            {
                //全部消しとく
                key.key_kekka = string.Empty;
                //キー取得
                yield return key.get(null);

                // The deadline is checked after every key read, so the message advances on its own
                // once Time.time passes it.
                if (naiyou.hyouzi_time_flag == 1)
                {
                    if (frist_time + naiyou.hyouzi_time < Time.time)
                    {
                        break;
                    }
                }

                if (key.key_kekka == string.Empty)
                {
                    continue;
                }
                else
                {
                    //特殊表示オフ
                    naiyou.hyouzi_time_flag = 0;

                    //文字消し
                    if (StringUtil.check(key.key_kekka, "メッセージ消し"))
                    {
                        //文字消して戻る
                        msg_void_flag = 1;
                        // Hide, sub key, special menu and log each set their flag and retry_flag,
                        // so the outer loop handles them and then waits again; any other key ends
                        // the message.
                        retry_flag = true;
                        break;
                    }
                    else
                    {
                        // With log_NO_flag other than 0, every key except the message-hide key
                        // ends the message, including the sub, menu and up keys.
                        if (naiyou.log_NO_flag == 0)
                        {
                            //サブキー
                            if (key.key_kekka == "サブキー")
                            {
                                sub_key_flag = 1;
                                retry_flag = true;
                                break;
                            }
                            //特殊メニュー
                            else if (StringUtil.check(key.key_kekka, "特殊メニュー"))
                            {
                                adv_menu_flag = 1;
                                retry_flag = true;
                                break;
                            }
                            //ログ出力　上クリック
                            else if (StringUtil.check(key.key_kekka, "上"))
                            {
                                log_print_flag = 1;
                                retry_flag = true;
                                break;
                            }
                            //それ以外だったら終わる
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            if (retry_flag == false)
            {
                break;
            }
        }

        // Early exits (sub-key text, load, title) skip this block and leave the pictures; a normal
        // end removes everything through msg_del() unless waku_not_delete is 1.
        if (end_flag == false)
        {
            //枠残すなら表示のみなんで
            if (naiyou.waku_not_delete == 1)
            {
                //枠を残す
            }
            else
            {
                //会話文文字削除
                PictureOps.msg_del();
            }
        }
    }

    /// <summary>
    /// msg_del
    /// </summary>
    public static void msg_del(int waku_sakuzyo = 1)
    {
        // Removes the whole-message text _mozi, the line texts _mozi0 to _mozi4 and the key hint.
        // With waku_sakuzyo 1 and an existing frame it also removes the name, name frame and
        // frame, so msg_del(0) clears the text but keeps the window.
        List<string> pic_name_list = new List<string>();

        //会話文文字削除
        pic_name_list.Add(PictureOps.msg_pic_name + "_mozi");
        //会話文文字削除
        pic_name_list.Add(PictureOps.msg_pic_name + "_mozi0");
        //会話文文字削除
        pic_name_list.Add(PictureOps.msg_pic_name + "_mozi1");
        //会話文文字削除
        pic_name_list.Add(PictureOps.msg_pic_name + "_mozi2");
        //会話文文字削除
        pic_name_list.Add(PictureOps.msg_pic_name + "_mozi3");
        //会話文文字削除
        pic_name_list.Add(PictureOps.msg_pic_name + "_mozi4");
        //キー説明削除
        pic_name_list.Add(PictureOps.msg_pic_name_keysetumei);

        //枠から削除
        if (waku_sakuzyo == 1 && PictureOps.HasPicture(PictureOps.msg_pic_name_waku))
        {
            //名前削除
            pic_name_list.Add(PictureOps.msg_pic_name + "_name");
            //名前枠削除
            pic_name_list.Add(PictureOps.msg_pic_name + "_name" + "_枠");
            //枠
            pic_name_list.Add(PictureOps.msg_pic_name_waku);
        }

        //会話文文字削除
        picture.del_picture(pic_name_list, 0d, 0);
    }

    //=========================================
    /// <summary>
    /// chara_part_set
    /// </summary>
    public static Dictionary<string, string> chara_part_set(Dictionary<string, string> chara_part_set = null)
    {
        // A dictionary that is passed in is cleared, refilled in place and returned, so callers
        // holding it see the reset; null gets a new dictionary.
        if (chara_part_set == null)
        {
            //辞書を作成
            chara_part_set = new Dictionary<string, string>();
        }

        //パーツデータのリストを初期化
        chara_part_set.Clear();

        //まだ建設されてない辞書を作っていく
        chara_part_set.Add("体", string.Empty);
        // The ten keys are the part names that chara_parts recognizes, each with an empty path,
        // which means 'leave this part unchanged'.
        chara_part_set.Add("頭", string.Empty);
        chara_part_set.Add("左肩", string.Empty);
        chara_part_set.Add("左手", string.Empty);
        chara_part_set.Add("右肩", string.Empty);
        chara_part_set.Add("右手", string.Empty);
        chara_part_set.Add("左もも", string.Empty);
        chara_part_set.Add("左足", string.Empty);
        chara_part_set.Add("右もも", string.Empty);
        chara_part_set.Add("右足", string.Empty);

        //ディクショナリを返す
        return chara_part_set;
    }

    //はじまり
    //======================================
    /// <summary>
    /// chara_parts
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="ch_data"></param>
    public static void chara_parts(string pic_name, Dictionary<string, string> ch_data)
    {
        //存在確認
        if (PictureOps.chk_chara(pic_name) == false)
        {
            // Character names not in the character cache are ignored.
            return;
        }

        //親のピクチャ取得
        picture.chara_cach ch_gra = picture.chara_cach_list[pic_name];

        //処理を任せます
        PictureOps.chara_parts(ch_gra, ch_data);
    }

    /// <summary>
    /// chara_parts
    /// </summary>
    /// <param name="chara_gra"></param>
    /// <param name="ch_data"></param>
    public static void chara_parts(picture.chara_cach chara_gra, Dictionary<string, string> ch_data)
    {
        // For each entry, the key chooses which part picture of the character to change and the
        // value is the image path under picture.picture_chara_path. Empty values, and keys that
        // are not part names, change nothing.
        string parts_name = string.Empty;

        //親オブジェクト
        GameObject chara_obj_oya;

        //画像のパス
        string file_path = string.Empty;

        //画像　テクスト
        Texture2D texture;

        //識別名
        string chara_gra_part_moto = string.Empty;

        string chara_gra_pass_part = string.Empty;

        //ゲームオブジェクト初期化
        parts_name = string.Empty;

        //辞書読み込み初期化
        chara_gra_pass_part = string.Empty;

        //パーツを取得を繰り返す
        foreach (KeyValuePair<string, string> parts_data in ch_data)
        {
            //パーツのキーで判別
            chara_gra_pass_part = ch_data[parts_data.Key];

            //キーで判別する
            switch (parts_data.Key)
            {
                //体
                case "体":
                    chara_gra_part_moto = "体";
                    parts_name = chara_gra.body;
                    break;
                //頭
                case "頭":
                    chara_gra_part_moto = "頭";
                    parts_name = chara_gra.head;
                    break;
                //左肩
                case "左肩":
                    chara_gra_part_moto = "左肩";
                    parts_name = chara_gra.left_up;
                    break;
                //左手
                case "左手":
                    chara_gra_part_moto = "左手";
                    parts_name = chara_gra.left_hand;
                    break;
                //右肩
                case "右肩":
                    chara_gra_part_moto = "右肩";
                    parts_name = chara_gra.right_up;
                    break;
                //右手
                case "右手":
                    chara_gra_part_moto = "右手";
                    parts_name = chara_gra.right_hand;
                    break;
                //左もも
                case "左もも":
                    chara_gra_part_moto = "左もも";
                    parts_name = chara_gra.left_leg;
                    break;
                //左足
                case "左足":
                    chara_gra_part_moto = "左足";
                    parts_name = chara_gra.left_foot;
                    break;
                //右もも
                case "右もも":
                    chara_gra_part_moto = "右もも";
                    parts_name = chara_gra.right_leg;
                    break;
                //右足
                case "右足":
                    chara_gra_part_moto = "右足";
                    parts_name = chara_gra.right_foot;
                    break;
                default:
                    // An unknown key also clears the path, so the load below is skipped for it.
                    parts_name = string.Empty;
                    chara_gra_part_moto = string.Empty;
                    chara_gra_pass_part = string.Empty;
                    break;
            }

            //データが空白だったときは無視
            if (chara_gra_pass_part != string.Empty)
            {
                //パスを作っておく
                file_path = picture.picture_chara_path;
                // The value is appended directly to picture.picture_chara_path, so it must carry
                // any subfolder. The result is loaded through Resources.Load, which takes a path
                // without file extension.
                file_path += chara_gra_pass_part;

                texture = Resources.Load(file_path) as Texture2D;

                //nullだったら
                if (texture == null)
                {
                    //テクスチャに指定されたファイルが見つからない
                    DebugLog.Log("", 1);
                    // A missing texture is logged and that part is left as it was; the remaining
                    // parts are still processed.
                    continue;
                }

                //自分のゲームオブジェクトを取得
                chara_obj_oya = picture.pic_cach_list[parts_name].pic_obj_childe;

                //枠の大きさを取得
                float waku_height = Mathf.Ceil(texture.height);
                // The sprite built below covers the whole texture with a centered pivot and
                // replaces the sprite on the child SpriteRenderer of the part picture;
                // Sprite.Create without a pixels-per-unit argument uses 100.
                float waku_width = Mathf.Ceil(texture.width);

                //画像のサイズを作る
                Rect syounin_rel = new Rect(0, 0, texture.width, texture.height);

                //画像の真ん中を作る
                Vector2 syounin_pivot = new Vector2(0.5f, 0.5f);

                //新しいテクスト画像を生成
                Sprite syounin_new_spr = Sprite.Create(texture, syounin_rel, syounin_pivot);

                //スプライトレンダラーコンポーネントを取得して
                //新しい画像を表示させる
                chara_obj_oya.GetComponent<SpriteRenderer>().sprite = syounin_new_spr;
            }
        }
    }

    /// <summary>
    /// chk_syori_yoyaku
    /// </summary>
    /// <param name="yoyaku_name"></param>
    /// <returns></returns>
    public static bool chk_syori_yoyaku(string pic_name, string yoyaku_name, string yoyaku_check)
    {
        //存在していなかったら無視
        if (PictureOps.HasPicture(pic_name) == true)
        {
            //かかくか
            pic_datas data = picture.pic_cach_list[pic_name].data;

            //該当処理の予約があります
            if (data.syori_move_yoyaku.ContainsKey(yoyaku_name) == true)
            {
                //今回の予約と一致します
                if (data.syori_move_yoyaku[yoyaku_name] == yoyaku_check)
                {
                    // True only when the picture is cached and syori_move_yoyaku maps yoyaku_name
                    // to exactly yoyaku_check; a missing picture or key gives false.
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// chk_syori_delete
    /// </summary>
    /// <param name="pic_name"></param>
    /// <param name="delete_syori_name"></param>
    /// <param name="delete_syori_check"></param>
    /// <returns></returns>
    public static bool chk_syori_delete(string pic_name, string delete_syori_name, string delete_syori_check)
    {
        //存在していなかったら無視
        if (PictureOps.HasPicture(pic_name) == true)
        {
            //かかくか
            pic_datas data = picture.pic_cach_list[pic_name].data;

            //該当処理の予約があります
            if (data.syori_move_delete.ContainsKey(delete_syori_name) == true)
            {
                //今回の予約と一致します
                if (data.syori_move_delete[delete_syori_name] == delete_syori_check)
                {
                    // Same test as chk_syori_yoyaku, but against syori_move_delete, the table that
                    // stop_syori_ie checks after its delay.
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// syori_delete_yoyaku_del
    /// </summary>
    /// <param name="pic_name">対象ピクチャ</param>
    /// <param name="taisyou_name">消す名前の処理識別記号</param>
    public static void syori_delete_yoyaku_del(string pic_name, string taisyou_name = "")
    {
        //リストに突っ込んで
        List<string> pic_name_list = new List<string>();

        //単体なやつをいれて
        pic_name_list.Add(pic_name);

        //処理をまかせます
        PictureOps.syori_delete_yoyaku_del(pic_name_list, taisyou_name);
    }

    /// <summary>
    /// syori_delete_yoyaku_del
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="taisyou_name"></param>
    public static void syori_delete_yoyaku_del(List<string> pic_name_list, string taisyou_name = "")
    {
        //ピクチャネーム入れていく
        string pic_name;

        //ピクチャ名のリストでループする
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //ピクチャ名
            pic_name = pic_name_list[roop_i];

            //ピクチャ名がキャッシュにあるとき
            if (PictureOps.HasPicture(pic_name) == true)
            {
                //今の予約を取得
                pic_datas pic_data = picture.pic_cach_list[pic_name].data;

                //キーリストを作っておく
                List<string> key_list = new List<string>(pic_data.syori_move_delete.Keys);

                // Same two-phase removal as stop_syori_ie, applied to syori_move_delete: with an
                // empty taisyou_name every delete entry of the picture is removed.
                List<string> key_list_del = new List<string>();

                //予約リスト分繰り返します
                foreach (string key_name in key_list)
                {
                    //なかったら　スキップっす
                    if (pic_data.syori_move_delete.ContainsKey(key_name) == false)
                    {
                        continue;
                    }

                    //対象の処理じゃない
                    if (taisyou_name != string.Empty && StringUtil.check(key_name, taisyou_name) == false)
                    {
                        continue;
                    }

                    key_list_del.Add(key_name);
                }

                //ループ間でコレクションの要素を削除できないそうでバグるので
                foreach (string key_name in key_list_del)
                {
                    pic_data.syori_move_delete.Remove(key_name);
                }
            }
        }
    }

    /// <summary>
    /// syori_yoyaku_del
    /// </summary>
    /// <param name="pic_name">対象ピクチャ</param>
    /// <param name="taisyou_name">消す名前の処理識別記号</param>
    public static void syori_yoyaku_del(string pic_name, float delay_time = 0.0f, string taisyou_name = "")
    {
        //リストに突っ込んで
        List<string> pic_name_list = new List<string>();

        //単体なやつをいれて
        pic_name_list.Add(pic_name);

        //処理をまかせます
        PictureOps.syori_yoyaku_del(pic_name_list, delay_time, taisyou_name);
    }

    /// <summary>
    /// syori_yoyaku_del
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="taisyou_name"></param>
    public static void syori_yoyaku_del(List<string> pic_name_list, float delay_time = 0.0f, string taisyou_name = "")
    {
        // Always runs through the coroutine. With delay 0 the coroutine reaches no yield, so the
        // reservations are gone before StartCoroutine returns.
        TextFormatter.main_mono.StartCoroutine(PictureOps.syori_yoyaku_del_ie(pic_name_list, delay_time, taisyou_name));
    }

    /// <summary>
    /// syori_yoyaku_del_ie 
    /// </summary>
    /// <param name="pic_name_list"></param>
    /// <param name="delay_time"></param>
    public static IEnumerator syori_yoyaku_del_ie(List<string> pic_name_list, float delay_time = 0.0f, string taisyou_name = "")
    {
        //ディレイ処理
        if (delay_time > 0)
        {
            // With a delay the removal happens later, after WaitSeconds with acceleration flag 0.
            yield return WaitUtility.WaitSeconds(delay_time, 0, 0);
        }

        //ピクチャネーム入れていく
        string pic_name;

        //ピクチャネームのリスト分だけ回す
        for (int roop_i = 0; roop_i < pic_name_list.Count; roop_i++)
        {
            //ピクチャ名だして
            pic_name = pic_name_list[roop_i];

            //ピクチャネームのキャッシュにあるとき
            if (PictureOps.HasPicture(pic_name) == true)
            {
                //今の予約を取得
                pic_datas pic_data = picture.pic_cach_list[pic_name].data;

                //キーリストを作っておく
                List<string> key_list = new List<string>(pic_data.syori_move_yoyaku.Keys);

                // Collects the matching keys from a snapshot of syori_move_yoyaku and removes them
                // afterwards; an empty taisyou_name clears every reservation of the picture.
                List<string> key_list_del = new List<string>();

                //予約リスト分繰り返します
                foreach (string key_name in key_list)
                {
                    //なかったら　スキップっす
                    if (pic_data.syori_move_yoyaku.ContainsKey(key_name) == false)
                    {
                        continue;
                    }

                    //対象の処理じゃない
                    if (taisyou_name != string.Empty && StringUtil.check(key_name, taisyou_name) == false)
                    {
                        continue;
                    }

                    key_list_del.Add(key_name);
                }

                //ループ間でコレクションの要素を削除できないそうでバグるので
                foreach (string key_name in key_list_del)
                {
                    pic_data.syori_move_yoyaku.Remove(key_name);
                }
            }
        }
    }
} //終了
