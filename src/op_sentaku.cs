/*
 * Runs a paged option menu as a Unity coroutine over sentaku_list, which sentakunaiyou or a caller
 * must fill before RunMenu starts. RunMenu draws a backdrop, a side shadow strip and a fading
 * title once. It then loops: each pass deletes the previous pass's slot pictures, draws text,
 * frame and click box for each entry on the current page, places a cursor through pic_cursor_box,
 * waits on key_get for one input and moves the selection index syori_iti. Wrapping, row moves and
 * page jumps are done by repeating single steps across passes. A "決定" input stores the entry's
 * kettei in Result, leaves the loop and deletes every picture in the menu's layer range.
 */
using System.Collections;
using System.Collections.Generic;


using UnityEngine;
/// <summary>
/// Holds layout settings, the entry list and the last result; field values such as
/// sentaku_pic_name_kiso and Result persist across RunMenu calls on the same instance.
/// </summary>
public class op_sentaku
{

    /// <summary>
    /// Passed as box_test_col to every click box drawn for an entry.
    /// </summary>
    public int test_box;
    /// <summary>
    /// Set by pic_cursor_box to the cursor picture's name; RunMenu stops that picture's motion when
    /// an entry is decided.
    /// </summary>
    public string cursor_pic_name_one;
    /// <summary>
    /// Empty until an entry is decided, then that entry's kettei; "キャンセル" and "ページ移動" are also
    /// written here but do not end RunMenu.
    /// </summary>
    public string Result = string.Empty;

    /// <summary>
    /// One menu entry. As a struct it is copied into the list on Add, so changing a stored entry
    /// means writing a whole new value back at its index.
    /// </summary>
    public struct senn_naiyou
    {
        /// <summary>
        /// Value copied to Result when this entry is decided.
        /// </summary>
        public string kettei;
        /// <summary>
        /// Text drawn for the entry; the value "ロード" also restarts that page's layout at y 260.
        /// </summary>
        public string Display;
        public string setumei;
        /// <summary>
        /// "左上" puts the text at the frame corner plus the main_waku insets; any other value
        /// centres it in the frame.
        /// </summary>
        public string purint_type;
        public int syoki_flag;
        /// <summary>
        /// Above zero the text is greyed and the entry's box gets no left-click decide action.
        /// </summary>
        public int not_sentaku_flag;
        public int pass_flag;
    }

    public int mozi_size = 10;
    /// <summary>
    /// Screen x the right-hand shadow strip is moved to.
    /// </summary>
    public float main_kagewaku_zahyou_x = 600f;
    /// <summary>
    /// Corner of the first entry frame; later frames are offset right and down from here.
    /// </summary>
    public float main_zahyou_x = 610f;
    public float main_zahyou_y = 520f;
    /// <summary>
    /// Grid columns and rows per page; their product is the page size, 6 with these defaults.
    /// </summary>
    public int main_koumoku_x = 1;
    public int main_koumoku_y = 6;
    /// <summary>
    /// Size of each entry frame and click box; the cursor picture copies the box size.
    /// </summary>
    public float main_whindow_sizu_x = 200f;
    public float main_whindow_sizu_y = 50;
    /// <summary>
    /// Gap between frames, used for the row and column step.
    /// </summary>
    public float main_aida_x = 10;
    public float main_aida_y = 10;
    /// <summary>
    /// Inset of top-left aligned text from the frame corner.
    /// </summary>
    public float main_waku_x = 10f;
    public float main_waku_y = 10f;
    public float FrameSize = 22;

    public int print_setumei_flag = 1;

    /// <summary>
    /// Base of every picture name RunMenu makes; filled from picture.get_pic_name only when empty,
    /// so a reused instance keeps its first name.
    /// </summary>
    public string sentaku_pic_name_kiso = string.Empty;
    public string sentaku_del_name = string.Empty;

