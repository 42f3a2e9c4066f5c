/*
 * Keeps a message history and shows it as a scrollable overlay. kakunou stores each line with its
 * speaker name and voice file in the static all_log, which grows to max_log entries and then
 * overwrites the oldest slot as a ring, while now_log tracks where the newest entry sits. print
 * reads that buffer newest first, draws a dark backdrop plus one text picture and one box per
 * entry, and registers the boxes as click areas. It then loops on key input: voice clicks play the
 * file, hovering moves a highlight, "上" and "下" results scroll every picture, and "キャンセル" ends the
 * loop and deletes everything it drew.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class text_log : MonoBehaviour
{

    public static List<Dictionary<string, string>> all_log = new List<Dictionary<string, string>>();
    /// <summary>
    /// While the log is filling, this is the entry count (the next free slot) capped at max_log -
    /// 1. Once the log is full, it is the index of the newest entry. print depends on this
    /// difference.
    /// </summary>
    public static int now_log = 0;

    public static int max_log = 100;

    static public void kakunou(string msg, string name = "", string onsei = "")
    {
        var kaki = new Dictionary<string, string>();
        // Only one final newline is removed before storing.
        if (StringUtil.EndsWithText(msg, "\n") == true) { msg = StringUtil.TrimLastNewline(msg); }
        kaki.Add("会話", msg);
        kaki.Add("名前", name);
        kaki.Add("音声", onsei);
        // When full, now_log steps forward with wrap-around and that slot, which holds the oldest
        // entry, is overwritten. With max_log 100 and now_log 99, loop_su gives 0.
        if (max_log <= all_log.Count)
        {
            //最大量を超えてたら
            now_log = GameUtility.loop_su(now_log, 1, 0, max_log - 1);
            all_log[now_log] = kaki;
        }
        else
        {
            all_log.Add(kaki);
            // The first entry goes to index 0 and now_log becomes 1. The 100th goes to index 99
            // and now_log stays 99, which is also the newest index when the full branch first
            // runs.
            now_log = GameUtility.ClampUpper(now_log + 1, max_log - 1);
        }
    }



    static public IEnumerator print(int iti = 0)
    {
        int now_iti = 0;
        // Picks the newest index: now_log itself when full, now_log - 1 while filling. An empty
        // log gives -1 here, but the loop below then runs zero times.
        if (max_log <= all_log.Count)
        {
            //最大量を超えてたら
            now_iti = now_log;
        }
        else
        {
            now_iti = now_log - 1;
        }


        // Number of entries to draw: the smaller of max_log and the stored count.
        int roop_su = GameUtility.ClampUpper(max_log, all_log.Count);
        // Layers start 1000 above max_layer(). The backdrop sits at +10 and the first entry at
        // +20, each later entry is 10 higher, and each box is one above its text.
        int kiso_layer_no = pic_get.max_layer() + (1000);
        int haikei_layer_no = kiso_layer_no + 10;
        int now_kiso_layer_no = haikei_layer_no + 10;
        int layer_no_kasaage = 10;
        int sukuro_su = 0;

        float haba_y = 20;
        float now_hyouzi_x = 40;
        float now_hyouzi_y = 140;

        //表示したd：pic_nameーーー
        var print_pic_name = new List<string>();
        string kuroi_hai_name = "text_log_背景黒かけ";

        var set2 = dorrow.dorrow_set();
        set2.x = 0;
        set2.y = 0;
        set2.size_x = 800;
        set2.size_y = 600;
        set2.pivot = 4;

        //下地黒かけ
        dorrow.pic_box(kuroi_hai_name, set2, haikei_layer_no);
        // The backdrop is an 800x600 box made black at alpha 200. It is kept out of
        // print_pic_name, so scrolling never moves it.
        PictureOps.alpha(kuroi_hai_name, 200);
        PictureOps.color(kuroi_hai_name, 0, 0, 0);
        int test_box = 0;
        key_get key = key_get.key();
        string key_type = key.get_key_type();
        var click_box_oya_list = key.click_box_list_oya();
        //上にあげる量を記憶させる。
        var zyouge_idou_list = new List<float>();

        PictureOps.EffectSettings zurasi_you_syori = PictureOps.syori_set();
        zurasi_you_syori.itizi_type = 0;
        zurasi_you_syori.type = 1;

        string roop_kiso_pic_name = "ログ表示";
        for (int i = 0; i < roop_su; i++)
        {
            DebugLog.Log(String.Format("itiiti{0}", now_iti));
            string pur = all_log[now_iti]["会話"];
            string namee = all_log[now_iti]["名前"];
            string onsei_file = all_log[now_iti]["音声"];
            string roop_pic_name = roop_kiso_pic_name;
            roop_pic_name += "_文字_";
            roop_pic_name += string.Format("{0}", now_iti);
            string mozi_pic_name = roop_pic_name;
            int roop_layer_no = now_kiso_layer_no;
            // A speaker name is added as a first line "[name]".
            if (namee != string.Empty)
            {
                //先頭に名前を追加
                pur = string.Format("[{0}]\n", namee) + pur;
            }
            //文章の表示
            sukuro_su = StringUtil.count(pur, "\n");

            picture.text_print(roop_pic_name, pur, roop_layer_no);
            print_pic_name.Add(roop_pic_name);

            picture.ch_pivot(roop_pic_name, 1);
            PictureOps.EffectSettings mozi_syori = PictureOps.syori_set();
            mozi_syori.PosX = now_hyouzi_x;
            mozi_syori.PosY = now_hyouzi_y;
            PictureOps.Move(roop_pic_name, mozi_syori);

            // The box takes the rendered text size, so its click area covers the whole message.
            var mozisaizu = pic_get.GetSize(roop_pic_name, 0);
            float box_haba = mozisaizu.x;
            float box_takasa = mozisaizu.y;
            float x_hyouzi_pro = now_hyouzi_x;
            float y_hyouzi_pro = now_hyouzi_y;
            roop_pic_name = roop_kiso_pic_name;
            roop_pic_name += "_ボックス_";
            roop_pic_name += string.Format("{0}", now_iti);
            string zukei_pic_name = roop_pic_name;
            roop_layer_no = now_kiso_layer_no + 1;

            var zukei_set = dorrow.dorrow_set();
            zukei_set.x = x_hyouzi_pro;
            zukei_set.y = y_hyouzi_pro;
            zukei_set.size_x = box_haba;
            zukei_set.size_y = box_takasa;
            zukei_set.pivot = 1;
            zukei_set.box_test_col = test_box;
            dorrow.pic_box(roop_pic_name, zukei_set, roop_layer_no);

            print_pic_name.Add(roop_pic_name);
            Dictionary<string, string> done_ko = key.click_box_list_ko();
            done_ko["配列NO"] = roop_pic_name;
            done_ko["右クリック"] = string.Empty;
            done_ko["優先順位"] = string.Format("{0}", roop_layer_no);
            if (onsei_file != string.Empty)
            {
                done_ko["左クリック"] = string.Format("クリック音声_{0}", onsei_file);
                done_ko["マウス重ね"] = string.Format("マウス対象_{0}", roop_pic_name);
            }
            click_box_oya_list.Add(now_iti, done_ko);

            //上げる量の確保
            float zurasi = 0;
            // Each entry stores an offset for scrolling: 0 for the newest, otherwise its box
            // height plus haba_y / 4 (5). Heights 30, 40 and 60 give offsets [0, 45, 65].
            if (i == 0)
            {
                zurasi = 0;
            }
            else
            {
                zurasi = box_takasa;
                                    //文章の下と前、ボタンの分足りない可能性があるので、ずらす。
                if (namee == string.Empty)
                {
                    zurasi += (haba_y / 4);
                }
                else
                {
                    zurasi += (haba_y / 4);
                }
            }



            now_hyouzi_y += zurasi;
            zyouge_idou_list.Add(zurasi);
            //移動実処理
            zurasi_you_syori.PosY = zurasi;
            // Text and box get the same move so they stay aligned.
            PictureOps.Move(mozi_pic_name, zurasi_you_syori);
            PictureOps.Move(zukei_pic_name, zurasi_you_syori);


            //移動処理開始下かちらから見るので、１引いた順番
            now_iti = GameUtility.loop_su(now_iti, -1, 0, max_log - 1);
            now_kiso_layer_no += layer_no_kasaage;
        }
        // Lets a frame pass after all pictures are created and before input is read.
        yield return null;


        PictureOps.EffectSettings idou_a = PictureOps.syori_set();
        idou_a.itizi_type = 1;
        idou_a.type = 1;
        idou_a.syori_sec = 0;
        idou_a.delay_sec = 0;
        idou_a.PosX = 0;
        int now_purint_iti = 0;




        //文字の選択カーソル
        string sentaku_iti_pic_name = "text_log_マウスカーソル";
        // Computed after the log pictures exist: 10 above what max_layer() reports at that point.
        int sentaku_layer_no = pic_get.max_layer() + (10);
        // Added up front so the highlight scrolls with the log and is deleted with it, even though
        // it is created only on the first hover.
        print_pic_name.Add(sentaku_iti_pic_name);
        while (true)
        {
            // Cleared before each wait so a result from the previous pass is not handled again.
            key.key_kekka = string.Empty;
            yield return key.get(click_box_oya_list);
            string key_kekka = key.key_kekka;//キーの結果を受け取る
            DebugLog.Log(String.Format("結果{0}", key_kekka));


            if (StringUtil.check(key_kekka, "クリック音声") == true)
            {
                // The file name is everything after the first '_', so file names may themselves
                // contain '_'.
                string sound_file = StringUtil.kirdasi_back(key_kekka, "_", 0, 0);
                DebugLog.Log(String.Format("音声ファイル{0}", sound_file));
                sound.voice(sound_file);
            }
            else
            {
                if (StringUtil.check(key_kekka, "マウス対象"))
                {
                    // For "マウス対象_ログ表示_ボックス_3" this yields "ログ表示_ボックス_3", the box to highlight.
                    string pic_name = StringUtil.kirdasi_back(key_kekka, "_", 0, 0);
                    DebugLog.Log(String.Format("マウス移動{0}", pic_name));

                    key.mausu_gasane_out_list = new List<string>();
                    key.mausu_gasane_out_list.Add(key_kekka);//マウスの重ならないフラグ

                    Vector2 zahyou = (Vector2)pic_get.GetPosition(pic_name, 1, 0, 0, 0);
                    Vector2 haba_takasa = pic_get.GetSize(pic_name, 0);
                    float kuuhaku = 20;
                    // The highlight is the box widened by 20 on each side at the same height,
                    // drawn at alpha 125.
                    float x = zahyou.x - kuuhaku;
                    float y = zahyou.y;
                    float xx = haba_takasa.x + (kuuhaku * 2);
                    float yy = haba_takasa.y;

                    //マウスカーソル移動と広さ管理
                    var kakudai_syori2 = PictureOps.syori_set();
                    picture.pic_cursor(sentaku_iti_pic_name, 0, sentaku_layer_no);
                    picture.ch_pivot(sentaku_iti_pic_name, 1);
                    //移動
                    kakudai_syori2.PosX = x;
                    kakudai_syori2.PosY = y;
                    PictureOps.Move(sentaku_iti_pic_name, kakudai_syori2);
                    //拡大
                    kakudai_syori2.PosX = xx;
                    kakudai_syori2.PosY = yy;
                    PictureOps.Scale(sentaku_iti_pic_name, kakudai_syori2);
                    PictureOps.alpha(sentaku_iti_pic_name, 125);


                }


                //マウスでのログ移動。
                if (StringUtil.check(key_kekka, "上") == true)
                {
                    // The step count is parsed from the text after the first '_'. With no number,
                    // str_int returns 0 and ClampLower raises it to 1, so a plain "上" moves one
                    // entry.
                    int up_su = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "_", 0, 0));
                    up_su = GameUtility.ClampLower(up_su, 1);
                    for (int i = 0; i < up_su; i++)//複数移動の場合があるので
                    {
                        // Scrolling up stops once now_purint_iti reaches the last offset. Each
                        // step moves every picture by minus the next entry's offset: with offsets
                        // [0, 45, 65], two steps move by -45 and then -65.
                        if (now_purint_iti < (zyouge_idou_list.Count - 1))
                        {
                            //配列数に対応
                        }
                        else
                        {
                            break;
                        }
                        idou_a.PosY = zyouge_idou_list[now_purint_iti + 1];
                        idou_a.PosY *= -1;
                        PictureOps.Move(print_pic_name, idou_a);
                        DebugLog.Log(String.Format("移動{0}", idou_a.PosY));
                        now_purint_iti++;
                    }
                }
                else if (StringUtil.check(key_kekka, "下") == true)
                {
                    int sita_su = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "_", 0, 0));
                    sita_su = GameUtility.ClampLower(sita_su, 1);
                    for (int i = 0; i < sita_su; i++)//複数移動の場合があるので
                    {
                        // Scrolling down first steps the index back, then moves by the same offset
                        // with the opposite sign, which undoes one up step exactly. It stops at 0.
                        if (now_purint_iti > 0)
                        {
                            //配列数に対応
                        }
                        else
                        {
                            break;
                        }
                        now_purint_iti--;
                        idou_a.PosY = zyouge_idou_list[now_purint_iti + 1];
                        idou_a.PosY *= +1;
                        PictureOps.Move(print_pic_name, idou_a);
                        DebugLog.Log(String.Format("移動{0}", idou_a.PosY));
                    }
                }
                // Cancel is checked only in this branch, so a voice-click result never closes the
                // log.
                if (StringUtil.check(key_kekka, "キャンセル") == true)
                {
                    break;
                }
            }
        }
        //解放処理。
        picture.del_picture(print_pic_name);
        picture.del_picture(kuroi_hai_name);
        DebugLog.Log("");



    }
}
