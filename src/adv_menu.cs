/*
 * Runs an in-game menu as a Unity coroutine. RunMenu first fills sentaku_list through
 * sentakunaiyou and draws a dimmed full-screen backdrop. It then loops: it deletes the previous
 * drawing, draws one page of item boxes, registers each box as a click target and places the
 * cursor through pic_cursor_box. It then waits on key_get for an input string, which becomes a
 * cursor step, a page step or a decision dispatched on the chosen item's kettei. All layer numbers
 * derive from pic_get.max_layer(), and the outcome for the caller is left in the Result field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メニュー
/// </summary>
public class adv_menu
{

    /// <summary>
    /// One menu entry. kettei is the string the decision switch matches, and DisplayText is what
    /// gets drawn. purint_type "左上" selects corner placement instead of centring. A
    /// not_sentaku_flag above 0 greys the text and withholds the 決定 click.
    /// </summary>
    public struct senn_naiyou
    {
        /// <summary>
        /// 入力結果
        /// </summary>
        public string kettei;

        /// <summary>
        /// 表示内容
        /// </summary>
        public string DisplayText;

        /// <summary>
        /// 表示説明
        /// </summary>

        public string setumei;

        /// <summary>
        /// 文字に対しての位置
        /// </summary>

        public string purint_type;

        /// <summary>
        /// 初期選択
        /// </summary>

        public int syoki_flag;

        /// <summary>
        /// 非選択を出す選択
        /// </summary>

        public int not_sentaku_flag;

        /// <summary>
        /// 次の行に行かないフラグ
        /// </summary>

        public int pass_flag;
    }

    /// <summary>
    /// テスト用BOX色
    /// </summary>
    public int test_box;

    /// <summary>
    /// カーソル画像名前
    /// </summary>
    public string cursor_pic_name_one;

    /// <summary>
    /// 結果返し
    /// </summary>
    public string Result = string.Empty;

    /// <summary>
    /// 文字大きさ
    /// </summary>
    public int mozi_size = 10;

    /// <summary>
    /// 全体表示位置X
    /// </summary>
    public float main_zahyou_x = 300;

    /// <summary>
    /// 全体表示位置Y
    /// </summary>
    public float main_zahyou_y = 520;

    /// <summary>
    /// 項目横量
    /// </summary>
    public int main_koumoku_x = 1;

    /// <summary>
    /// 項目縦量
    /// </summary>
    public int main_koumoku_y = 10;

    /// <summary>
    /// ウィンドウ1＋文字書く場所大きさX
    /// </summary>
    public float main_whindow_sizu_x = 200;

    /// <summary>
    /// ウィンドウ1＋文字書く場所大きさY
    /// </summary>
    public float main_whindow_sizu_y = 50;

    /// <summary>
    /// ウィンドウＸ間
    /// </summary>
    public float main_aida_x = 10;

    /// <summary>
    /// ウィンドウＹ間
    /// </summary>
    public float main_aida_y = 10;

    /// <summary>
    /// 枠１
    /// </summary>
    public float main_waku_x = 10;

    /// <summary>
    /// 枠２
    /// </summary>
    public float main_waku_y = 10;

    /// <summary>
    /// 枠サイズ
    /// </summary>
    public float FrameSize = 22;

    /// <summary>
    /// 説明フラグ
    /// </summary>
    public int print_setumei_flag = 1;

    /// <summary>
    /// 画像名前
    /// </summary>
    public string sentaku_pic_name_kiso = string.Empty;

    /// <summary>
    /// 消す画像名前
    /// </summary>
    public string sentaku_del_name = string.Empty;

    /// <summary>
    /// デフォルト選択
    /// </summary>
    public string syoki_sentaku_naiyou = string.Empty;

    /// <summary>
    /// 複数減しタイ場
    /// </summary>
    public List<senn_naiyou> sentaku_list = new List<senn_naiyou>();

    /// <summary>
    /// レイヤー書く場所
    /// </summary>
    public int layer_kasaage = 10;

    /// <summary>
    /// 背景重ね
    /// </summary>
    public int ko_layer_no_haikei = 1;

    /// <summary>
    /// ウィンドウ重ね
    /// </summary>
    public int ko_layer_no_whindow = 2;

    /// <summary>
    /// 文字重ね
    /// </summary>
    public int ko_layer_no_mozi = 3;

    /// <summary>
    /// box重ね
    /// </summary>
    public int ko_layer_no_box = 4;

    /// <summary>
    /// 背景名前
    /// </summary>
    public string ko_name_haikei = "背景";

    /// <summary>
    /// ウィンドウ名
    /// </summary>
    public string ko_name_no_whindow = "ウィンドウ";

    /// <summary>
    /// 文字書く名
    /// </summary>
    public string ko_name_no_mozi = "文字";

    /// <summary>
    /// box名前
    /// </summary>
    public string ko_name_no_box2 = "BOX";

    /// <summary>
    /// 内容クラス出し
    /// </summary>
    /// <returns></returns>
    public senn_naiyou CreateChoice()
    {
        // The string fields are set to empty rather than left null, so comparisons such as
        // purint_type == "左上" never see null. The int flags keep the struct default of 0.
        senn_naiyou a_data = new senn_naiyou();
        a_data.kettei = string.Empty;
        a_data.DisplayText = string.Empty;
        a_data.setumei = string.Empty;
        a_data.purint_type = string.Empty;
        a_data.syoki_flag = 0;
        return a_data;
    }

    /// <summary>
    /// 内容クラス出し
    /// </summary>
    /// <returns></returns>
    public senn_naiyou CreateChoice(string kettei = "", string hyouzi = "", string setumei = "", string purint_type = "", int syoki_flag = 0)
    {
        // A call with no arguments binds to the parameterless overload above, because C# prefers
        // the candidate that needs no default arguments. This version is reached only when at
        // least one argument is given.
        senn_naiyou a_data = new senn_naiyou();
        a_data.kettei = kettei;
        a_data.DisplayText = hyouzi;
        a_data.setumei = setumei;
        a_data.purint_type = purint_type;
        a_data.syoki_flag = syoki_flag;
        return a_data;
    }

    /// <summary>
    /// ハーフ内容　セット
    /// </summary>
    public void sentakunaiyou(int opthin_flag)
    {
        senn_naiyou syoricyu = new senn_naiyou();
        // The list is replaced on every call, so running the menu again on the same instance does
        // not stack duplicate entries.
        sentaku_list = new List<senn_naiyou>();

        //1行目

        if (opthin_flag == 0)
        {
            // With opthin_flag 0 the list gets three extra leading entries (8 in total instead of
            // 5), and the whole grid starts 20 units higher. The value is assigned, not added, so
            // repeated calls don't drift. A later call with another flag keeps whatever value is
            // already stored.
            main_zahyou_y = 520 + 20;
            syoricyu = CreateChoice();
            syoricyu.kettei = "タイトルへ";
            syoricyu.DisplayText = "タイトルへ";
            syoricyu.setumei = "タイトルへ";
            syoricyu.purint_type = string.Empty;
            sentaku_list.Add(syoricyu);

            syoricyu = CreateChoice();
            syoricyu.kettei = "セーブ";
            syoricyu.DisplayText = "セーブ";
            syoricyu.setumei = "セーブ";
            syoricyu.purint_type = string.Empty;
            sentaku_list.Add(syoricyu);

            syoricyu = CreateChoice();
            syoricyu.kettei = "ロード";
            syoricyu.DisplayText = "ロード";
            syoricyu.setumei = "ロード";
            syoricyu.purint_type = string.Empty;
            sentaku_list.Add(syoricyu);
        }

        // The five settings entries are always appended, after the three optional ones when
        // present.
        syoricyu = CreateChoice();
        syoricyu.kettei = "テキスト速度";
        syoricyu.DisplayText = "テキスト速度";
        syoricyu.setumei = "テキスト速度";
        syoricyu.purint_type = string.Empty;
        sentaku_list.Add(syoricyu);

        syoricyu = CreateChoice();
        syoricyu.kettei = "自動文字送り";
        syoricyu.DisplayText = "自動文字送り";
        syoricyu.setumei = "自動文字送り";
        syoricyu.purint_type = string.Empty;
        sentaku_list.Add(syoricyu);

        syoricyu = CreateChoice();
        syoricyu.kettei = "BGM音量";
        syoricyu.DisplayText = "BGM音量";
        syoricyu.setumei = "BGM音量";
        syoricyu.purint_type = string.Empty;
        sentaku_list.Add(syoricyu);

        syoricyu = CreateChoice();
        syoricyu.kettei = "SE音量";
        syoricyu.DisplayText = "SE音量";
        syoricyu.setumei = "SE音量";
        syoricyu.purint_type = string.Empty;
        sentaku_list.Add(syoricyu);

        syoricyu = CreateChoice();
        syoricyu.kettei = "VOICE音量";
        syoricyu.DisplayText = "VOICE音量";
        syoricyu.setumei = "VOICE音量";
        syoricyu.purint_type = string.Empty;
        sentaku_list.Add(syoricyu);
    }

    /// <summary>
    /// 普通メニュー
    /// </summary>
    /// <param name="opthin_flag"></param>
    /// <returns></returns>
    public IEnumerator RunMenu(int opthin_flag = 0)
    {

        /////////////////////
        //////
        /// 内容初期化
        /// 
        //////
        /////////////////////

        sentakunaiyou(opthin_flag);

        /////////////////////
        //////
        /// 初期化
        /// 
        //////
        /////////////////////

        int layer_no_kiso = pic_get.max_layer() + 1000;
        // An empty prefix falls back to the picture system's name. Every picture this menu creates
        // is named from this prefix.
        if (sentaku_pic_name_kiso == string.Empty)
        {
            sentaku_pic_name_kiso = picture.get_pic_name();
        }

        if (sentaku_del_name == string.Empty)
        {
            sentaku_del_name = picture.get_del_name();
        }

        List<string> del_pic_name = new List<string>();

        // itikoumoku_saidai is the number of slots per page: 1 column × 10 rows = 10. With 8
        // entries, data_sum is 8 and data_sum_roop (the last index) is 7. page_max is (8-1)/10 =
        // 0, so everything fits on one page.
        int itikoumoku_saidai = main_koumoku_x * main_koumoku_y;
        int data_sum = sentaku_list.Count;
        int data_sum_roop = sentaku_list.Count - 1;
        int page_max = (data_sum - 1) / itikoumoku_saidai;

        float page_x = main_zahyou_x + main_whindow_sizu_x; ;
        float page_y = main_zahyou_y;
        page_y += main_whindow_sizu_y;

        float scroll_migi_x = main_zahyou_x;
        float scroll_hidari_x = main_zahyou_x;
        float scroll_y = main_zahyou_y;

        scroll_migi_x = 0;
        // This gives the right edge of the grid. With the defaults: 200*1 + 10*0 + 300 = 500.
        scroll_migi_x += main_whindow_sizu_x * main_koumoku_x;
        scroll_migi_x += main_aida_x * (main_koumoku_x - 1);
        scroll_migi_x += main_zahyou_x;

        // This gives the bottom edge, because rows grow downward by subtraction. Starting at 540:
        // 540 - 50*10 - 10*9 = -50.
        scroll_y = 0;
        scroll_y += main_zahyou_y;
        scroll_y -= main_whindow_sizu_y * main_koumoku_y;
        scroll_y -= main_aida_y * (main_koumoku_y - 1);

        //カスタム
        //背景重ね
        int layer_no_ura_kasaage = 10;

        //メインウィンドウ初期化
        int mein_waku_layer_no = 0;
        // Layer layout from base = max+1000. The backdrop sits at base+1, and items start at
        // base+10, spaced layer_kasaage apart with sublayers +1..+4. The highest item block gives
        // base + 10*10 + 1000 = base+1100. The description, cursor, scroll and page layers follow
        // at +10..+40, and max_layer_no (base+2130) bounds every delete sweep.
        mein_waku_layer_no = layer_no_kiso + 1;
        int print_layer_no = layer_no_kiso + layer_no_ura_kasaage;

        //最大項目レイヤー
        int saidai_koumoku_layer_no = itikoumoku_saidai * layer_kasaage;
        saidai_koumoku_layer_no += layer_no_kiso;
        saidai_koumoku_layer_no += 1000;


        //説明レイヤー
        int setumei_layer_no = saidai_koumoku_layer_no + 10;

        //カーソルレイヤー
        int cursor_layer_no = saidai_koumoku_layer_no + 20;

        //スクロールレイヤー
        int scroll_layer_no = saidai_koumoku_layer_no + 30;
        //ページ数
        int page_layer_no = saidai_koumoku_layer_no + 40;

        //全体レイヤー
        int max_layer_no = scroll_layer_no + 1000;


        //説明　初期化
        float setumei_x = 400;
        float setumei_y = 40;
        float setumei_saizu_x = 760;
        float setumei_saizu_y = 80;

        //処理位置
        int syori_iti = 0;

        //カーソル位置
        int cursor_iti = 0;

        //データ位置
        int data_index_iti = 0;

        //拡張最大値
        int data_index_max = data_sum_roop / itikoumoku_saidai;

        //連続処理プール
        //上
        int ue_roop = 0;
        //下
        int sita_roop = 0;

        // Because default_iti is 0, sita_roop starts at 0, so the first pass draws immediately
        // without automatic stepping.
        int default_iti = 0;

        int chk_default_iti_flag_max = 0;

        // 上位置移動
        sita_roop = default_iti;

        /////////////////////
        //////
        /// 処理1
        /// 
        //////
        /////////////////////

        syoki_sentaku_naiyou = string.Empty;
        string key_kekka = string.Empty;

        //カーソル情報
        float cursor_x = 0;
        float cursor_y = 0;
        float cursor_size_x = 0;
        float cursor_size_y = 0;
        int cursor_pivot = 0;
        string cursor_tage_pic_name = string.Empty;

        //入力取得初期化
        key_get key_syori = key_get.key();

        //ゲーム画面色　後ろ画像
        string waku_pic_name_win = sentaku_pic_name_kiso + "_後ろ枠";
        float main_usiro_waku_x = 0;
        float main_usiro_waku_y = 0;
        float main_usiro_waku_size_x = 800;
        float main_usiro_waku_size_y = 600;
        // The backdrop is an 800×600 box on mein_waku_layer_no, set to black and alpha 0. An alpha
        // of 200 is then requested with 0.5f. It is the only picture kept across redraws, because
        // the per-pass sweep starts one layer above it.
        dorrow.pic_dorrow_set haikei_set = dorrow.dorrow_set();
        haikei_set = dorrow.dorrow_set();
        haikei_set.x = main_usiro_waku_x;
        haikei_set.y = main_usiro_waku_y;
        haikei_set.size_x = main_usiro_waku_size_x;
        haikei_set.size_y = main_usiro_waku_size_y;
        haikei_set.pivot = 4;
        haikei_set.box_test_col = 1;

        dorrow.pic_box(waku_pic_name_win, haikei_set, mein_waku_layer_no);
        PictureOps.color(waku_pic_name_win, 0, 0, 0);
        PictureOps.alpha(waku_pic_name_win, 0, 0, 0);
        PictureOps.alpha(waku_pic_name_win, 200, 0.5f);

        // The coroutine pauses half a second before the first page is drawn.
        yield return WaitUtility.WaitSeconds(0.5f);

        while (true)
        {
            // Both the shared key_get result and the local copy are cleared, so an input handled
            // last pass cannot be read again.
            key_syori.key_kekka = string.Empty;
            key_kekka = string.Empty;
            /////////////////////
            //////
            /// 初期化
            /// 
            //////
            /////////////////////

            //前消す
            del_pic_name = pic_get.layer_picname(mein_waku_layer_no + 1, max_layer_no);
            // Everything from just above the backdrop up to max_layer_no is removed, including
            // item boxes, texts and the cursor. Each pass therefore redraws from scratch under the
            // same names.
            picture.del_picture(del_pic_name);

            del_pic_name = new List<string>();

            //処理位置チェック
            if (syori_iti < 0)
            {
                //上段行った
                syori_iti = 0;
                // Moving above the first entry wraps to the last one. syori_iti is reset to 0 and
                // sita_roop is set to the last index, so the passes that follow step forward one
                // at a time. With 8 entries, that is 7 steps from 0 to 7.
                sita_roop = data_sum_roop;
                ue_roop = 0;
            }
            else if (syori_iti > data_sum_roop)
            {
                //下段に行った
                syori_iti = 0;
                // Moving past the last entry wraps straight back to the first.
                sita_roop = 0;
                ue_roop = 0;
            }

            // While a forward count is pending, each pass spends one count and jumps to suruu with
            // "右", without drawing or waiting. That moves syori_iti by +1. Stepping stops early on
            // the last entry, so a count never carries the cursor past the end.
            if (sita_roop > 0)
            {
                if (syori_iti == data_sum_roop)
                {
                    sita_roop = 0;
                }
                else
                {
                    key_kekka = "下";
                    key_kekka = "右";
                    sita_roop--;
                    goto suruu;
                }

            }
            else if (ue_roop > 0)
            {
                // This is the backward mirror of the forward stepping. Each pass spends one count,
                // jumps with "左" for a −1 move, and stops early at entry 0.
                if (syori_iti == 0)
                {
                    ue_roop = 0;
                }
                else
                {
                    key_kekka = "上";
                    key_kekka = "左";
                    ue_roop--;
                    goto suruu;
                }

            }



            //カーソル位置計算
            cursor_iti = syori_iti % itikoumoku_saidai;
            // The flat index splits into a slot on the page and a page number. syori_iti 12 with
            // 10 slots per page gives slot 2 on page 1.
            data_index_iti = syori_iti / itikoumoku_saidai;

            //表示最小値初期化
            float itizi_kiso_x = main_zahyou_x;
            float itizi_kiso_y = main_zahyou_y;
            float itizi_kiso_x_zure = 0;
            float itizi_kiso_y_zure = 0;

            //親ダイヤル作り
            Dictionary<int, Dictionary<string, string>> click_box_oya = key_syori.click_box_list_oya();
            float gyou_y_size_max = 0;
            // One box is drawn per slot of the current page, and click_box_oya is keyed by the
            // slot number.
            for (int roop = 0; roop < itikoumoku_saidai; roop++)
            {
                //表示空なら終わり
                int data_index = data_index_iti * itikoumoku_saidai + roop;
                // Stopping at the first slot past the data lets the last page be partial. With 12
                // entries, page 1 draws only slots 0 and 1.
                if (data_index >= data_sum)
                {
                    break;
                }

                ////////////////////
                ///
                ///
                /// //初期化
                ///
                ///
                /// /////////////////

                //パーツ基本
                //名前入り
                string jiltai_name_kiso = sentaku_pic_name_kiso + "_" + roop + "_";
                // Names use the slot number, not the data index, so every page reuses the same
                // names. This works because the previous pass deleted them.
                string pic_name = string.Empty;
                int layer_no = print_layer_no;
                // Each slot gets its own block of layers. Slot 3 starts at print_layer_no + 30,
                // with its text at +3 and its click box at +4 on top.
                layer_no += layer_kasaage * roop;
                int layer_no_syori = 0;

                float x = 0;
                float y = 0;
                float next_x = 0;
                float next_y = 0;

                int pivot = 1;

                ////////////////////
                ///
                ///
                /// //文字
                ///
                ///
                /// /////////////////

                //ピボット取得
                x = itizi_kiso_x + itizi_kiso_x_zure;
                // Subtracting the y offset makes later rows appear lower on screen.
                y = itizi_kiso_y - itizi_kiso_y_zure;
                int piv = pivot;

                // "左上" places the text main_waku_x/y inside the box's corner with pivot 1. Any
                // other type centres it: with a 200×50 box it goes +100 across and −25 down, with
                // pivot 0.
                if (sentaku_list[data_index].purint_type == "左上")
                {
                    next_x = x + main_waku_x;
                    next_y = y - main_waku_y;
                }
                else
                {
                    next_x = x + main_whindow_sizu_x / 2;
                    next_y = y - main_whindow_sizu_y / 2;
                    piv = 0;
                }

                //表示
                pic_name = jiltai_name_kiso;
                pic_name += ko_name_no_mozi;
                layer_no_syori = layer_no + ko_layer_no_mozi;
                string mozi = sentaku_list[data_index].DisplayText;

                // The auto-advance label reflects save_g.play_text_auto_mozi on every redraw: 1
                // shows ":ON" and any other value shows ":OFF". A toggle therefore shows up on the
                // next pass.
                if (mozi == "自動文字送り")
                {
                    if (save_g.play_text_auto_mozi == 1)
                    {
                        mozi += ":ON";
                    }
                    else
                    {
                        mozi += ":OFF";
                    }
                }

                picture.text_print(pic_name, mozi, layer_no_syori);
                picture.ch_pivot(pic_name, piv);

                ////////////////////
                ///
                ///
                /// //文字位置
                ///
                ///
                /// /////////////////

                //移動
                PictureOps.EffectSettings print_syori = PictureOps.syori_set();
                print_syori.PosX = next_x;
                print_syori.PosY = next_y;
                PictureOps.Move(pic_name, print_syori);

                //選択できない色
                if (sentaku_list[data_index].not_sentaku_flag > 0)
                {
                    // Unselectable entries are drawn grey. The values finally sent are 122 for
                    // each of red, green and blue, replacing the channels read by GetColor255.
                    print_syori = PictureOps.syori_set();
                    Color col = pic_get.GetColor255(pic_name, 1);
                    print_syori.RedValue = col.r;
                    print_syori.GreenValue = col.g;
                    print_syori.BlueValue = col.b;
                    print_syori.RedValue = 122;
                    print_syori.GreenValue = 122;
                    print_syori.BlueValue = 122;
                    PictureOps.color(pic_name, print_syori);
                }
                ////////////////////
                ///
                ///
                /// //ウィンドウ表示
                ///
                ///
                /// /////////////////


                pic_name = jiltai_name_kiso + ko_name_no_whindow;
                layer_no_syori = layer_no + ko_layer_no_whindow;

                // The window frame uses the same origin as the slot, is scaled to the window size,
                // and has its alpha set to 150.
                float whindow_size_x = main_whindow_sizu_x;
                float whindow_size_y = main_whindow_sizu_y;
                float whindow_x = x;
                float whindow_y = y;

                next_x = whindow_x;
                next_y = whindow_y;

                picture.waku_print(pic_name, layer_no_syori);

                print_syori = PictureOps.syori_set();
                print_syori.PosX = next_x;
                print_syori.PosY = next_y;
                PictureOps.Move(pic_name, print_syori);

                print_syori = PictureOps.syori_set();
                print_syori.PosX = whindow_size_x;
                print_syori.PosY = whindow_size_y;
                PictureOps.Scale(pic_name, print_syori);
                PictureOps.alpha(pic_name, 150);

                picture.ch_pivot(pic_name, pivot);

                ///////////////////
                /// /
                /// 
                /// カーソル位置
                /// 
                /// ////////////
                /// 

                gyou_y_size_max = GameUtility.ClampLower(gyou_y_size_max, whindow_size_y);

                //表示内容情報初期化
                float tikoku_size_x = whindow_size_x;
                float tikoku_size_y = whindow_size_y;
                float tikoku_x = whindow_x;
                float tikoku_y = whindow_y;

                next_x = tikoku_x;
                next_y = tikoku_y;

                //BOX表示
                pic_name = jiltai_name_kiso;
                pic_name += ko_name_no_box2;
                layer_no_syori = layer_no + ko_layer_no_box;

                //枠
                dorrow.pic_dorrow_set zukei_set = dorrow.dorrow_set();
                zukei_set.x = next_x;
                zukei_set.y = next_y;
                zukei_set.size_x = tikoku_size_x;
                zukei_set.size_y = tikoku_size_y;

                zukei_set.pivot = pivot;
                zukei_set.box_test_col = test_box;
                dorrow.pic_box(pic_name, zukei_set, layer_no_syori);

                //0に親ダイヤル作り
                Dictionary<string, string> box_ko = key_syori.click_box_list_ko();

                //配列NO
                box_ko["配列NO"] = pic_name;

                //右クリック
                box_ko["右クリック"] = string.Empty;

                //優先順位
                box_ko["優先順位"] = String.Format("{0}", layer_no_syori);

                //カーソル位置
                int cchm = roop - cursor_iti;

                //置く位置
                //普通位置
                if (cchm == 0)
                {
                    //左クリック
                    box_ko["左クリック"] = string.Empty;
                    // Only the slot under the cursor can produce 決定, and only when the entry is
                    // selectable. A greyed entry under the cursor leaves the left click empty.
                    if (sentaku_list[data_index].not_sentaku_flag > 0)
                    {
                        //選択肢一覧
                    }
                    else
                    {
                        box_ko["左クリック"] = "決定";
                    }

                    //マウス重ね
                    box_ko["マウス重ね"] = string.Empty;

                    //カーソル位置


                    cursor_tage_pic_name = pic_name;
                    cursor_x = tikoku_x;
                    cursor_y = tikoku_y;
                    cursor_size_x = tikoku_size_x;
                    cursor_size_y = tikoku_size_y;
                    cursor_pivot = pivot;
                    //進めるカーソル位置


                    //ピボット程度
                    switch (cursor_pivot)
                    {
                        // Pivot 0 keeps the rectangle as it is. Any other pivot widens it by the
                        // gaps: a 200×50 box at (x, y) becomes 210×60 at (x−5, y+5) with the
                        // default gaps of 10.
                        case 0:
                            //普通
                            break;

                        default:
                            cursor_x -= main_aida_x / 2;
                            cursor_y += main_aida_y / 2;


                            cursor_size_x += main_aida_x;
                            cursor_size_y += main_aida_y;
                            break;
                    }


                    //タグなし

                }
                //前位置
                else if (cchm < 0)
                {
                    //左クリック
                    cchm *= -1;
                    // Other slots report a hover value carrying their distance from the cursor.
                    // With the cursor on slot 2, hovering slot 0 gives "左_2" and slot 5 gives
                    // "右_3", and suruu parses these into a move of that size.
                    box_ko["左クリック"] = string.Empty;
                    //マウス重ね
                    box_ko["マウス重ね"] = String.Format("左_{0}", cchm);
                }
                else
                {
                    //左クリック
                    box_ko["左クリック"] = string.Empty;
                    //マウス重ね
                    box_ko["マウス重ね"] = String.Format("右_{0}", cchm);
                }




                //保存
                click_box_oya.Add(roop, box_ko);

                //ずれ計算
                int keisan_roop = 0;

                //列
                keisan_roop = roop % main_koumoku_x;
                // keisan_roop is the 1-based column number. When it reaches main_koumoku_x, the
                // row ends: the y offset grows by 50+10 = 60 and x resets to 0. Otherwise x grows
                // by 200+10 = 210. With a single column, every slot starts a new row.
                keisan_roop++;
                if (keisan_roop == main_koumoku_x)
                {
                    //次の行に
                    itizi_kiso_y_zure += whindow_size_y;
                    itizi_kiso_y_zure += main_aida_y;
                    itizi_kiso_x_zure = 0;
                }
                else
                {
                    //同じ行
                    itizi_kiso_x_zure += whindow_size_x;
                    itizi_kiso_x_zure += main_aida_x;
                }
            }

            //////カーソル計算
            //カーソル
            pic_cursor_box(cursor_tage_pic_name, cursor_layer_no, sentaku_pic_name_kiso);

            //バー計算
            float keisan_scroll_y = 0;
            // This is the midpoint between the grid's top and bottom edges. For 520 and −70: 520 −
            // (520 − (−70))/2 = 225.
            keisan_scroll_y = main_zahyou_y - scroll_y;

            keisan_scroll_y /= 2;

            keisan_scroll_y = main_zahyou_y - keisan_scroll_y;

            // The coroutine suspends inside key_syori.get with this page's click boxes, and
            // resumes once an input string is available in key_kekka.
            key_syori.get_key_type();
            //マウス取得
            //このまま待機
            yield return key_syori.get(click_box_oya);

            DebugLog.Log(string.Format("けっかあああ{0}", key_syori.key_kekka), 1);
            // The result is moved to the local variable and the shared field is cleared before it
            // is interpreted.
            key_kekka = key_syori.key_kekka;
            key_syori.key_kekka = string.Empty;
// Real input and the automatic forward/backward steps both land here, so one set of rules moves
// the cursor.
suruu:


            //上
            if (StringUtil.check(key_kekka,"上"))
            {
                // With one column, up is simply a one-step move left. With several columns, a
                // count equal to the column count is queued instead, so the following passes step
                // back one item at a time until a full row has been crossed.
                if (main_koumoku_x == 1)
                {
                    key_kekka = "左";
                }
                else
                {
                    ue_roop = main_koumoku_x;
                }
            }
            //下
            else if (StringUtil.check(key_kekka, "下"))
            {
                // This mirrors the up case: one column gives a one-step move right. With several
                // columns, a row's worth of forward steps is queued.
                if (main_koumoku_x == 1)
                {
                    key_kekka = "右";
                }
                else
                {
                    sita_roop = main_koumoku_x;
                }
            }


            //左
            if (StringUtil.check(key_kekka, "左"))
            {
                // The count after "左_" is parsed, and anything below 1 is raised to 1, so a bare
                // "左" still moves one step. A result below 0 is wrapped by the range check at the
                // top of the next pass.
                int tani = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "左_"));
                tani = GameUtility.ClampLower(tani, 1);
                syori_iti -= tani;
            }
            else if (StringUtil.check(key_kekka, "右"))
            {
                //右
                int tani = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "右_"));
                DebugLog.Log(String.Format("取得{0}", tani), 1);
                // A forward move also takes at least one step. Overshooting the last index is
                // wrapped to 0 on the next pass.
                tani = GameUtility.ClampLower(tani, 1);
                DebugLog.Log(String.Format("idou{0}", tani), 1);
                syori_iti += tani;
            }
            //決定
            if (StringUtil.check(key_kekka, "決定"))
            {
                //カーソルのアイドル状態消す
                pic_move.Stop(cursor_pic_name_one, 0f, "_move", "_move");

                string save_path = "./adv_save_txt";
                string save_data_s = string.Empty;
                // syori_iti is the decided entry, because 決定 is only registered on the cursor's
                // slot.
                switch (sentaku_list[syori_iti].kettei)
                {
                    case "タイトルへ":
                        // The menu exits only when the confirmation returns "はい". The goto leaves
                        // the loop straight to the cleanup at herap.
                        yield return sentakusi.yes_no("タイトルに戻りますか？");
                        //選択取得
                        if (sentakusi.yes_no_kekka == "はい")
                        {
                            Result = "タイトル終了";
                            goto herap;
                        }
                        break;


                    case "自動文字送り":

                        // The toggle sets 1 to 0 and any other value to 1. The new value is stored
                        // in PlayerPrefs right away.
                        if (save_g.play_text_auto_mozi == 1)
                        {

                            save_g.play_text_auto_mozi = 0;
                        }
                        else
                        {
                            save_g.play_text_auto_mozi = 1;
                        }

                        //保存
                        PlayerPrefs.SetInt("mozi_okuri_flag", save_g.play_text_auto_mozi);
                        break;
                    case "セーブ":

                        //セーブ画面
                        adv_save a_me2 = new adv_save();

                        // The save screen is opened with argument 0 and the load screen below with
                        // 1. This menu resumes after that coroutine finishes.
                        yield return a_me2.RunSaveMenu(0);
                        break;
                    case "ロード":

                        //セーブ画面
                        adv_save a_me_load = new adv_save();

                        yield return a_me_load.RunSaveMenu(1);

                        // A result other than "キャンセル" is treated as a file path. When the file
                        // exists, its text is parsed into a dictionary, and two entries are copied
                        // into the playback state before exiting. The dictionary indexer throws
                        // KeyNotFoundException if either key is missing. If the file does not
                        // exist, the menu simply continues.
                        if (a_me_load.Result != "キャンセル")
                        {
                            string save_name = a_me_load.Result;
                            string save_path_load = save_name;
                            if (file_cont.CHECK_FILE(save_path_load) == true)
                            {

                            
                                save_data_s = SaveData.load_syori(save_path_load);
                                Dictionary<string, string> save_deta_dic = new Dictionary<string, string>();
                                save_deta_dic = SaveData.get_deta_dic(save_data_s);
                            
                                //貼り付け
                                play_text.load_file_path = save_deta_dic["現在読み込みファイル"];
                                SaveData.play_text_skip = StringUtil.str_int(save_deta_dic["現在スキップ"]);
                            


                                //渡す内容作る

                                Result = "ロード終了";

                                goto herap;
                            }
                        }

                        break;

                    case "テキスト速度":

                        // The speed bar opens at the mouse position with the current speed. The
                        // chosen value is read from VolumeBar.kekka_data after the bar's coroutine
                        // returns, then stored and persisted.
                        Vector2 position = GameUtility.mouse_zahyou();
                        float now_volume = SaveData.play_text_sokudo;
                        yield return VolumeBar.AdjustDataBar(now_volume, position.x, position.y, "遅", "早");
                        now_volume = VolumeBar.kekka_data;

                        SaveData.play_text_sokudo = now_volume;

                        //保存
                        PlayerPrefs.SetFloat("mozi_sokudo", SaveData.play_text_sokudo);

                        DebugLog.Log("てきすとおくど：" + now_volume, 1);

                        break;

                    case "BGM音量":
                        // The channel argument is 0 for BGM, 1 for SE and 2 for VOICE. Each case
                        // writes the matching save_g volume to PlayerPrefs after the bar returns.
                        position = GameUtility.mouse_zahyou();
                        yield return VolumeBar.volume(0, position.x, position.y);

                        //保存
                        PlayerPrefs.SetFloat("volume_bgm", save_g.volume_bgm);

                        break;

                    case "SE音量":
                        position = GameUtility.mouse_zahyou();
                        yield return VolumeBar.volume(1, position.x, position.y);

                        //保存
                        PlayerPrefs.SetFloat("volume_se", save_g.volume_se);
                        break;

                    case "VOICE音量":
                        position = GameUtility.mouse_zahyou();
                        yield return VolumeBar.volume(2, position.x, position.y);

                        //保存
                        PlayerPrefs.SetFloat("volume_voice", save_g.volume_voice);
                        break;
                }
            }
            else if (StringUtil.check(key_kekka, "キャンセル"))
            {
                //結果発表
                Result = "キャンセル";
                // Breaking out of the loop falls through to herap, so cancelling gets the same
                // cleanup as the goto exits.
                break;
            }
            else if (StringUtil.check(key_kekka, "サブキー"))
            {
                //スインター
                //スペース
                Result = "ページ移動";
            }


            //ページ移動
            if (StringUtil.check(key_kekka, "ページ移動"))
            {
                // The sign of the number after "ページ移動_" picks the direction, and a full page of
                // single steps is queued. Zero does nothing. With 10 per page and 12 entries,
                // paging forward from item 3 stops at item 11, because stepping halts on the last
                // entry.
                int tani = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "ページ移動_"));

                DebugLog.Log(String.Format("ページ移動 {0}", tani), 1);

                if (tani > 0)
                {

                    //右
                    sita_roop = itikoumoku_saidai;
                }
                else if (tani < 0)
                {
                    //左
                    ue_roop = itikoumoku_saidai;
                }
            }
        }
        // The exit sweep starts at layer_no_kiso, so it also removes the backdrop that per-pass
        // deletion keeps. The single null yield lets one frame pass before the coroutine ends.
        herap:

        del_pic_name = pic_get.layer_picname(layer_no_kiso, max_layer_no);
        picture.del_picture(del_pic_name);
        yield return null;
    }

    /// <summary>
    /// めにゅー用のかーそる表示初期化
    /// </summary>
    /// <param name="taget_pic_name"></param>
    /// <param name="layer_no"></param>
    /// <param name="sentaku_pic_name_kiso"></param>
    public void pic_cursor_box(string taget_pic_name, int layer_no, string sentaku_pic_name_kiso)
    {

        // The cursor is created on the given layer, copying the target box's current position and
        // size, and is given its idle motion. Its name is kept in cursor_pic_name_one so the
        // decision branch can stop that motion. The menu calls this every pass, and the previous
        // cursor is already gone because cursor_layer_no lies inside the per-pass delete range.
        int layer_now = layer_no;
        //ターゲット位置
        Vector2 taget_zahyou;
        taget_zahyou = pic_get.GetPosition(taget_pic_name, 1, 0, 0f, 0f);

        Vector2 taget_wide = pic_get.GetSize(taget_pic_name, 0);

        /////////////
        /// 表示///

        //カーソル　摘まみ
        cursor_pic_name_one = sentaku_pic_name_kiso + "_カーソル_左上";
        layer_now = layer_no;
        picture.pic_cursor(cursor_pic_name_one, 0, layer_now);
        picture.ch_pivot(cursor_pic_name_one, 1);

        //座標
        PictureOps.EffectSettings naze_cursor_syori = PictureOps.syori_set();
        naze_cursor_syori.PosX = taget_zahyou.x;
        naze_cursor_syori.PosY = taget_zahyou.y;
        PictureOps.Move(cursor_pic_name_one, naze_cursor_syori);

        //サイズ
        naze_cursor_syori = PictureOps.syori_set();
        naze_cursor_syori.PosX = taget_wide.x;
        naze_cursor_syori.PosY = taget_wide.y;
        PictureOps.Scale(cursor_pic_name_one, naze_cursor_syori);

        //色
        PictureOps.alpha(cursor_pic_name_one, 200);

        pic_move.cursor_idle(cursor_pic_name_one);
    }

}