    public string syoki_sentaku_naiyou = string.Empty;
    /// <summary>
    /// Entries in display order; the index in this list is the selection index syori_iti.
    /// </summary>
    public List<senn_naiyou> sentaku_list = new List<senn_naiyou>();
    /// <summary>
    /// Layers reserved per slot; with child offsets 2 to 4 added, slots never share a layer.
    /// </summary>
    public int layer_kasaage = 10;

    /// <summary>
    /// Offsets added to a slot's layer for each picture in that slot.
    /// </summary>
    public int ko_layer_no_haikei = 1;
    public int ko_layer_no_whindow = 2;
    public int ko_layer_no_mozi = 3;
    public int ko_layer_no_box = 4;

    /// <summary>
    /// Suffixes appended to "&lt;base&gt;_&lt;slot&gt;_" to name a slot's pictures.
    /// </summary>
    public string ko_name_haikei = "背景";
    public string ko_name_no_whindow = "ウィンドウ";
    public string ko_name_no_mozi = "文字";
    public string ko_name_no_box2 = "BOX";

    public op_sentaku()
    {
    }

    /// <summary>
    /// Returns an entry with empty strings and zero flags; a bare CreateItem() call binds here
    /// rather than to the overload whose parameters all have defaults.
    /// </summary>
    public senn_naiyou CreateItem()
    {


        senn_naiyou naiyou2 = new senn_naiyou
        {
            kettei = string.Empty,
            Display = string.Empty,
            setumei = string.Empty,
            purint_type = string.Empty,
            syoki_flag = 0
        };


        return naiyou2;
    }


    /// <summary>
    /// Like the empty form but sets the first five fields from arguments; not_sentaku_flag and
    /// pass_flag stay 0.
    /// </summary>
    public senn_naiyou CreateItem(string kettei = "", string hyouzi = "", string setumei = "", string purint_type = "", int syoki_flag = 0)
    {
        senn_naiyou naiyou2 = new senn_naiyou
        {
            kettei = kettei,
            Display = hyouzi,
            setumei = setumei,
            purint_type = purint_type,
            syoki_flag = syoki_flag
        };

        return naiyou2;
    }

    /// <summary>
    /// Replaces sentaku_list with four entries whose kettei, Display and setumei share one label;
    /// the empty purint_type means centred text.
    /// </summary>
    public void sentakunaiyou()
    {
        this.sentaku_list = new List<senn_naiyou>();

        senn_naiyou naiyou2 = CreateItem();

        naiyou2.kettei = "テキスト速度";
        naiyou2.Display = "テキスト速度";
        naiyou2.setumei = "テキスト速度";
        naiyou2.purint_type = string.Empty;
        // Add stores a copy, so naiyou2 is reset from CreateItem before the next entry is filled.
        this.sentaku_list.Add(naiyou2);
        naiyou2 = CreateItem();

        naiyou2.kettei = "BGM音量";
        naiyou2.Display = "BGM音量";
        naiyou2.setumei = "BGM音量";
        naiyou2.purint_type = string.Empty;
        this.sentaku_list.Add(naiyou2);
        naiyou2 = CreateItem();

        naiyou2.kettei = "SE音量";
        naiyou2.Display = "SE音量";
        naiyou2.setumei = "SE音量";
        naiyou2.purint_type = string.Empty;
        this.sentaku_list.Add(naiyou2);
        naiyou2 = CreateItem();

        naiyou2.kettei = "VOICE音量";
        naiyou2.Display = "VOICE音量";
        naiyou2.setumei = "VOICE音量";
        naiyou2.purint_type = string.Empty;
        this.sentaku_list.Add(naiyou2);
    }


