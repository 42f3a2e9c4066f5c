/*
 * Runs the save and load slot menu. sentaku_get scans ./save_data/ and builds one save_data_naiyou
 * per slot, reading each existing file's display title. RunSaveMenu then shows the slots ten to a
 * page and draws the rows, their hit boxes, a background frame, a cursor, scroll arrows and a page
 * counter, looping on key or click input. In save mode, confirming writes SaveData.adv_save_data()
 * to the slot file, rescans and redraws; in load mode, it stores the file path in Result and ends.
 * Every picture sits between layer_no_kiso and max_layer_no, and that whole range is deleted on
 * each page rebuild and on exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
//セーブデータ管理画面
public class adv_save
{
    public int last_save_iti;
    /// <summary>
    /// Passed as box_test_col to every hit box this class draws, both rows and scroll arrows.
    /// </summary>
    public int test_box;
    public float main_waku_y;
    /// <summary>
    /// Set at the start of each RunSaveMenu run to 1000 above the highest existing picture; all
    /// menu layers are derived from it.
    /// </summary>
    public int layer_no_kiso;
    #region 枠設定

    //１つの要素を作るための保存
    public int save_data_su = 50;
    //保存する数
    public string Result = string.Empty;
    public int mozi_size = 10;
    //文字のサイズ
    public float main_whindow_sizu_x = 500;

    public float main_whindow_sizu_y = 30;

    /// <summary>
    /// Overwritten in sentaku_get, which centres the rows in an 800-wide area: (800 - 500) / 2 =
    /// 150.
    /// </summary>
    public float main_zahyou_x = 180;

    /// <summary>
    /// Top edge of the first row; later rows and the grid's bottom edge are found by subtracting
    /// from it.
    /// </summary>
    public float main_zahyou_y = 520;

    /// <summary>
    /// With 1 column and 10 rows, a page holds 10 slots (itikoumoku_saidai); a value of 1 here also
    /// turns up and down keys into single-slot moves.
    /// </summary>
    public int main_koumoku_x = 1;

    public int main_koumoku_y = 10;

    public float main_aida_x = 10;

    /// <summary>
    /// Vertical gap between rows; each row sits 30 + 5 = 35 below the previous one.
    /// </summary>
    public float main_aida_y = 5;

    public float main_waku_x = 10;

    public float FrameSize = 22;
    //枠のサイズ
    #endregion
    /// <summary>
    /// 説明ウィンドウを出すかどうか
    /// </summary>
    public int print_setumei_flag = 1;

    /// <summary>
    /// Prefix of every menu picture name; it is filled from picture.get_pic_name() on the first run
    /// and then reused, so later runs share the same names.
    /// </summary>
    public string sentaku_pic_name_kiso = string.Empty;

    public string sentaku_del_name = string.Empty;

    public string syoki_sentaku_naiyou = string.Empty;
    //項目の初期状態で選択されている内容

    public List<save_data_naiyou> sentaku_list = new List<save_data_naiyou>();

    /// <summary>
    /// Layer step between rows: row n's parts use print_layer_no + 10 * n plus the ko_layer offsets
    /// 1 to 4, so those offsets must stay below this step or rows would overlap.
    /// </summary>
    public int layer_kasaage = 10;

    public int ko_layer_no_haikei = 1;

    public int ko_layer_no_whindow = 2;

    public int ko_layer_no_mozi = 3;

    public int ko_layer_no_box = 4;

    public string ko_name_haikei = "背景";

    public string ko_name_no_mozi = "文字";

    /// <summary>
    /// Appended to a row prefix to form the row's box name, which is also the click target and the
    /// picture the cursor is sized from.
    /// </summary>
    public string ko_name_no_box = "BOX";

    /// <summary>
    /// One slot. not_sentaku_flag 1 greys the row and blocks confirming it, file_name stays empty
    /// when no file exists, and print_titlee is the text shown after the slot number.
    /// </summary>
    public class save_data_naiyou
    {
        public int not_sentaku_flag;

        public string file_name = string.Empty;

        public string data_naiyoue = string.Empty;

        /// <summary>
        /// Kept as the shown title when a saved file has no 表示用データ entry; sentaku_get empties it
        /// for slots with no file.
        /// </summary>
        public string print_titlee = "18/01/03 01:00:02 あいうえおかきくけこ";
    }
    /// <summary>
    /// Builds the per-row name prefix; for example, prefix P and row 3 give P_3_, and the row parts
    /// append 文字 or BOX to it.
    /// </summary>
    public string roop_kiso_pic_name_get(int roop_a)
    {
        return sentaku_pic_name_kiso + "_" + roop_a + "_";
    }
    public void sentaku_get(int load_flag)
    {
        // The list is rebuilt from scratch on each call, so a call made after saving picks up the
        // new file and its title.
        sentaku_list = new List<save_data_naiyou>();
        main_zahyou_x = (800 - main_whindow_sizu_x) / 2;
        //右側に作る為の座標調整
        //調整が入る
        //保存されているデータの
        string filelist = string.Empty;
        string path = "./save_data/";
        // All file names in the folder joined by newlines; each slot's expected name is checked
        // against this string with StringUtil.check instead of opening each file.
        filelist = file_cont.get_file_index(path, "\n");
        DebugLog.Log(string.Format("FILELIST{0}", filelist));

        save_data_naiyou data = new save_data_naiyou();

        string file_path = string.Empty;

        string file_name = string.Empty;
        string searth_name = string.Empty;
        string load = string.Empty;
        string search = string.Empty;
        Dictionary<string, string> naibu_comand = new Dictionary<string, string>();

        //保存出来る個数分のデータを作る
        //保存されているか無いかで変わる
        for (int a = 0; a < save_data_su; a++)
        {
            file_name = get_save_file_name(a);

            file_path = "./save_data/" + file_name;
            data = new save_data_naiyou();
            searth_name = file_name;

            if (StringUtil.check(filelist, searth_name))
            {
                //保存されている
                data.file_name = file_name;
                data.data_naiyoue = file_name;
                // The whole file is loaded and the 表示用データ value is pulled from it; an empty result
                // leaves the default title in place.
                load = SaveData.load_syori(file_path);
                DebugLog.Log(load);
                search = SaveData.get_save_data(ref load, "表示用データ");
                if (search != string.Empty)
                {
                    data.print_titlee = search;
                }
                //表示用の内容を読み込む
            }
            else
            {
                // In load mode, an empty slot is marked unselectable; in save mode, the check
                // below sets every slot back to 0, so any slot can be written.
                if (load_flag == 1)
                {
                    data.not_sentaku_flag = 1;
                }
                data.print_titlee = string.Empty;
            }
            if (load_flag == 0)
            {
                data.not_sentaku_flag = 0;
            }
            sentaku_list.Add(data);
        }
    }
    /// <summary>
    /// load_flag 0 opens the menu for saving and 1 for loading; the coroutine ends with Result set
    /// to キャンセル or, after a load choice, to the chosen file path.
    /// </summary>
    public IEnumerator RunSaveMenu
    (
        int load_flag = 0
    )
    {
        layer_no_kiso = pic_get.max_layer() + 1000;

        sentaku_get(load_flag);

        // Only the first run draws a new prefix, so the names built from it stay the same across
        // runs of this instance.
        if (sentaku_pic_name_kiso == string.Empty)
        {
            sentaku_pic_name_kiso = picture.get_pic_name();
        }

        //削除する画像番号保存用
        if (sentaku_del_name == string.Empty)
        {
            sentaku_del_name = picture.get_del_name();
        }

        List<string> del_pic_name = new List<string>();
        // Slots per page: 1 * 10 = 10.
        int itikoumoku_saidai = main_koumoku_x * main_koumoku_y;
        int data_sum = sentaku_list.Count;
        int data_sum_roop = sentaku_list.Count - 1;
        // Zero-based last page index. With 50 slots this is (50 - 1) / 10 = 4, shown as 5; with an
        // empty list, (0 - 1) / 10 truncates to 0.
        int page_max = (data_sum - 1) / itikoumoku_saidai;
        // The page counter sits right of the rows and one row height above their top: 150 + 500 =
        // 650 and 520 + 30 = 550.
        float page_x = main_zahyou_x + main_whindow_sizu_x;
        float page_y = main_zahyou_y;
        page_y += main_whindow_sizu_y;
        float scroll_migi_x = main_zahyou_x;
        float scroll_hidari_x = main_zahyou_x;
        float scroll_y = main_zahyou_y;

        //スクロールの必要情報
        scroll_migi_x = 0;
        // Right and bottom edges of the full grid. With one 500-wide column, right = 500 + 0 + 150
        // = 650; with ten 30-high rows and 5 gaps, bottom = 520 - 300 - 45 = 175.
        scroll_migi_x += main_whindow_sizu_x * main_koumoku_x;
        scroll_migi_x += main_aida_x * (main_koumoku_x - 1);
        scroll_migi_x += main_zahyou_x;
        scroll_y = 0;
        scroll_y += main_zahyou_y;
        scroll_y -= main_whindow_sizu_y * main_koumoku_y;
        scroll_y -= main_aida_y * (main_koumoku_y - 1);

        //バックスクリーンの最後約､カーソルの状態まで作るための情報
        int layer_no_ura_kasaage = 10;

        int mein_waku_layer_no = 0;
        mein_waku_layer_no = layer_no_kiso + 1;
        // Rows start 10 layers above the base, which leaves base + 1 free for the background
        // frame.
        int print_layer_no = layer_no_kiso + layer_no_ura_kasaage;

        //項目を残すために最大項目数を参照して削除開始layer_noを検索
        int saidai_koumoku_layer_no = itikoumoku_saidai * layer_kasaage;
        // The cursor, scroll and page layers sit above every possible row layer (base + 10 * 10 +
        // 1000, then +20, +30 and +40); max_layer_no adds 1000 more, so the delete range covers
        // all of them, including the arrow's +3 and the page text's +1.
        saidai_koumoku_layer_no += layer_no_kiso;
        saidai_koumoku_layer_no += 1000;
        int setumei_layer_no = saidai_koumoku_layer_no + 10;
        int cursor_layer_no = saidai_koumoku_layer_no + 20;
        int scroll_layer_no = saidai_koumoku_layer_no + 30;
        int page_layer_no = saidai_koumoku_layer_no + 40;

        //削除終了layer_noの検索用
        int max_layer_no = scroll_layer_no + 1000;

        #region 説明部分の座標

        float setumei_x = 400;

        float setumei_y = 40;

        float setumei_saizu_x = 760;

        float setumei_saizu_y = 80;
        #endregion
        // Absolute slot index under the cursor, kept within 0 to data_sum_roop by the wrap checks
        // at the top of the loop.
        int syori_iti = 0;

        int cursor_iti = 0;

        int data_index_iti = 0;

        int data_index_max = data_sum_roop / itikoumoku_saidai;

        // Pending single-slot steps up (ue_roop) or down (sita_roop). While one is positive, each
        // pass turns one step into a 左 or 右 move without drawing or waiting for input; page jumps,
        // column moves and wrap-around all work this way.
        int ue_roop = 0;

        int sita_roop = 0;

        int default_iti = 0;

        int chk_default_iti_flag_max = 0;

        //前ページの確認前に前回選択項目を出す為、
        //初期値で前回項目に合わせる
        if (PlayerPrefs.HasKey("save_iti"))
        {
            // The menu opens by stepping down default_iti slots from slot 0, one per pass, so the
            // cursor lands on the slot last saved to and its page is drawn once it arrives.
            default_iti = PlayerPrefs.GetInt("save_iti");
        }
        sita_roop = default_iti;

        syoki_sentaku_naiyou = string.Empty;

        string key_kekka = string.Empty;

        float cursor_size_x = 0;

        float cursor_size_y = 0;

        float cursor_x = 0;

        float cursor_y = 0;

        int cursor_pivot = 0;

        string cursor_tage_pic_name = string.Empty;

        key_get key_syori = key_get.key();
        // Set to 1 after a save so the next drawn pass rebuilds the page even though the page
        // number has not changed.
        int pic_creae_flag_rerolad = 0;
        int pic_creae_flag = 0;

        //初期ロード時の為に、無効な値を設定

        int old_page_no = data_index_iti - 1;
        // old_page_no starts at -1, which matches no page, so the first drawn pass always builds
        // the pictures.
        int roop_a = 0;
        while (true)
        {
            key_syori.key_kekka = string.Empty;
            key_kekka = string.Empty;
            // Wrap-around. Moving before slot 0 resets to 0 and queues data_sum_roop steps down,
            // ending on the last slot. Moving past the last slot returns straight to 0; for
            // example, from slot 49, pressing right gives 50 > 49, so the cursor goes back to 0.
            if (syori_iti < 0)
            {
                syori_iti = 0;
                sita_roop = data_sum_roop;
                ue_roop = 0;
            }
            else if (syori_iti > data_sum_roop)
            {
                syori_iti = 0;
                sita_roop = 0;
                ue_roop = 0;
            }
            // Steps down stop at the last slot and steps up stop at slot 0, so a page jump never
            // leaves the list.
            if (sita_roop > 0)
            {
                //最後の項目の際に無視する
                if (syori_iti == data_sum_roop)
                {
                    sita_roop = 0;
                }
                else
                {
                    key_kekka = "右";
                    sita_roop -= 1;
                }
            }
            else if (ue_roop > 0)
            {
                //最初の項目の際に無視する
                if (syori_iti == 0)
                {
                    ue_roop = 0;
                }
                else
                {
                    key_kekka = "左";
                    ue_roop -= 1;
                }
            }

            //自動移動中は表示とキー入力を省く
            if (key_kekka == string.Empty)
            {
                //表記作り
                cursor_iti = syori_iti % itikoumoku_saidai;
                // Row within the page and page index; for example, slot 23 gives row 3 on page 2.
                data_index_iti = syori_iti / itikoumoku_saidai;

                //データ作りページが切り替わったか否かで再作成するか?
                if (pic_creae_flag_rerolad == 1)
                {
                    //セーブが消えた場合はリロード
                    pic_creae_flag = 1;
                }
                else
                {
                    //リロード不可の場合
                    //ページが切り替わらない場合は作らない
                    pic_creae_flag = 0;
                    if (old_page_no != data_index_iti)
                    {
                        pic_creae_flag = 1;
                    }
                }
                // The page is recorded before the rebuild decision is used, so staying on the same
                // page on later passes skips the rebuild.
                old_page_no = data_index_iti;
                //リロードが入ってしまうと初期状態でダメなので
                //リロード不可
                pic_creae_flag_rerolad = 0;
                if (pic_creae_flag == 1)
                {
                    // Clears every picture in the menu's layer range, including the cursor, arrows
                    // and page counter, before the page is redrawn.
                    del_pic_name = pic_get.layer_picname(layer_no_kiso, max_layer_no);
                    picture.del_picture(del_pic_name, 0);
                    //削除済みの為、空にしておく
                    del_pic_name = new List<string>();
                }

                //実際に作る
                #region 表記用の座標のリセット
                float itizi_kiso_x = main_zahyou_x;

                float itizi_kiso_y = main_zahyou_y;
                float itizi_kiso_x_zure = 0;

                float itizi_kiso_y_zure = 0;
                #endregion
                // A fresh click-box table is made on each drawn pass; rows are keyed by their row
                // index and the arrows by their layer numbers.
                var click_box_oya = key_syori.click_box_list_oya();

                //ページ切替で画像を作ったり消したりしない処理のため
                #region gui関係
                //横幅最大値
                float gyou_y_size_max = 0;

                string roop_kiso_pic_name;
                int roop_kiso_layer_no;

                int roop_layer_no;

                string roop_pic_name;
                if (pic_creae_flag == 1)
                {
                    PictureOps.EffectSettings print_syori;
                    // Stops at the end of the list, so a partial last page draws fewer rows;
                    // roop_a is then the number of rows drawn, which the frame size below depends
                    // on.
                    for (roop_a = 0; roop_a < itikoumoku_saidai; roop_a++)
                    {
                        //存在しない選択状況になっていたらループが終わる
                        int data_index = data_index_iti * itikoumoku_saidai;
                        data_index += roop_a;

                        if (data_index >= data_sum)
                        {
                            break;
                        }
                        //ここから作る場所排他的な関係
                        roop_kiso_pic_name = roop_kiso_pic_name_get(roop_a);

                        // Each row gets its own block of 10 layers, for example row 2 at
                        // print_layer_no + 20 to + 24.
                        roop_kiso_layer_no = print_layer_no;
                        roop_kiso_layer_no += layer_kasaage * roop_a;

                        //画像内容作り
                        roop_layer_no = 0;
                        #region 画像内容作り
                        {
                            //文字列の設定
                            {
                                float x, y, z;
                                int pivot = 1;
                                x = itizi_kiso_x + itizi_kiso_x_zure;
                                y = itizi_kiso_y - itizi_kiso_y_zure;
                                int sizu = pivot;
                                z = y;
                                // The text sits 5 below the box's top edge, so it falls inside the
                                // box.
                                z -= 5;
                                roop_pic_name = roop_kiso_pic_name;
                                roop_pic_name += ko_name_no_mozi;
                                roop_layer_no = roop_kiso_layer_no + ko_layer_no_mozi;

                                //表示文字列作り
                                string mozi_naiyou = sentaku_list[data_index].print_titlee;
                                // The 1-based slot number is run through StringUtil.PadToLength
                                // with "50" and a space, then joined to the title with a colon.
                                mozi_naiyou = StringUtil.PadToLength(string.Format("{0}", data_index + 1), "50", " ")
                                    + ":" + mozi_naiyou;
                                picture.text_print(roop_pic_name, mozi_naiyou, roop_layer_no);

                                picture.ch_pivot(roop_pic_name, sizu);
                                print_syori = PictureOps.syori_set();
                                print_syori.PosX = x;
                                print_syori.PosY = z;
                                PictureOps.Move(roop_pic_name, print_syori);
                            }

                            //選択済みの場合の色を変更
                            if (sentaku_list[data_index].not_sentaku_flag == 1)
                            {
                                print_syori = PictureOps.syori_set();

                                //通常色を参照して色を作成
                                //どの色でもいけるよう
                                Color tujyou_col = pic_get.GetColor255(roop_pic_name, 1);
                                print_syori.RedValue = tujyou_col.r;
                                print_syori.GreenValue = tujyou_col.g;
                                print_syori.BlueValue = tujyou_col.b;

                                //通常色とは違う色に変更
                                print_syori.RedValue = 122;
                                // Unselectable rows are recoloured to grey 122, 122, 122, whatever
                                // their normal colour is.
                                print_syori.GreenValue = 122;
                                print_syori.BlueValue = 122;
                                PictureOps.color(roop_pic_name, print_syori);
                            }

                            //壁作り用情報設定
                            float size_x = main_whindow_sizu_x + 20;

                            // The box is 20 wider than the row width (520) and one row height
                            // tall, and its top-left position is the same point the text is offset
                            // from.
                            float size_y = main_whindow_sizu_y;
                            {
                                float x, y;
                                int pivot = 1;
                                x = itizi_kiso_x + itizi_kiso_x_zure;
                                y = itizi_kiso_y - itizi_kiso_y_zure;
                                roop_pic_name = roop_kiso_pic_name;
                                roop_pic_name += ko_name_no_box;
                                roop_layer_no = roop_kiso_layer_no + ko_layer_no_box;

                                dorrow.pic_dorrow_set zukei_set = dorrow.dorrow_set();

                                zukei_set.x = x;
                                zukei_set.y = y;
                                zukei_set.size_x = size_x;
                                zukei_set.size_y = size_y;
                                zukei_set.pivot = pivot;
                                zukei_set.box_test_col = test_box;

#pragma warning disable CS0612 // 型またはメンバーが旧型式です

                                // The box is the row's click target and the picture the cursor is
                                // sized from; it is drawn with dorrow.pic_box, a member marked
                                // obsolete, hence the suppressed warning.
                                dorrow.pic_box(roop_pic_name, zukei_set, roop_layer_no, 10);
#pragma warning restore CS0612 // 型またはメンバーが旧型式です

                            }
                            //コンポーネントの初期化
                            //壁作り用情報
                            //改行
                            int gyou_saizu = 0;

                            //横幅最大値
                            gyou_saizu = roop_a % main_koumoku_x;
                            // gyou_saizu is computed, but only the y offset advances, by 30 + 5 =
                            // 35 per row, and the x offset goes back to 0, so the rows stack in
                            // one column.
                            gyou_saizu += 1;
                            //次行き
                            itizi_kiso_y_zure += main_whindow_sizu_y;
                            itizi_kiso_y_zure += main_aida_y;

                            //左端にする
                            itizi_kiso_x_zure = 0;

                        }
                        #endregion

                    }

                    //項目全体の後ろ枠
                    string waku_name = sentaku_pic_name_kiso + "_後ろ枠";
                    float waku_x, waku_y;
                    float waku_size_x = 0;
                    float waku_size_y = 0;
                    waku_x = main_zahyou_x;
                    waku_x -= 20;
                    // The frame's top is 10 above the first row and its left edge 20 before it, so
                    // it encloses the boxes.
                    waku_y = main_zahyou_y;
                    waku_y += 10;
                    int yoko_su = GameUtility.ClampUpper(roop_a, main_koumoku_x);
                    // Rows drawn on this page; for example, 10 rows give (10 - 1) / 1 + 1 = 10, so
                    // the bottom is 520 - 300 - 45 - 10 = 165 and the height is 530 - 165 = 365.
                    int tate_su = (roop_a - 1) / main_koumoku_x + 1;
                    float migi_x = main_zahyou_x;
                    float sita_y = main_zahyou_y;
                    migi_x += yoko_su * main_whindow_sizu_x;
                    migi_x += (yoko_su - 1) * main_aida_x;
                    migi_x += 40;
                    sita_y -= tate_su * main_whindow_sizu_y;
                    sita_y -= (tate_su - 1) * main_aida_y;
                    sita_y -= 10;
                    waku_size_x = migi_x - waku_x;
                    waku_size_y = waku_y - sita_y;
                    picture.waku_print(waku_name, mein_waku_layer_no, 0);
                    print_syori = PictureOps.syori_set();
                    print_syori.PosX = waku_x;
                    print_syori.PosY = waku_y;
                    PictureOps.Move(waku_name, print_syori);
                    print_syori = PictureOps.syori_set();
                    print_syori.PosX = waku_size_x;
                    print_syori.PosY = waku_size_y;
                    PictureOps.Scale(waku_name, print_syori);
                    print_syori = PictureOps.syori_set();
                    print_syori.RedValue = 200;
                    print_syori.GreenValue = 200;
                    print_syori.BlueValue = 200;
                    print_syori.AlphaValue = 200;
                    PictureOps.color(waku_name, print_syori);
                    // The same settings give both colour and alpha 200, so the frame is a light
                    // grey that lets what is behind it show through.
                    PictureOps.alpha(waku_name, print_syori);
                    picture.ch_pivot(waku_name, 1);
                }
                #endregion
                // Runs on every drawn pass, not only on rebuilds, because each row's click and
                // hover action depends on the current cursor row.
                for (roop_a = 0; roop_a < itikoumoku_saidai; roop_a++)
                {
                    //存在しない選択状況になっていたらループが終わる
                    int data_index = data_index_iti * itikoumoku_saidai;
                    data_index += roop_a;

                    if (data_index >= data_sum)
                    {
                        break;
                    }
                    //ここから作る場所排他的な関係

                    roop_kiso_pic_name = roop_kiso_pic_name_get(roop_a);

                    roop_kiso_layer_no = print_layer_no;
                    roop_kiso_layer_no += layer_kasaage * roop_a;

                    //画像内容作り
                    roop_layer_no = 0;
                    #region クリック部分の設定
                    {
                        roop_pic_name = roop_kiso_pic_name;
                        roop_pic_name += ko_name_no_box;
                        //クリック位置設定
                        var box_ko = key_syori.click_box_list_ko();
                        box_ko["配列NO"] = roop_pic_name;
                        box_ko["右クリック"] = string.Empty;
                        // roop_layer_no is 0 at this point, so every row box is given priority 0.
                        box_ko["優先順位"] = string.Format("{0}", roop_layer_no);

                        //カーソル位置からずれていたら算出する
                        int roop_sa = roop_a - cursor_iti;
                        // The cursor row confirms on left click unless it is unselectable. Other
                        // rows send 左_n or 右_n on hover, where n is their distance from the
                        // cursor, so hovering row 7 while the cursor is on row 2 gives 右_5, a
                        // five-slot move.
                        if (roop_sa == 0)
                        {
                            box_ko["左クリック"] = string.Empty;
                            if (sentaku_list[data_index].not_sentaku_flag > 0)
                            {

                            }
                            else
                            {
                                box_ko["左クリック"] = "決定";
                            }

                            box_ko["マウス重ね"] = string.Empty;
                        }
                        else if (roop_sa < 0)
                        {
                            roop_sa *= -1;
                            box_ko["左クリック"] = string.Empty;

                            box_ko["マウス重ね"] = string.Format("左_{0}", roop_sa);
                        }
                        else
                        {
                            box_ko["左クリック"] = string.Empty;
                            box_ko["マウス重ね"] = string.Format("右_{0}", roop_sa);
                        }
                        // Keyed by row index 0 to 9.
                        click_box_oya.Add(roop_a, box_ko);
                    }
                    #endregion
                }
                //カーソル合わせ
                {
                    //カーソル設定用にあらかじめ取得
                    cursor_tage_pic_name = roop_kiso_pic_name_get(cursor_iti);
                    cursor_tage_pic_name += ko_name_no_box;

                    // The cursor is fitted to the current row's box, using the positions pic_get
                    // reports for that picture; pic_cursor_box reads them again itself.
                    Vector2 win_hidariue = pic_get.GetPosition(cursor_tage_pic_name, 1);

                    Vector2 win_migisita = pic_get.GetPosition(cursor_tage_pic_name, 3);

                    cursor_size_x = win_migisita.x - win_hidariue.x;
                    cursor_size_y = win_hidariue.y - win_migisita.y;

                    pic_cursor_box(cursor_tage_pic_name, cursor_layer_no, sentaku_pic_name_kiso);
                }

                float keisan_scroll_y = 0;
                //スクロール矢印の処理
                {
                    // Vertical middle of the grid, where the scroll arrows are aimed: 520 - (520 -
                    // 175) / 2 = 347.5.
                    keisan_scroll_y = main_zahyou_y - scroll_y;
                    keisan_scroll_y /= 2;
                    keisan_scroll_y = main_zahyou_y - keisan_scroll_y;
                    // Must run after the background frame exists, since the arrows are placed from
                    // its corners; on passes without a rebuild, the frame from the earlier pass is
                    // read.
                    DrawScrollArrows(data_index_iti, page_max, scroll_layer_no, scroll_hidari_x, scroll_migi_x, keisan_scroll_y, pic_creae_flag, ref click_box_oya);
                }

                //ページ数表記
                {
                    pic_page(data_index_iti, page_max, page_layer_no, page_x, page_y);
                }
                key_syori.get_key_type();
                // Waits for a key or click; clicks are resolved through click_box_oya, whose
                // actions come back as key_kekka strings such as 決定, 右_5 or ページ移動_1.
                yield return key_syori.get(click_box_oya);
                key_kekka = key_syori.key_kekka;
                key_syori.key_kekka = string.Empty;
            }
            if (StringUtil.check(key_kekka, "上") == true)
            {
                // With a single column, up and down become one-slot moves; with more columns, they
                // queue main_koumoku_x single steps, one row of the grid.
                if (main_koumoku_x == 1)
                {
                    key_kekka = "左";
                }
                else
                {
                    ue_roop = main_koumoku_x;
                }
            }
            else if (StringUtil.check(key_kekka, "下") == true)
            {
                if (main_koumoku_x == 1)
                {
                    key_kekka = "右";
                }
                else
                {
                    sita_roop = main_koumoku_x;
                }
            }

            //移動系

            if (StringUtil.check(key_kekka, "左") == true)
            {
                // Reads the count after 左_ from a hover result; GameUtility.ClampLower with 1
                // gives the plain 左 key, which carries no count, a one-slot move.
                int kati = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "左_"));
                kati = GameUtility.ClampLower(kati, 1);
                syori_iti -= kati;
            }
            else if (StringUtil.check(key_kekka, "右") == true)
            {
                int kati = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "右_"));
                kati = GameUtility.ClampLower(kati, 1);
                syori_iti += kati;
            }

            //エンター系

            if (StringUtil.check(key_kekka, "決定") == true)
            {
                //保存時はセーブできなくなるように遷移に仕込む
                if (load_flag == 1)
                {

                    // In load mode, confirming an unselectable slot does nothing and the menu
                    // stays open; otherwise, the full path goes into Result and the loop ends.
                    if (sentaku_list[syori_iti].not_sentaku_flag > 0)
                    {

                    }
                    else
                    {
                        Result = "./save_data/" + sentaku_list[syori_iti].file_name;
                        break;
                    }
                }
                else
                {
                    //セーブデータ作り
                    //file名取得
                    string file_name = "./save_data/" + get_save_file_name(syori_iti);
                    // Save mode writes the current game data to save<n>.saf, rescans so the new
                    // title shows, forces a rebuild of the same page, and stores the slot under
                    // save_iti so the next opening starts there.
                    string file_data = SaveData.adv_save_data();
                    SaveData.save_syori(file_name, file_data);
                    sentaku_get(load_flag);
                    pic_creae_flag_rerolad = 1;
                    //取得したファイルをセーブ
                    PlayerPrefs.SetInt("save_iti", syori_iti);
                }
                // Skips the page-move check for this pass; since key_kekka is empty on the next
                // pass, the menu redraws and waits again.
                continue;
            }
            else if (StringUtil.check(key_kekka, "キャンセル") == true)
            {
                // Cancel ends the loop in both modes.
                Result = "キャンセル";
                break;
            }
            //サブキー処理
            else if (StringUtil.check(key_kekka, "サブキー") == true)
            {
                // Result is set to ページ移動 here, but the loop goes on, so a later confirm or cancel
                // replaces it.
                Result = "ページ移動";
            }

            //ページ移動はループ毎に初期化して使う
            if (StringUtil.check(key_kekka, "ページ移動") == true)
            {
                // The arrows send ページ移動_1 or ページ移動_-1, and the sign picks the direction. A page
                // move queues 10 single steps, so from slot 3 the next page walks to slot 13; the
                // step limits above stop it at the list's ends.
                int page_kati = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "ページ移動_"));
                if (page_kati > 0)
                {
                    sita_roop = itikoumoku_saidai;
                }
                else if (page_kati < 0)
                {
                    ue_roop = itikoumoku_saidai;
                }
            }
        }

        //終了関係
        {
            //ロード前遷移の際
            del_pic_name = pic_get.layer_picname(layer_no_kiso, max_layer_no);
            // Deletes the whole menu layer range, then yields once more, so the removal has a
            // frame to take effect before the caller resumes.
            picture.del_picture(del_pic_name, 0);

            yield return null;
        }

    }
    /// <summary>
    /// スクロールの矢印出力
    /// </summary>
    /// <param name="page_no_now">
    /// 現在ページ数
    /// </param>
    /// <param name="page_max">
    /// 最大ページ
    /// </param>
    public void DrawScrollArrows
    (
        int page_no_now,
        int page_max,
        int layer_no,
        float hidari_max,
        float migi_max,
        float y_zahyou,
        int pic_creae_flag,
        ref Dictionary<int, Dictionary<string, string>> click_box_oya
    )
    {
        // Draws the previous-page arrow unless on the first page and the next-page arrow unless on
        // the last. Each arrow is a frame, a hit box and a ＜ or ＞ text on layers layer_no to
        // layer_no + 2. Pictures are made only when pic_creae_flag is 1, but the click boxes are
        // added to click_box_oya on every call, because the caller rebuilds that table each pass.
        string name_kiso = string.Empty;

        int kousin_layer;

        PictureOps.EffectSettings syori_set;

        //枠と文字の内部表記
        #region 枠設定
        int size_x = 75;
        int size_y = 75;
        #endregion

        {
            kousin_layer = layer_no;
            int pivot = 0;
        }

        int hidari_layer_no;

        int migi_layer_no;

        //枠内部表記
        //座標はここで作る
        string hidari_pic_name;

        string hidari_box_name;

        //枠内部表記
        //座標はここで作る
        string migi_pic_name;

        string migi_box_name;

        //クリック関係作る関係
        key_get key_syori = key_get.key();
        Dictionary<string, string> box_ko;

        //保存用
        pic_move.idou_set move_syori;

        string taget_pic_name = sentaku_pic_name_kiso + "_後ろ枠";

        // Two corners (3 and 4) of the rows' background frame; the left arrow is placed from
        // corner 4 and the right arrow from corner 3.
        Vector2 migisita = pic_get.GetPosition(taget_pic_name, 3);
        Vector2 hidariue = pic_get.GetPosition(taget_pic_name, 4);

        {

            {
                name_kiso = sentaku_pic_name_kiso + "_スクロール_左";
                // No left arrow on page 0, so a previous-page move is never offered there.
                if (page_no_now == 0)
                {
                }
                else
                {
                    //枠移動
                    {
                        string box_name = name_kiso + "_box";
                        string mozi_name = name_kiso + "_文字";
                        string juu_win_name = name_kiso + "_枠";
                        if (pic_creae_flag == 1)
                        {
                            int layer_no_kiso;
                            float x, y;
                            int juu_waku_haba = 70
                                , juu_waku_taka = 44;
                            x = hidariue.x;
                            y = hidariue.y;

                            // The left arrow frame sits 30 left of and 20 below corner 4, and is
                            // 70 by 44.
                            x -= 30;
                            y -= 20;
                            layer_no_kiso = layer_no;
                            picture.waku_print(juu_win_name, layer_no_kiso, 0);
                            syori_set = PictureOps.syori_set();
                            syori_set.PosX = x;
                            syori_set.PosY = y;
                            PictureOps.Move(juu_win_name, syori_set);
                            syori_set = PictureOps.syori_set();
                            syori_set.PosX = juu_waku_haba;
                            syori_set.PosY = juu_waku_taka;
                            PictureOps.Scale(juu_win_name, syori_set);
                            picture.ch_pivot(juu_win_name, 1);

                            //box renew
                            layer_no_kiso = layer_no + 1;
#pragma warning disable CS0612 // 型またはメンバーが旧型式です
                            dorrow.pic_dorrow_set zukei_set = dorrow.dorrow_set();
#pragma warning restore CS0612 // 型またはメンバーが旧型式です

                            zukei_set.x = x;
                            zukei_set.y = y;
                            // The hit box takes the frame's scaled size, 70 by 44, which is still
                            // held in syori_set from the Scale call.
                            zukei_set.size_x = syori_set.PosX;
                            zukei_set.size_y = syori_set.PosY;
                            zukei_set.pivot = 1;
                            zukei_set.box_test_col = test_box;
#pragma warning disable CS0612 // 型またはメンバーが旧型式です
                            dorrow.pic_box(box_name, zukei_set, layer_no_kiso, 10);
#pragma warning restore CS0612 // 型またはメンバーが旧型式です

                            //mozi作る
                            layer_no_kiso = layer_no + 2;
                            string mozi_print = string.Empty;
                            mozi_print = "＜";
                            Vector2 win_size = pic_get.GetSize(juu_win_name);
                            // The arrow text uses pivot 0 and is moved by half the frame size
                            // reported by pic_get.GetSize, which centres it on the frame.
                            x = x + (win_size.x / 2);
                            y = y - (win_size.y / 2);
                            picture.text_print(mozi_name, mozi_print, layer_no_kiso);
                            picture.ch_pivot(mozi_name, 0);
                            syori_set = PictureOps.syori_set();
                            syori_set.PosX = x;
                            syori_set.PosY = y;
                            PictureOps.Move(mozi_name, syori_set);
                            syori_set.PosX = 200;
                            syori_set.PosY = 200;
                            PictureOps.Scale(mozi_name, syori_set);

                        }

                        box_ko = key_syori.click_box_list_ko();
                        box_ko["配列NO"] = box_name;
                        box_ko["右クリック"] = string.Empty;
                        box_ko["優先順位"] = string.Format("{0}", layer_no);
                        box_ko["左クリック"] = "ページ移動_-1";
                        box_ko["マウス重ね"] = string.Empty;
                        // Keyed by layer_no, while the right arrow uses layer_no + 3, so both can
                        // be added without a duplicate key.
                        click_box_oya.Add(layer_no, box_ko);

                    }

                }
                hidari_layer_no = layer_no;
                hidari_pic_name = name_kiso;

                hidari_box_name = hidari_pic_name + "_box";
            }

            {
                name_kiso = sentaku_pic_name_kiso + "_スクロール_右";
                // On the last page, the picture named by the bare prefix is deleted and no click
                // box is added, so no next-page move is offered.
                if (page_no_now == page_max)
                {
                    //最大ページの場合は表示をなくす
                    picture.del_picture(name_kiso);
                }
                else
                {
                    //枠移動左との違いは検索場所が違う事
                    {
                        string box_name = name_kiso + "_box";
                        string mozi_name = name_kiso + "_文字";
                        string juu_win_name = name_kiso + "_枠";
                        if (pic_creae_flag == 1)
                        {

                            float x, y;
                            int juu_waku_haba = 70
                                , juu_waku_taka = 44;
                            x = migisita.x;
                            y = migisita.y;

                            // The right arrow is placed 20 left of and 20 below corner 3, with the
                            // same 70 by 44 size as the left arrow.
                            x -= 20;
                            y -= 20;
                            kousin_layer = layer_no;
                            picture.waku_print(juu_win_name, kousin_layer, 0);
                            syori_set = PictureOps.syori_set();
                            syori_set.PosX = x;
                            syori_set.PosY = y;
                            PictureOps.Move(juu_win_name, syori_set);
                            syori_set = PictureOps.syori_set();
                            syori_set.PosX = juu_waku_haba;
                            syori_set.PosY = juu_waku_taka;
                            PictureOps.Scale(juu_win_name, syori_set);
                            picture.ch_pivot(juu_win_name, 1);

                            //renew
                            kousin_layer = layer_no + 1;
#pragma warning disable CS0612 // 型またはメンバーが旧型式です
                            dorrow.pic_dorrow_set zukei_set = dorrow.dorrow_set();
#pragma warning restore CS0612 // 型またはメンバーが旧型式です

                            zukei_set.x = x;
                            zukei_set.y = y;
                            zukei_set.size_x = syori_set.PosX;
                            zukei_set.size_y = syori_set.PosY;
                            zukei_set.pivot = 1;
                            zukei_set.box_test_col = test_box;
#pragma warning disable CS0612 // 型またはメンバーが旧型式です
                            dorrow.pic_box(box_name, zukei_set, kousin_layer, 10);
#pragma warning restore CS0612 // 型またはメンバーが旧型式です

                            kousin_layer = layer_no + 2;
                            string mozi_print = string.Empty;
                            mozi_print = "＞";
                            Vector2 win_size = pic_get.GetSize(juu_win_name);
                            x = x + (win_size.x / 2);
                            y = y - (win_size.y / 2);
                            picture.text_print(mozi_name, mozi_print, kousin_layer);
                            picture.ch_pivot(mozi_name, 0);
                            syori_set = PictureOps.syori_set();
                            syori_set.PosX = x;
                            syori_set.PosY = y;
                            PictureOps.Move(mozi_name, syori_set);
                            syori_set.PosX = 200;
                            syori_set.PosY = 200;
                            PictureOps.Scale(mozi_name, syori_set);
                        }
                        box_ko = key_syori.click_box_list_ko();
                        box_ko["配列NO"] = box_name;
                        box_ko["右クリック"] = string.Empty;
                        // Priority and key are layer_no + 3, one above the layers of this arrow's
                        // own pictures.
                        box_ko["優先順位"] = string.Format("{0}", layer_no + 3);
                        box_ko["左クリック"] = "ページ移動_1";
                        box_ko["マウス重ね"] = string.Empty;
                        click_box_oya.Add(layer_no + 3, box_ko);
                    }
                }
                migi_layer_no = layer_no + 3;
                migi_pic_name = name_kiso;

                migi_box_name = migi_pic_name + "_box";
            }
        }
    }
    /// <summary>
    /// ページ数表記
    /// </summary>
    public void pic_page
    (
        int page_no_now,
        int page_max,
        int layer_no,
        float tyuou_x,
        float tyuou_y
    )
    {

        //表示画像と枠は固定
        string display_window = "ページ表記＿ウィンドウ";
        // Draws the page counter as current over total, both 1-based, so page index 2 with
        // page_max 4 shows 3/5. The text is drawn first so that its measured width can size the
        // frame.
        string display_mozi = "ページ表記＿文字";
        string print_mozi = string.Empty;
        //ページ数作り

        print_mozi += StringUtil.PadToLength(string.Format("{0}", page_no_now + 1)
            , string.Format("{0}", page_max + 1), " ");
        print_mozi += string.Format("/{0}", page_max + 1);

        {
            int kousin_layer = layer_no;
            PictureOps.EffectSettings syori_set;

            float x, y, z;
            int pivot = 0;
            x = tyuou_x;
            y = tyuou_y;

            //文字描画
            kousin_layer = layer_no + 1;
            // y is reused to hold tyuou_x, so both the text and the frame are moved to (tyuou_x,
            // tyuou_y).
            y = x;
            z = tyuou_y;
            picture.text_print(display_mozi, print_mozi, kousin_layer);
            picture.ch_pivot(display_mozi, pivot);
            syori_set = PictureOps.syori_set();
            syori_set.PosX = y;
            syori_set.PosY = z;
            PictureOps.Move(display_mozi, syori_set);
            // Read after the text is drawn, so the frame can follow the text's actual width.
            Vector2 win_size = pic_get.GetSize(display_mozi);
            kousin_layer = layer_no;
            float size_x = main_whindow_sizu_x;
            float size_y = main_whindow_sizu_y;
            y = x;
            z = tyuou_y;
            picture.waku_print(display_window, kousin_layer, 0);
            syori_set = PictureOps.syori_set();
            syori_set.PosX = y;
            syori_set.PosY = z;
            PictureOps.Move(display_window, syori_set);
            syori_set = PictureOps.syori_set();
            syori_set.PosX = size_x;
            // The frame width becomes the text width plus 30, replacing the row width set on the
            // line above; the height stays one row height.
            syori_set.PosX = win_size.x + 20 + 10;
            syori_set.PosY = size_y;
            PictureOps.Scale(display_window, syori_set);
            picture.ch_pivot(display_window, pivot);
        }
    }

    /// <summary>
    /// Draws one cursor picture over the target: it is moved to the target's corner 1, scaled to
    /// the target's size from pic_get.GetSize, set to alpha 200, and started on
    /// pic_move.cursor_idle. Its name depends only on the prefix, so each redraw reuses the same
    /// name.
    /// </summary>
    public void pic_cursor_box(string taget_pic_name, int layer_no, string sentaku_pic_name_kiso)
    {
        string cursor_name = string.Empty;

        PictureOps.EffectSettings syori_set;
        int kousin_layer = layer_no;
        Vector2 left_zahyou = pic_get.GetPosition(taget_pic_name, 1);
        Vector2 box_saizu = pic_get.GetSize(taget_pic_name);

        //カーソル作り
        {
            cursor_name = sentaku_pic_name_kiso + "_カーソル_左上";
            kousin_layer = layer_no;
            picture.pic_cursor(cursor_name, 0, kousin_layer);
            picture.ch_pivot(cursor_name, 1);
            syori_set = PictureOps.syori_set();
            syori_set.PosX = left_zahyou.x;
            syori_set.PosY = left_zahyou.y;
            PictureOps.Move(cursor_name, syori_set);
            syori_set = PictureOps.syori_set();
            syori_set.PosX = box_saizu.x;
            syori_set.PosY = box_saizu.y;
            PictureOps.Scale(cursor_name, syori_set);
            PictureOps.alpha(cursor_name, 200);
            pic_move.cursor_idle(cursor_name, 0);
        }
    }

    public string get_save_file_name(int renban)
    {
        // Slot n maps to save{n}.saf; n is the 0-based slot index, while the menu shows n + 1.
        string juu_file_name = string.Format("save{0}", renban) + GameConstants.SaveConstants.kakutyousi;

        return juu_file_name;
    }
}