    // ウィンドウ
    public IEnumerator RunMenu(int nikaime = 0)
    {
        // Base layer 1000 above the highest layer in use, so the menu draws over existing
        // pictures; every other layer here is an offset from it.
        var layer_no_kiso = pic_get.max_layer() + 1000;

        if (this.sentaku_pic_name_kiso == string.Empty)
        {
            this.sentaku_pic_name_kiso = picture.get_pic_name();
        }

        if (this.sentaku_del_name == string.Empty)
        {
            this.sentaku_del_name = picture.get_del_name(string.Empty, 1);
        }


        var del_pic_name = new List<string>();

        // Entries per page, e.g. 1 column by 6 rows gives 6.
        var itikoumoku_saidai = this.main_koumoku_x * this.main_koumoku_y;
        var data_sum = this.sentaku_list.Count;
        var data_sum_roop = this.sentaku_list.Count - 1;
        // Last page index; 4 entries at 6 per page give (4 - 1) / 6 = 0.
        var page_max = (data_sum - 1) / itikoumoku_saidai;

        var page_x = main_zahyou_x + main_whindow_sizu_x;
        var page_y = main_zahyou_y;

        page_y += main_whindow_sizu_y;

        var scroll_migi_x = main_zahyou_x;
        var scroll_hidari_x = main_zahyou_x;
        var scroll_y = main_zahyou_y;

        // Right edge of the grid: 0 + 200×1 + 10×0 + 610 = 810 with defaults.
        scroll_migi_x = 0;
        scroll_migi_x += this.main_whindow_sizu_x * this.main_koumoku_x;
        scroll_migi_x += this.main_aida_x * (this.main_koumoku_x - 1);
        scroll_migi_x += main_zahyou_x;

        // Bottom edge of the grid: 520 − 50×6 − 10×5 = 170 with defaults.
        scroll_y = 0;
        scroll_y += main_zahyou_y;
        scroll_y -= this.main_whindow_sizu_y * main_koumoku_y;
        scroll_y -= this.main_aida_y * (main_koumoku_y - 1);

        var layer_no_ura_kasaage = 10;

        var mein_waku_layer_no = 0;
        mein_waku_layer_no = layer_no_kiso + 1;
        var print_layer_no = layer_no_kiso + layer_no_ura_kasaage;
        // With base B, slot pictures use B+10 to B+64 and this gives B+1060; description, cursor,
        // scroll and page layers sit 10 to 40 above it, and max_layer_no at B+2090 bounds the
        // deletes.
        var saidai_koumoku_layer_no = itikoumoku_saidai * layer_kasaage;
        saidai_koumoku_layer_no += layer_no_kiso;
        saidai_koumoku_layer_no += 1000;

        var setumei_layer_no = saidai_koumoku_layer_no + 10;
        var cursor_layer_no = saidai_koumoku_layer_no + 20;
        var scroll_layer_no = saidai_koumoku_layer_no + 30;
        var page_layer_no = saidai_koumoku_layer_no + 40;
        var max_layer_no = scroll_layer_no + 1000;

        var setumei_x = 400f;
        var setumei_y = 40f;
        var setumei_saizu_x = 760f;
        var setumei_saizu_y = 80f;

        var syori_iti = 0;
        var cursor_iti = 0;
        var data_index_iti = 0;
        var data_index_max = data_sum_roop / itikoumoku_saidai;
        var ue_roop = 0;
        var sita_roop = 0;
        var default_iti = 0;

        var chk_default_iti_flag_max = 0;
        sita_roop = default_iti;


        this.syoki_sentaku_naiyou = string.Empty;
        var key_kekka = string.Empty;

        var cursor_x = 0f;
        var cursor_y = 0f;
        var cursor_size_x = 0f;
        var cursor_size_y = 0f;
        var cursor_pivot = 0;


        var cursor_tage_pic_name = string.Empty;

        key_get key_syori = key_get.key();



        // ウィンドウ 後ろ 長方形
        var waku_pic_name_win = this.sentaku_pic_name_kiso + "_後ろ枠";

        var main_usiro_waku_x = 0;
        var main_usiro_waku_y = 0;
        var main_usiro_waku_size_x = 800f;
        var main_usiro_waku_size_y = 600f;

        dorrow.pic_dorrow_set haikei_set = dorrow.dorrow_set();

        haikei_set = dorrow.dorrow_set();
        haikei_set.x = main_usiro_waku_x;
        haikei_set.y = main_usiro_waku_y;
        haikei_set.size_x = main_usiro_waku_size_x;
        haikei_set.size_y = main_usiro_waku_size_y;
        haikei_set.pivot = 4;
        haikei_set.box_test_col = 1;
        // Full 800×600 box one layer above the base frame layer; its colour goes to black and its
        // alpha ends at 100.
        dorrow.pic_box(waku_pic_name_win, haikei_set, mein_waku_layer_no + 1);

        PictureOps.color(waku_pic_name_win, 0, 0, 0, 0, 0);
        PictureOps.alpha(waku_pic_name_win, 0, 0, 0, 0);
        PictureOps.alpha(waku_pic_name_win, 100, 0, 0, 0);

        var haikei_pic_name = string.Empty;
        var haikei_pic_path = string.Empty;
        haikei_pic_name = waku_pic_name_win + "＿挿絵";
        haikei_pic_path = "d_pic/archer1";
        // Illustration on the base frame layer, under the backdrop, scaled to 55 and moved to
        // (-50, 825).
        picture.pic_print(haikei_pic_name, haikei_pic_path, mein_waku_layer_no);
        // 画像に新しいピボットを設定
        picture.ch_pivot(haikei_pic_name, 1);

        Vector2 barituuu = pic_get.size_biritu(haikei_pic_name, 800, 0);
        PictureOps.Scale(haikei_pic_name, 55, 55);
        PictureOps.Move(haikei_pic_name, -50, 850 - 25);

        // ウィンドウ　後ろ　影
        string haikei_kage_migi = string.Empty;
        haikei_kage_migi = waku_pic_name_win + "＿影枠";


        dorrow.pic_dorrow_set haikei_kurokage_set = dorrow.dorrow_set();

        haikei_kurokage_set = dorrow.dorrow_set();
        haikei_kurokage_set.x = main_usiro_waku_x;
        haikei_kurokage_set.y = main_usiro_waku_y;
        haikei_kurokage_set.size_x = 200f;
        haikei_kurokage_set.size_y = 1000;
        haikei_kurokage_set.pivot = 4;
        haikei_kurokage_set.box_test_col = 1;
        // A 200×1000 black strip at full alpha, moved to (main_kagewaku_zahyou_x, 900).
        dorrow.pic_box(haikei_kage_migi, haikei_kurokage_set, mein_waku_layer_no + 1);
        picture.ch_pivot(haikei_kage_migi, 1);
        // 画像の座標変更
        PictureOps.color(haikei_kage_migi, 0, 0, 0, 0, 0);
        PictureOps.Move(haikei_kage_migi, main_kagewaku_zahyou_x, 900);
        // 画像の透明度変更
        PictureOps.alpha(haikei_kage_migi, 255, 0, 0, 0);

        // タイトル
        float title_print_sec = 5f;
        // On a repeat call the title appears at once and the wait below is zero.
        if (nikaime > 0)
        {
            title_print_sec = 0f;
        }

        var title_path = "タイトル";
        var title_pic_name = string.Empty;
        title_pic_name = waku_pic_name_win + "＿タイトル";
        var title_layer_no = mein_waku_layer_no + 2;


        // Title starts transparent and fades to 255 over title_print_sec, with kasoku_OK_flag set
        // on the effect.
        picture.pic_print(title_pic_name, title_path, title_layer_no);
        picture.ch_pivot(title_pic_name, 4);
        PictureOps.Scale(title_pic_name, 75f, 75f);
        PictureOps.alpha(title_pic_name, 0);
        PictureOps.EffectSettings title_set = PictureOps.syori_set();
        title_set.AlphaValue = 255;
        title_set.syori_sec = title_print_sec;

        title_set.kasoku_OK_flag = 1;
        PictureOps.alpha(title_pic_name, title_set);

        // Input is read only after the fade time; if a picture named "暗幕____" exists it is ended
        // over 3 seconds and the menu waits that long too.
        yield return WaitUtility.WaitSeconds(title_print_sec);
        if (PictureOps.HasPicture("暗幕____"))
        {
            pic_effect.anmaku_end(sec: 3f, type: 1);
            yield return WaitUtility.WaitSeconds(3);
        }






        var roop_a = 0;
        // Each pass either draws a page and waits for one input, or, while a step counter is set,
        // jumps to the key handling to move one step; only a decide input leaves it.
        while (true)
        {

            // ページ名を消す
            del_pic_name = pic_get.layer_picname(mein_waku_layer_no + 3, max_layer_no); // ページ名を消す画像名取得
            // The names fetched cover base+4 to max_layer_no: the last pass's slot pictures and
            // cursor go, while the illustration (base+1), backdrop (base+2) and title (base+3)
            // stay.
            picture.del_picture(del_pic_name);
            del_pic_name = new List<string>();

            // Stepping before the first entry resets to 0 and queues data_sum_roop right-steps, so
            // with 4 entries three skip passes land on index 3; stepping past the last resets to 0
            // with nothing queued.
            if (syori_iti < 0)
            { // 配列外
                syori_iti = 0;
                sita_roop = data_sum_roop;
                ue_roop = 0;
            }
            else if (syori_iti > data_sum_roop)
            { // 配列外
                syori_iti = 0;
                sita_roop = 0;
                ue_roop = 0;
            }

            // 配列場所の外に出たらループ。
            if (sita_roop > 0)
            {
                // sita_roop and ue_roop count pending single steps; each skip pass spends one and
                // moves through okiba without drawing or waiting, and the count is dropped once
                // the list end in that direction is reached.
                if (syori_iti == data_sum_roop)
                { // 終わり
                    sita_roop = 0;
                }
                else
                {
                    key_kekka = "下";
                    key_kekka = "右";
                    sita_roop -= 1;
                    goto okiba;
                }
            }
            else if (ue_roop > 0)
            {
                if (syori_iti == 0)
                { // 終わり
                    ue_roop = 0;
                }
                else
                {
                    key_kekka = "上";
                    key_kekka = "左";
                    ue_roop -= 1;
                    goto okiba;
                }
            }

            // Slot on the page and page number; syori_iti 7 at 6 per page gives slot 1 of page 1,
            // whose entries start at index 6.
            cursor_iti = (syori_iti % itikoumoku_saidai);
            data_index_iti = (syori_iti / itikoumoku_saidai);

            var itizi_kiso_x = main_zahyou_x;
            var itizi_kiso_y = main_zahyou_y;
            var itizi_kiso_x_zure = 0f;
            var itizi_kiso_y_zure = 0f;

            // Click-box table handed to key_syori.get, filled below keyed by slot number.
            Dictionary<int, Dictionary<string, string>> click_box_oya = key_syori.click_box_list_oya();

            var gyou_y_size_max = 0f;
            for (roop_a = 0; roop_a < itikoumoku_saidai; roop_a++)
            {
                var interval_no = data_index_iti * itikoumoku_saidai;
                interval_no += roop_a;


                // 表示する文字がなければループをやめる
                if (interval_no >= data_sum)
                {
                    // The last page may be partial; slots past the list end are neither drawn nor
                    // registered.
                    break;
                }

                if (this.sentaku_list[interval_no].Display == "ロード")
                {
                    itizi_kiso_y = 260f;
                    itizi_kiso_y_zure = 0;
                }

                var name_kiso = this.sentaku_pic_name_kiso + "_" + roop_a + "_";
                var pic_name = string.Empty;
                var layer_no = print_layer_no;
                layer_no += this.layer_kasaage * roop_a;
                var ko_layer_no = 0;

                var x = itizi_kiso_x + itizi_kiso_x_zure;
                var y = itizi_kiso_y - itizi_kiso_y_zure;
                var print_x = 0f;
                var print_y = 0f;
                var pivot = 1;
                var chk_pivot_flag = pivot;

                // For the first slot with defaults, top-left text goes to (620, 510) and centred
                // text to (710, 495).
                if (this.sentaku_list[interval_no].purint_type == "左上")
                {
                    print_x = x + this.main_waku_x;
                    print_y = y - this.main_waku_y;
                }
                else
                {
                    print_x = x + this.main_whindow_sizu_x / 2;
                    print_y = y - this.main_whindow_sizu_y / 2;
                    chk_pivot_flag = 0;
                }

                // 文字
                pic_name = name_kiso;
                pic_name += this.ko_name_no_mozi;

                ko_layer_no = layer_no + this.ko_layer_no_mozi;
                var print_mozi = this.sentaku_list[interval_no].Display;


                picture.text_print(pic_name, print_mozi, ko_layer_no);
                // 画像に新しいピボットを設定
                picture.ch_pivot(pic_name, chk_pivot_flag); // 再設定
                PictureOps.EffectSettings syori_print = PictureOps.syori_set();
                syori_print.PosX = print_x;
                syori_print.PosY = print_y;
                // 画像の座標変更
                PictureOps.Move(pic_name, syori_print);

                // 決定リストに入っていない文字は灰色に
                if (this.sentaku_list[interval_no].not_sentaku_flag > 0)
                {
                    // Text of an entry flagged not selectable is drawn in grey 122, 122, 122.
                    syori_print = PictureOps.syori_set();
                    // 画像の色変更 
                    var col_ib = pic_get.GetColor255(pic_name, 1);
                    syori_print.RedValue = col_ib.r;
                    syori_print.GreenValue = col_ib.g;
                    syori_print.BlueValue = col_ib.b;
                    syori_print.RedValue = 122;
                    syori_print.GreenValue = 122;
                    syori_print.BlueValue = 122;
                    PictureOps.color(pic_name, syori_print);
                }

                // フレーム
                pic_name = name_kiso;
                pic_name += this.ko_name_no_whindow;
                ko_layer_no = layer_no + this.ko_layer_no_whindow;
                var waku_sizu_x = this.main_whindow_sizu_x;
                var waku_sizu_y = this.main_whindow_sizu_y;
                var cursor_x1 = x;
                var cursor_y1 = y;

                // Frame moved to the slot corner, scaled to the frame size and set to alpha 0; the
                // click box below takes the same corner and size.
                picture.waku_print(pic_name, ko_layer_no, 0);
                // 画像の座標変更
                syori_print = PictureOps.syori_set();
                syori_print.PosX = cursor_x1;
                syori_print.PosY = cursor_y1;
                PictureOps.Move(pic_name, syori_print);
                syori_print = PictureOps.syori_set();
                syori_print.PosX = waku_sizu_x;
                syori_print.PosY = waku_sizu_y;
                PictureOps.Scale(pic_name, syori_print);
                // 画像の透明度変更　黄色枠
                PictureOps.alpha(pic_name, 0, 0, 0, 0);

                // 画像に新しいピボットを設定
                picture.ch_pivot(pic_name, pivot); // 再設定

                // 次の行の場所を調べるために、前回で最も高い行の大きさを番宣する
                gyou_y_size_max = GameUtility.ClampLower(gyou_y_size_max, waku_sizu_y);


                var box_size_x = waku_sizu_x;
                var box_size_y = waku_sizu_y;
                var box_x = cursor_x1;
                var box_y = cursor_y1;

                // 四角い箱
                pic_name = name_kiso;
                pic_name += this.ko_name_no_box2;
                ko_layer_no = layer_no + this.ko_layer_no_box;

                dorrow.pic_dorrow_set zukei_set = dorrow.dorrow_set();

                zukei_set.x = box_x;
                zukei_set.y = box_y;
                zukei_set.size_x = box_size_x;
                zukei_set.size_y = box_size_y;
                zukei_set.pivot = pivot;
                zukei_set.box_test_col = this.test_box;
                // Click box above the text and frame; its name and layer are recorded as 配列NO and
                // 優先順位 for key_syori.
                dorrow.pic_box(pic_name, zukei_set, ko_layer_no);

                var box_ko = key_syori.click_box_list_ko();
                box_ko["配列NO"] = pic_name;
                box_ko["右クリック"] = string.Empty;
                box_ko["優先順位"] = string.Format("{0}", ko_layer_no);

                // Distance from the cursor slot. The cursor's box decides on left click unless
                // greyed; other boxes carry hover tags such as 左_2 or 右_2 (cursor at slot 2, box
                // at slot 0 or 4), which the key handling reads as a step count.
                var ichizureti = roop_a - cursor_iti;

                if (ichizureti == 0)
                {
                    box_ko["左クリック"] = string.Empty;

                    // 空白に左クリックいれない
                    if (this.sentaku_list[interval_no].not_sentaku_flag > 0)
                    {

                    }
                    else
                    {

                        box_ko["左クリック"] = "決定";
                    }

                    box_ko["マウス重ね"] = string.Empty;
                    cursor_tage_pic_name = pic_name;
                    cursor_x = box_x;
                    cursor_y = box_y;
                    cursor_size_x = box_size_x;
                    cursor_size_y = box_size_y;
                    cursor_pivot = pivot;

                    // Pivot is 1 for every slot here, so the recorded cursor rectangle is widened
                    // by half a gap per side: 200×50 at (x, y) becomes 210×60 at (x−5, y+5).
                    if (cursor_pivot == 0)
                    {
                    }
                    else
                    {
                        // cg上で左上に四角を作る場合

                        cursor_x -= this.main_aida_x / 2;
                        cursor_y += this.main_aida_y / 2;
                        cursor_size_x += this.main_aida_x;
                        cursor_size_y += this.main_aida_y;
                    }

                }
                else if (ichizureti < 0)
                {
                    ichizureti *= -1;
                    box_ko["左クリック"] = string.Empty;
                    box_ko["マウス重ね"] = string.Format("左_{0}", ichizureti);
                }
                else
                {
                    box_ko["左クリック"] = string.Empty;
                    box_ko["マウス重ね"] = string.Format("右_{0}", ichizureti);
                }


                // Keys are slot numbers, each added once per pass.
                click_box_oya.Add(roop_a, box_ko);

                // Row wrap: when (slot mod columns) + 1 reaches the column count, the next slot
                // moves down by height plus gap, 60 by default, and back to the left column; with
                // 1 column frames sit at y 520, 460, 400, 340.
                var saidai_mod = 0;
                saidai_mod = roop_a % main_koumoku_x;

                saidai_mod += 1;
                if (saidai_mod == main_koumoku_x)
                {
                    itizi_kiso_y_zure += waku_sizu_y;
                    itizi_kiso_y_zure += this.main_aida_y;
                    itizi_kiso_x_zure = 0;
                }
                else
                {
                    itizi_kiso_x_zure += waku_sizu_x;
                    itizi_kiso_x_zure += this.main_aida_x;
                }

            }

            // Cursor goes on cursor_layer_no, inside the range cleared at the start of the next
            // pass.
            this.pic_cursor_box(cursor_tage_pic_name, cursor_layer_no, this.sentaku_pic_name_kiso);

            // スクロールバー つまみ
            var keisan_scroll_y = 0f;
            // Vertical midpoint of the grid: 520 − (520 − 170) / 2 = 345 with defaults.
            keisan_scroll_y = this.main_zahyou_y - scroll_y;
            keisan_scroll_y /= 2;
            keisan_scroll_y = this.main_zahyou_y - keisan_scroll_y;


            key_syori.get_key_type();
            // Waits for one input against this page's click boxes; the result is then cleared on
            // key_syori so the next pass does not reuse it.
            yield return key_syori.get(click_box_oya);
            DebugLog.Log(string.Format("けっかあああ{0}", key_syori.key_kekka));
            key_kekka = key_syori.key_kekka;
            key_syori.key_kekka = string.Empty;

            // キーどう処理
        okiba:
            {
                // 二択の場合上下を左右にして反転
                if (StringUtil.check(key_kekka, "上"))
                {

                    // With one column, up and down become left and right; otherwise a row move is
                    // queued as main_koumoku_x single steps taken on later passes, and this pass
                    // does not move.
                    if (this.main_koumoku_x == 1)
                    {
                        key_kekka = "左";
                    }
                    else
                    {
                        ue_roop = this.main_koumoku_x;
                    }

                }
                else if (StringUtil.check(key_kekka, "下"))
                {
                    if (this.main_koumoku_x == 1)
                    {
                        key_kekka = "右";
                    }
                    else
                    {
                        sita_roop = this.main_koumoku_x;
                    }
                }

            }


            if (StringUtil.check(key_kekka, "左"))
            {
                // The count after 左_ or 右_ is raised to at least 1, so a bare arrow moves one
                // entry and a hover tag moves its distance; the new index is range-checked at the
                // top of the next pass.
                var idou = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "左_", 0, 0));
                idou = GameUtility.ClampLower(idou, 1);
                syori_iti -= idou;
            }
            else if (StringUtil.check(key_kekka, "右"))
            {
                var idou = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "右_", 0, 0));
                DebugLog.Log(string.Format("取得{0}", idou));
                idou = GameUtility.ClampLower(idou, 1);
                DebugLog.Log(string.Format("idou{0}", idou));
                syori_iti += idou;

            }


            // A decide ends the loop with the entry at syori_iti, after stopping the cursor's
            // motion.
            if (StringUtil.check(key_kekka, "決定"))
            {   // 決定ししたら、次の処理へ
                pic_move.Stop(this.cursor_pic_name_one, 0);
                // 結果をへんすうにのこして、脱出つ
                this.Result = this.sentaku_list[syori_iti].kettei;
                break;
            }
            else if (StringUtil.check(key_kekka, "キャンセル"))
            {
                // Cancel and sub-key only record a value in Result; the loop keeps running.
                Result = "キャンセル";
            }
            else if (StringUtil.check(key_kekka, "サブキー"))
            {
                Result = "ページ移動";
            }

            // A page move queues one page of single steps forward or back, 6 by default, which
            // stop early at the list end.
            if (StringUtil.check(key_kekka, "ページ移動"))
            {
                var idou = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "ページ移動_", 0, 0));
                DebugLog.Log(string.Format("ページ移動 {0}", idou));
                if (idou > 0)
                {
                    sita_roop = itikoumoku_saidai;
                }
                else if (idou < 0)
                {
                    ue_roop = itikoumoku_saidai;
                }
            }

        }

        // つかった画像をのこさないように消す



        del_pic_name = pic_get.layer_picname(layer_no_kiso, max_layer_no); // ページ名を消す画像名取得
        // After a decide, removes every picture from the base layer to max_layer_no, backdrop,
        // illustration and title included.
        picture.del_picture(del_pic_name);

        yield return null;
    }

    /// <summary>
    /// Draws the cursor as "&lt;base&gt;_カーソル_左上" over the named box at alpha 200 with an idle
    /// motion, and stores that name in cursor_pic_name_one for the stop call in RunMenu.
    /// </summary>
    public void pic_cursor_box(string taget_pic_name, int layer_no, string sentaku_pic_name_kiso)
    {
        var layer_no_a = layer_no;


        // Position and size come from the target picture itself.
        var taget_zahyou = (Vector2)pic_get.GetPosition(taget_pic_name);
        var taget_size = pic_get.GetSize(taget_pic_name);

        cursor_pic_name_one = sentaku_pic_name_kiso + "_カーソル_左上";
        layer_no_a = layer_no;
        picture.pic_cursor(cursor_pic_name_one, 0, layer_no_a);
        // 画像に新しいピボットを設定
        picture.ch_pivot(cursor_pic_name_one, 1);

        PictureOps.EffectSettings syori = PictureOps.syori_set();
        syori.PosX = taget_zahyou.x;
        syori.PosY = taget_zahyou.y;
        // 画像の座標変更
        PictureOps.Move(cursor_pic_name_one, syori);
        syori = PictureOps.syori_set();
        syori.PosX = taget_size.x;
        syori.PosY = taget_size.y;
        // 画像の大きさを指定した場所に変更
        PictureOps.Scale(cursor_pic_name_one, syori);
        // 画像の透明度変更
        PictureOps.alpha(cursor_pic_name_one, 200, 0, 0, 0);
        pic_move.cursor_idle(cursor_pic_name_one, 0);
    }


}
