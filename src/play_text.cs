/*
 * Runs a scenario script: RunText loads a text resource, normalizes it, cuts it into blocks at
 * LineSeparator and hands each block to syori, which splits it at ＄ and dispatches on each command
 * word to effects, sound, backgrounds and message display. All state is static: the layer numbers
 * are derived from one base layer on each pass, now_read_text holds the unread script (GOTO
 * replaces it), and menu_load_flag or kyousei_end_flag, set inside syori, make RunText start over
 * from load_file_path or stop. After a load, skip_syori counts 文章 commands to fast-forward under a
 * black curtain drawn by load_anmaku. load_file_path must be set before RunText starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class play_text
{
    /// <summary>
    /// Any value above zero turns on the check file: RunText names it on each pass and every 文章
    /// line taken is appended through test_text_print.
    /// </summary>
    public static int test_print_text = 0;
    // 0:何もしない 1:ファイル作成
    public static string test_print_text_str = string.Empty;

    //テキスト参照場所
    public static string text_path = "text/";
    //閉じ記号
    public static string LineSeparator = "＊＊＊＊";
    //命令開始ドル
    public static string doll_kugiri = "＄";
    //画面表示のための色替え黒幕
    public static string irokake_pic_name = "色かけ";
    public static string anten_pic_name = "暗転";
    //今表示の最終行
    public static string last_msg = string.Empty;
    //BGMはなり中名前
    public static string BGM_name = string.Empty;
    //本文章
    public static string main_text = string.Empty;
    //現在読み込み中の文章
    public static string now_read_text = string.Empty;
    //基礎レイヤー
    public static int kiso_layer_no = 0;
    /// <summary>
    /// Name of the white box RunText draws at kiso_layer_no on every pass and deletes when the
    /// script ends.
    /// </summary>
    public static string kiso_layer_name = "play_text＿基礎レイヤー";
    //背景
    public static int haikei_layer_no = 0;
    /// <summary>
    /// Layer of the current background target, set by haikei_name_kousin to haikei_layer_no plus
    /// haikei_taisyou_no.
    /// </summary>
    public static int haikei_layer_no_now = 0;
    //メッセージ
    public static int msg_layer_no = 0;
    //キャラの基礎
    public static int chara_kiso_layer_no = 0;
    //エフェクトの基礎
    public static int effect_back_layer_no = 0;
    public static int effect_front_layer_no = 0;
    //初期加速速度
    public static int defo_kasoku_sokudo = 1;
    /// <summary>
    /// Acceleration while キャンセル is held; syori uses defo_kasoku_sokudo otherwise and 10000 during a
    /// skip.
    /// </summary>
    public static int kasoku_kasoku_sokudo = 50;
    /// <summary>
    /// Captured again at the start of RunText and written back to GameUtility.Acceleration when a
    /// skip ends and when the script ends, undoing syori's per-command speed changes.
    /// </summary>
    public static int now_sokudo = GameUtility.Acceleration;
    //スキップ処理開始行
    public static int skip_syori = SaveData.play_text_skip;
    /// <summary>
    /// 1 while fast-forwarding: SE, voice, new BGM, key waits, scene loads, logging and message
    /// display are passed over, while background and effect commands still run.
    /// </summary>
    public static int skip_flag = 0;
    //ロード専用暗幕名
    public static string load_kuromaku_pic_name = "ロード用黒幕";
    /// <summary>
    /// Script path read on each RunText pass; シーン読み込み replaces it and SaveData.adv_save_data saves
    /// it.
    /// </summary>
    public static string load_file_path = string.Empty;
    /// <summary>
    /// syori sets this to 1 to make RunText drop the unread script and start a new pass from
    /// load_file_path; RunText clears it.
    /// </summary>
    public static int menu_load_flag = 0;
    /// <summary>
    /// syori sets this to 1 on タイトル終了 so RunText stops after the current block.
    /// </summary>
    public static int kyousei_end_flag = 0;
    //背景名前
    public static string haikei_pic_name_main = "会話背景";
    /// <summary>
    /// Built by haikei_name_kousin, e.g. target 2 gives 会話背景_2.
    /// </summary>
    public static string haikei_pic_name = string.Empty;
    //背景対象番号
    public static int haikei_taisyou_no = 0;
    //SEループの名前
    public static string se_roop_sound_name = "SEループ";
    //削除するための背景リスト
    public static List<string> del_haikei_pic_name_list = new List<string>();

    //プログラムの舞台ここから始まります
    public static IEnumerator RunText(int main_layer_no = -11111)
    {
        // Speed in effect before the script, restored at the end of RunText.
        now_sokudo = GameUtility.Acceleration;
        menu_load_flag = 0;
        kyousei_end_flag = 0;
        //ロード時はここからやり直す
        while (true)
        {
            //表示確認するためファイルをだす
            if (test_print_text > 0)
            {
                // A fresh timestamped name on each pass, so each reload writes a new check file.
                test_print_text_str = "./読み込みテキスト/" + System.DateTime.Now.ToString("yyyy_MM_dd＿hh_mm_ss") + ".txt";
            }
            else
            {
                test_print_text_str = string.Empty;
            }

            //この関数が始まる前に読み込みファイルのパスを設定していること
            string file_path = load_file_path;
            // -11111 means no layer was passed, so the base goes 1000 above pic_get.max_layer();
            // since main_layer_no is overwritten, later passes keep that same base.
            if (main_layer_no == -11111)
            {
                main_layer_no = pic_get.max_layer() + 1000;
            }
            //レイヤーの決定
            kiso_layer_no = main_layer_no;
            //グローバル変数にセーブデータの値をコピー
            skip_syori = SaveData.play_text_skip;
            //背景レイヤー=>基礎レイヤー＋1
            haikei_layer_no = kiso_layer_no + 1;
            //キャラレイヤー＝＞背景レイヤー＋20
            chara_kiso_layer_no = haikei_layer_no + 20;
            //エフェクト後ろレイヤー＝＞キャラレイヤー＋2
            effect_back_layer_no = chara_kiso_layer_no + 2;
            //メッセージレイヤー＝＞キャラレイヤー＋20
            msg_layer_no = chara_kiso_layer_no + 20;
            //エフェクト前レイヤー＝＞メッセージレイヤー＋100
            effect_front_layer_no = msg_layer_no + 100;

            //読み込みファイルのパスがなければ
            if (!StringUtil.check(file_path, "/"))
            //テキストフォルダのパスを足す
            {
                // A bare name such as op becomes text/op; no extension is added here, unlike
                // シーン読み込み.
                file_path = text_path + file_path;
            }

            //本文記述の取得
            main_text = file_cont.GET_RESOURCE_TEXT(file_path);

            //本文をログ出力
            DebugLog.Log(main_text, 1);
            //コメントを消して
            main_text = StringUtil.komento_kesi(main_text);
            //命令名の表記ゆれを統一して
            main_text = oomoto_tikan(main_text);
            //改行余分なものをなくす
            main_text = StringUtil.NormalizeNewlines(main_text);
            //本文中の$を＄に置き換える
            main_text = main_text.Replace("$", doll_kugiri);
            //*を全角の＊に置き換える
            main_text = main_text.Replace("*", "＊");

            //区切り記号の後ろの余分な＊を取り除く
            string kome = string.Format("{0}＊\n", LineSeparator);
            // Runs after * has become ＊, so ASCII asterisks also count toward LineSeparator. The
            // loop is needed because Replace does not rescan its output: six ＊ and a newline
            // become five, which still match, then four.
            string kome_go = string.Format("{0}\n", LineSeparator);
            while (true)
            {
                if (!StringUtil.check(main_text, kome))
                {
                    break;
                }
                main_text = main_text.Replace(kome, kome_go);
            }

            //最初に白を映しておくよ
            dorrow.pic_dorrow_set zukei_set = new dorrow.pic_dorrow_set();
            zukei_set = dorrow.dorrow_set(zukei_set);
            zukei_set.box_test_col = 0;
            dorrow.pic_box(kiso_layer_name, zukei_set, kiso_layer_no);

            //読んでない文章を本文章に設定
            now_read_text = main_text;
            // Set only when a block asks for a reload; otherwise the outer loop ends after the
            // inner one.
            bool reload_flag = false;
            //読み込む文章が無くなるまで
            while (true)
            {
                //読み込む文章が無かったら終了
                if (now_read_text == string.Empty)
                    break;

                DebugLog.Log(string.Format("すきっぷふらぐ{0}&&{1}", skip_syori, skip_flag), 1);
                // Skip mode is entered once: the load curtain is drawn and del_allpic(1) removes
                // the pictures it collects, sparing that curtain.
                if (skip_syori != 0 && skip_flag != 1)
                {
                    skip_flag = 1;
                    load_anmaku();
                    del_allpic(1);
                }

                //最初の命令行取る
                string one_text = StringUtil.kirdasi_front(now_read_text, LineSeparator);
                //残りもらう
                now_read_text = StringUtil.kirdasi_back(now_read_text, LineSeparator, 1);

                //背景対象番号を0に設定
                haikei_taisyou_no = 0;
                //背景名作成
                haikei_name_kousin();

                //一つづつ処理開始
                yield return syori(one_text);
                // Each turn of this loop cuts the next LineSeparator block off now_read_text,
                // resets the background target to 0 (so 背景対象 lasts one block) and runs the block
                // through syori, which may replace now_read_text for GOTO or set the flags checked
                // here.
                if (menu_load_flag == 1)
                {
                    menu_load_flag = 0;
                    reload_flag = true;
                    // A reload discards the unread text; the outer loop then starts again from
                    // load_file_path.
                    break;
                }

                if (kyousei_end_flag == 1)
                {
                    break;
                }
            }
            // Ending normally or by force leaves the outer loop and goes on to cleanup.
            if (!reload_flag)
            {
                break;
            }
        }
        //処理終わったら

        //メッセージ枠削除
        PictureOps.msg_del(1);

        //SEループの音削除

        sound.DeleteSound(play_text.se_roop_sound_name, 0f);

        GameUtility.Acceleration = now_sokudo;
        // Zeroing the saved count makes the next script start without skipping.
        SaveData.play_text_skip = 0;
        skip_flag = 0;
        skip_syori = 0;

        //グローバル変数初期化

        last_msg = string.Empty;
        BGM_name = string.Empty;
        main_text = string.Empty;
        now_read_text = string.Empty;

        //基礎レイヤー名表示物全部削除
        picture.del_picture(kiso_layer_name, 0f);
        yield return null;
    }

    //一つずつ命令処理開始
    public static IEnumerator syori(string one_text)
    {
        //メッセージ設定
        PictureOps.msg_set msg_set = PictureOps.msg_sets();
        // msg_set lives for the whole block, so 会話設定 options and the speaker name carry over
        // between ＄ commands until the resets after each 文章.
        msg_set.layer_no = msg_layer_no;
        msg_set.waku_not_delete = 1;
        msg_set.log_NO_flag = 0;
        msg_set.migi_tokusyumenyu = 1;
        //デフォルトウェイト秒数をコピー
        float defo_wait = msg_set.wait_sec;
        // Aliases from 名前設定, valid only within this block.
        Dictionary<string, string> name_dic = new Dictionary<string, string>();
        int log_NO_flag = 0;
        // Seconds used by ウェイト without an argument and waited on when a skip ends; effect commands
        // feed it through ClampLower and ウェイト lowers it.
        float effect_sec = 0f;

        //ドルで行を区切る
        string[] doll_text = StringUtil.hairetu(one_text, doll_kugiri);

        //音声初期化
        string onsei_file = string.Empty;
        string name = string.Empty;
        // Polled once per command without waiting, to see whether キャンセル is held.
        key_get key_skip = key_get.key();
        key_skip.renda_kyoka_str.Add("キャンセル");
        key_skip.no_wait_flag = 1;

        // -1 until an 音声 command finds its clip; then the clip length plus 0.5 seconds, used as
        // display time for later 文章 in the block.
        float voice_time = -1f;
        //分割された行一つずつ選別開始
        for (int doll_i = 0; doll_i < doll_text.Length; doll_i++)
        {

            //スキップ進行中だったら加速びっくり速度にして
            if (skip_flag == 1)
            {
                GameUtility.Acceleration = 10000;
            }
            else//スキップ進んでいなかったら
            {
                key_skip.key_kekka = string.Empty;
                var skip_ret = key_skip.key_down();
                if (skip_ret == "キャンセル")
                {
                    // Holding キャンセル raises the speed and zeroes wait_sec until the next 文章 resets
                    // it.
                    GameUtility.Acceleration = kasoku_kasoku_sokudo;
                    msg_set.wait_sec = 0f;
                }
                else
                {
                    GameUtility.Acceleration = defo_kasoku_sokudo;
                }
            }

            //切り分けた行から使うものを選んでいるときの一時的な変数
            string itizi_str = string.Empty;
            string itizi_str2 = string.Empty;

            //one_doll_textに最初に分割された行を
            string one_doll_text = doll_text[doll_i];
            //最初の行の初めから＿か改行まで取り出し
            string chk_atama = StringUtil.kirdasi_front(one_doll_text, "\n");
            // The block is split at ＄; each piece's first line is the command word and its
            // ＿-separated arguments, e.g. 背景移動＿100＿0＿1＿0 gives 背景移動, and later lines hold message
            // text.
            chk_atama = StringUtil.kirdasi_front(chk_atama, "＿");

            int ef_layer_no = effect_back_layer_no;
            float effect_syori_sec = 0f;

            DebugLog.Log(string.Format("{0}", chk_atama), 1);
            switch (chk_atama)
            {
                //エフェクト演出
                case "エフェクト":
                    float efect_sec = effekut(one_doll_text);
                    // effect_sec is combined with the new effect's seconds, so a later ウェイト
                    // without argument can wait for them.
                    effect_sec = GameUtility.ClampLower(effect_sec, efect_sec);
                    break;
                //終わったら前のエフェクト全部なくす
                case "エフェクト終了":
                    itizi_str = hikisu_get(one_doll_text, 0);
                    PictureOps.EffectSettings effe_end_set = PictureOps.syori_set();
                    // Fades エフェクト背景 to alpha 0 over the given seconds and deletes it after the
                    // same time.
                    effe_end_set.AlphaValue = 0f;
                    effe_end_set.syori_sec = StringUtil.str_flo(itizi_str);
                    effe_end_set.kasoku_OK_flag = 1;
                    itizi_str2 = "エフェクト背景";
                    PictureOps.alpha(itizi_str2, effe_end_set);
                    picture.del_picture(itizi_str2, effe_end_set.syori_sec);
                    break;
                //暗幕を演出する
                case "暗幕":
                    pic_effect.EffectSettings anmaku_set = pic_effect.effect_set();
                    anmaku_set.layer_no = effect_front_layer_no;
                    anmaku_set.kasoku_OK_flag = 1;
                    //処理秒数
                    itizi_str2 = hikisu_get(one_doll_text, 0);
                    effect_syori_sec = StringUtil.str_flo(itizi_str2);
                    // Arguments are duration then delay; only the duration feeds effect_sec, so a
                    // ウェイト without argument does not cover the delay.
                    anmaku_set.syori_sec = effect_syori_sec;
                    //遅延秒数
                    itizi_str2 = hikisu_get(one_doll_text, 1);
                    effect_syori_sec = StringUtil.str_flo(itizi_str2);
                    anmaku_set.delay_sec = effect_syori_sec;

                    effect_sec = GameUtility.ClampLower(effect_sec, anmaku_set.syori_sec);

                    pic_effect.anmaku(anmaku_set);

                    break;
                case "暗幕終了":
                    // Same arguments and layer as 暗幕, passed to anmaku_end.
                    pic_effect.EffectSettings anmaku_end_set = pic_effect.effect_set();
                    anmaku_end_set.layer_no = effect_front_layer_no;
                    anmaku_end_set.kasoku_OK_flag = 1;
                    //処理秒数
                    itizi_str2 = hikisu_get(one_doll_text, 0);
                    effect_syori_sec = StringUtil.str_flo(itizi_str2);
                    anmaku_end_set.syori_sec = effect_syori_sec;
                    //遅延秒数
                    itizi_str2 = hikisu_get(one_doll_text, 1);
                    effect_syori_sec = StringUtil.str_flo(itizi_str2);
                    anmaku_end_set.delay_sec = effect_syori_sec;

                    effect_sec = GameUtility.ClampLower(effect_sec, anmaku_end_set.syori_sec);

                    pic_effect.anmaku_end(anmaku_end_set);

                    break;

                //ウェイト時間もしくはエフェクト演出の最大秒数
                case "ウェイト":
                    itizi_str = hikisu_get(one_doll_text, 0);
                    float wait_sec = 0f;
                    if (itizi_str == string.Empty)
                    {
                        // No argument: wait for the effect time gathered so far.
                        wait_sec = effect_sec;
                    }
                    else
                    {
                        wait_sec = StringUtil.str_flo(itizi_str);
                    }
                    DebugLog.Log(string.Format("ウェイトするよ{0}", wait_sec), 1);
                    yield return WaitUtility.WaitSeconds(wait_sec, 1, 1);

                    // Example: effect_sec 1.5 and ウェイト＿0.5 wait 0.5 and leave 1.0; with no
                    // argument it waits 1.5 and leaves 0.
                    effect_sec -= wait_sec;
                    effect_sec = GameUtility.ClampLower(effect_sec, 0f);
                    break;
                //名前の記述をしたらそのシーンに飛ぶ
                case "シーン読み込み":
                    // Ignored while skipping, so the fast-forward stays in the current script.
                    if (skip_flag == 1)
                        break;
                    // The trailing 1 takes everything after the first ＿, so the name may contain
                    // ＿; e.g. シーン読み込み＿ch1 becomes text/ch1.txt.
                    itizi_str = hikisu_get(one_doll_text, 0, 1);
                    //テキストフォルダ挿入
                    if (!StringUtil.check(itizi_str, "/"))
                    {
                        itizi_str = text_path + itizi_str;
                    }
                    if (!StringUtil.check(itizi_str, "."))
                    {
                        itizi_str = itizi_str + ".txt";
                    }
                    // Zeroing both skip counts and setting menu_load_flag makes RunText run the
                    // new file from its top; yield break drops this block's remaining commands.
                    load_file_path = itizi_str;
                    SaveData.play_text_skip = 0;
                    skip_syori = 0;
                    menu_load_flag = 1;
                    yield return null;
                    yield break;
                //会話の設定
                case "会話設定":
                    itizi_str = hikisu_get(one_doll_text, 0);
                    // One option per command; other values change nothing.
                    switch (itizi_str)
                    {
                        case "中央":
                            {
                                msg_set.tyuou_flag = 1;
                                break;
                            }
                        case "すぐに":
                            {
                                msg_set.wait_sec = 0f;
                                break;
                            }
                        case "ログ取らない":
                            {
                                log_NO_flag = 1;
                                break;
                            }
                    }
                    break;
                //キー待ち
                case "キー待ち":
                    // Ignored while skipping so the fast-forward does not stop for input.
                    if (skip_flag == 1)
                        break;
                    yield return null;
                    // Waits one frame, then until key_wait.get finishes, with left click mapped to
                    // 決定.
                    key_get key_wait = key_get.key();
                    key_wait.hidari_click = "決定";
                    key_wait.renda_kyoka_str.Add("キャンセル");
                    key_wait.get_key_type();
                    yield return key_wait.get(null);
                    key_wait = null;
                    break;
                //GOTO文
                case "GOTO":
                    //指定先をもらい
                    string tobisaki = hikisu_get(one_doll_text, 0);
                    // GOTO＿A looks for the label ＄GOTOEND＿A followed by a newline; the label
                    // command itself matches no case and does nothing when reached in order.
                    tobisaki = string.Format("＄GOTOEND＿{0}\n", tobisaki);
                    //それが存在していたら
                    if (StringUtil.check(main_text, tobisaki))
                    {
                        // The search covers main_text, the whole normalized script, so jumps can
                        // go back or forward; yield break drops the commands left in this block,
                        // and a missing label just continues.
                        now_read_text = StringUtil.kirdasi_back(main_text, tobisaki);
                        //読み込み文章の処理をしてもらう
                        yield break;
                    }
                    break;
                //BGMの処理
                case "BGM":
                    // The name is recorded even while skipping so the end of the skip can replay
                    // it; playback starts only when the name changes.
                    string new_BGM_name = BGM_name;
                    BGM_name = hikisu_get(one_doll_text, 0, 1);
                    if (skip_flag == 1)
                        break;
                    if (new_BGM_name != BGM_name)
                    {
                        sound.PlayBgm(BGM_name, string.Empty);
                    }
                    break;
                //BGMを止める処理
                case "BGMストップ":
                    itizi_str = hikisu_get(one_doll_text, 0);
                    // Fades the BGMプレイヤー sound over the given seconds; clearing BGM_name lets the
                    // same track start again on the next BGM command.
                    sound.feedout("BGMプレイヤー", StringUtil.str_flo(itizi_str));
                    BGM_name = string.Empty;
                    break;
                //SEを鳴らす
                case "SE":
                    if (skip_flag == 1)
                        break;
                    // The whole rest of the line is the name, as for BGM and scene names.
                    string se_name = hikisu_get(one_doll_text, 0, 1);
                    sound.PlaySe(se_name, string.Empty, 0);
                    break;

                //SEのループする

                case "SEループ":
                    if (skip_flag == 1)
                        break;
                    string se_name_roop = hikisu_get(one_doll_text, 0, 1);
                    // Plays under se_roop_sound_name, the name SEループ終了 and RunText's cleanup
                    // delete.
                    sound.PlaySe(se_name_roop, se_roop_sound_name, 1);
                    break;
                //SEループ終了
                case "SEループ終了":
                    if (skip_flag == 1)
                        break;
                    sound.DeleteSound(se_roop_sound_name, 0f);
                    break;
                //ボイスの処理
                case "音声":
                    // onsei_file is kept even while skipping; later 文章 pass it to
                    // text_log.kakunou.
                    onsei_file = hikisu_get(one_doll_text, 0, 1);
                    if (skip_flag == 1)
                        break;
                    string sound_voice_names = sound.voice(onsei_file);
                    // The value from sound.voice is looked up in sound_cach_list; only a hit sets
                    // voice_time, from the clip loaded at that entry's file_path.
                    if (sound.sound_cach_list.ContainsKey(sound_voice_names))
                    {
                        sound.sound_cach A = sound.sound_cach_list[sound_voice_names];

                        AudioClip audioClip = (AudioClip)Resources.Load(A.file_path);
                        voice_time = audioClip.length + 0.5f;

                    }


                    break;
                //会話者名
                case "名前設定":
                    itizi_str = hikisu_get(one_doll_text, 0);
                    itizi_str2 = hikisu_get(one_doll_text, 1);
                    // 名前設定＿alias＿display stores a mapping; a repeated alias keeps its first value.
                    if (!name_dic.ContainsKey(itizi_str))
                        name_dic.Add(itizi_str, itizi_str2);
                    break;
                //背景替え
                case "背景対象":
                    itizi_str = hikisu_get(one_doll_text, 0);
                    // 背景対象＿2 points later background commands in this block at 会話背景_2 on
                    // haikei_layer_no + 2.
                    int haike_layer_no_s = StringUtil.str_int(itizi_str);

                    haikei_taisyou_no = haike_layer_no_s;

                    haikei_name_kousin();
                    break;

                case "背景削除":
                    // Deletes only the current target; 背景全部削除 uses the list of names shown through
                    // 背景.
                    picture.del_picture(haikei_pic_name, 0f);
                    break;
                case "背景全部削除":
                    picture.del_picture(del_haikei_pic_name_list, 0f);
                    break;
                case "背景":
                    itizi_str = hikisu_get(one_doll_text, 0, 1);
                    //画像フォルダ挿入
                    if (!StringUtil.check(itizi_str, "/"))
                    {
                        // Bare names get picture.picture_path in front.
                        itizi_str = picture.picture_path + itizi_str;
                    }

                    //出現対象物に表示開始
                    picture.pic_print(haikei_pic_name, itizi_str, haikei_layer_no_now);
                    picture.ch_pivot(haikei_pic_name, 1);
                    PictureOps.Move(haikei_pic_name, 0f, 600f, 0f, 0d, 0d, 0, string.Empty);
                    // Each name is recorded once for 背景全部削除.
                    if (!del_haikei_pic_name_list.Contains(haikei_pic_name))
                    {
                        del_haikei_pic_name_list.Add(haikei_pic_name);
                    }
                    break;
                //背景の中心ピボット替え
                case "背景ピボット":
                    itizi_str = hikisu_get(one_doll_text, 0);
                    int pivot = StringUtil.str_int(itizi_str);
                    picture.ch_pivot(haikei_pic_name, pivot);
                    break;
                //背景移動
                case "背景移動":
                    // Arguments are x, y, seconds and delay, e.g. 背景移動＿100＿-50＿1＿0.
                    itizi_str = hikisu_get(one_doll_text, 0);
                    float haikei_x = StringUtil.str_flo(itizi_str);
                    itizi_str = hikisu_get(one_doll_text, 1);
                    float haikei_y = StringUtil.str_flo(itizi_str);
                    itizi_str = hikisu_get(one_doll_text, 2);
                    float haikei_time = StringUtil.str_flo(itizi_str);
                    itizi_str = hikisu_get(one_doll_text, 3);
                    float haikei_delay = StringUtil.str_flo(itizi_str);
                    PictureOps.EffectSettings haikei_set = PictureOps.syori_set();
                    haikei_set.PosX = haikei_x;
                    haikei_set.PosY = haikei_y;
                    haikei_set.syori_sec = haikei_time;
                    haikei_set.delay_sec = haikei_delay;
                    haikei_set.kasoku_OK_flag = 1;
                    PictureOps.Move(haikei_pic_name, haikei_set);
                    break;
                //背景サイズ
                case "背景サイズ":
                    // Same argument order as 背景移動; the PosX and PosY fields carry the size to
                    // PictureOps.Scale.
                    itizi_str = hikisu_get(one_doll_text, 0);
                    float haikei_size_x = StringUtil.str_flo(itizi_str);
                    itizi_str = hikisu_get(one_doll_text, 1);
                    float haikei_size_y = StringUtil.str_flo(itizi_str);
                    itizi_str = hikisu_get(one_doll_text, 2);
                    float haikei_size_time = StringUtil.str_flo(itizi_str);
                    itizi_str = hikisu_get(one_doll_text, 3);
                    float haikei_size_delay = StringUtil.str_flo(itizi_str);
                    PictureOps.EffectSettings haikei_size_set = PictureOps.syori_set();
                    haikei_size_set.PosX = haikei_size_x;
                    haikei_size_set.PosY = haikei_size_y;
                    haikei_size_set.syori_sec = haikei_size_time;
                    haikei_size_set.delay_sec = haikei_size_delay;
                    haikei_size_set.kasoku_OK_flag = 1;
                    PictureOps.Scale(haikei_pic_name, haikei_size_set);
                    break;
                //これセリフだわ
                case "名前":
                    // An empty argument keeps the previous speaker, and a name set by 名前設定 is
                    // replaced by its display value.
                    itizi_str = hikisu_get(one_doll_text, 0);
                    //上の行に「名前設定＿名前＿表示名」があったら
                    if (itizi_str != string.Empty)//名前が空白じゃなかったら
                    {
                        name = itizi_str;
                    }
                    //辞書で設定してあるか確認
                    string akuthibu_title = string.Empty;
                    if (name_dic.ContainsKey(itizi_str))
                    {
                        name = akuthibu_title = name_dic[itizi_str];
                    }
                    break;
                case "会話削除":
                    PictureOps.msg_del(1);
                    break;
                // The message is the text below the command line; the command line itself is
                // dropped.
                case "文章":
                    //先頭行を除いた本文
                    string msg_text = StringUtil.kirdasi_back(one_doll_text, "\n");
                    //表示する文章の初期化
                    string msg_text_main = string.Empty;
                    // At most three lines with a speaker name, four without.
                    int max_get = 3;
                    //名前がないとき
                    if (name == string.Empty)
                    {
                        max_get = max_get + 1;
                    }
                    else//名前がつけてあるとき
                    {
                        //今会話枠に置いてある名前を更新
                        msg_set.name = name;
                    }

                    //行頭が改行コードだったら取り除く
                    while (true)
                    {
                        if (StringUtil.front(msg_text, "\n"))
                        {
                            msg_text = StringUtil.kirdasi_back(msg_text, "\n");
                        }
                        else
                        {
                            if (msg_text == string.Empty)
                            {
                                break;
                            }
                            break;
                        }
                    }

                    // A line is taken only when a newline follows it. Example with a name: A,
                    // newline, B, newline gives A, then B joined by one newline, and the loop
                    // stops because nothing but newlines remains.
                    for (int msg_i = 0; msg_i < max_get; msg_i++)
                    {
                        if (StringUtil.check(msg_text, "\n"))//改行があったら
                        {
                            //実際に会話する文章を作成する
                            if (test_print_text > 0)
                            {
                                test_text_print(StringUtil.kirdasi_front(msg_text, "\n"), msg_set.name);
                            }
                            msg_text_main = msg_text_main + StringUtil.kirdasi_front(msg_text, "\n");
                            msg_text = StringUtil.kirdasi_back(msg_text, "\n", 1);
                            string msg_text_list_add = StringUtil.tikan(msg_text, "\n", string.Empty);
                            // Stopping here keeps a trailing line break off the message.
                            if (msg_text_list_add == string.Empty)
                            {
                                //でも次の会話がから
                                break;
                            }
                            else//次の会話ある
                            {
                                //改行を付ける
                                msg_text_main = msg_text_main + "\n";
                            }
                        }
                    }

                    // Every taken message passes through bunsyou_tikan before use.
                    msg_text_main = bunsyou_tikan(msg_text_main);

                    //会話があったら
                    if (msg_text_main != string.Empty)
                    {
                        // last_msg becomes name:first line, the source of the save label in
                        // SaveData.adv_save_data; it is updated while skipping too.
                        last_msg = string.Empty;
                        if (name != string.Empty)
                        {
                            last_msg = last_msg + name + ":";
                        }
                        last_msg = last_msg + StringUtil.kirdasi_front(msg_text_main, "\n");
                    }

                    //スキップだったら会話全部とばす

                    if (skip_flag != 1)
                    {
                        //ログ取るか
                        if (log_NO_flag == 0)
                        {
                            //ログに格納
                            text_log.kakunou(msg_text_main, msg_set.name, onsei_file);
                        }
                        //会話があったら表示
                        if (msg_text_main != string.Empty)
                        {
                            // A found voice length sets the display time;
                            // save_g.play_text_auto_mozi goes in as the time flag.
                            msg_set.hyouzi_time = voice_time;
                            msg_set.hyouzi_time_flag = save_g.play_text_auto_mozi;
                            yield return PictureOps.ShowMessage(msg_text_main, msg_set);
                            DebugLog.Log(PictureOps.msg_kaeriti, 1);
                            // スキップ終了 sets skip_syori to -1 and ends the block before the counting
                            // below.
                            if (PictureOps.msg_kaeriti == "スキップ終了")
                            {
                                skip_syori = -1;
                                yield break;
                            }
                            //メニューのロード戻ったらすぐにメニュー実行
                            else if (StringUtil.check(PictureOps.msg_kaeriti, "ロード"))
                            {
                                DebugLog.Log("", 1);
                                // Any result containing ロード makes RunText start over from
                                // load_file_path and SaveData.play_text_skip as they then stand.
                                menu_load_flag = 1;
                                yield return null;
                                yield break;
                            }
                            //終了戻りだったら終了行く
                            else if (StringUtil.check(PictureOps.msg_kaeriti, "タイトル終了"))
                            {
                                DebugLog.Log("", 1);
                                // A result containing タイトル終了 stops RunText after this block.
                                kyousei_end_flag = 1;
                                yield return null;
                                yield break;
                            }
                        }
                    }

                    //会話枠設定を元通りにしてやる
                    msg_set.wait_sec = defo_wait;
                    // Restores the per-message settings so すぐに, 中央 and the キャンセル speed-up last one
                    // 文章.
                    msg_set.tyuou_flag = 0;

                    //スキップ値があるなら
                    if (skip_syori != 0)
                    {
                        //スキップ値を一件減らして
                        skip_syori = skip_syori - 1;
                        //全部スキップしたら
                        if (skip_syori == 0)
                        {
                            // Example: a saved count of 5 passes over five 文章 and shows the sixth;
                            // SaveData.play_text_skip is untouched while skipping, so counting
                            // goes on from 5.
                            DebugLog.Log("", 1);
                            // Leaving the skip: wait for running effects, restore the speed, wait
                            // 2 seconds, fade the curtain out over one second, replay the recorded
                            // BGM and delete the curtain.
                            skip_flag = 0;
                            //打ったエフェクトが終わるの待って
                            yield return WaitUtility.WaitSeconds(effect_sec, 1, 0);
                            GameUtility.Acceleration = now_sokudo;
                            yield return WaitUtility.WaitSeconds(2d, 0, 0);
                            //ロード用黒幕をフェードアウトして
                            PictureOps.alpha(load_kuromaku_pic_name, 0f, 1d, 0d, 0, string.Empty);
                            //今BGM設定していたら再度再生
                            if (BGM_name != string.Empty)
                            {
                                sound.PlayBgm(BGM_name, string.Empty);
                            }
                            picture.del_picture(load_kuromaku_pic_name, 1d, 0);
                            yield return WaitUtility.WaitSeconds(1.2, 0, 0);
                        }
                    }
                    //スキップしていない場合
                    else
                    {
                        // Only 文章 run while skip_syori is zero are counted, which is the number a
                        // later load fast-forwards over.
                        SaveData.play_text_skip = SaveData.play_text_skip + 1;
                    }
                    break;
            }//分けた行のタイトルは何でしょうスイッチ終わり

        }//一行づつしょり終わり
        yield return null;
    }

    //一行何個目の＿の次
    public static string hikisu_get(string itigyou_text, int iti, int sonogo_zenbu = 0)
    {
        // iti is the zero-based argument index after the command word: for 背景移動＿100＿-50＿1＿0, index
        // 0 gives 100 and index 2 gives 1. With sonogo_zenbu 1 it returns argument iti with
        // everything after it, so index 0 gives 100＿-50＿1＿0.
        iti = iti + 1;
        string hikisu_seki = string.Empty;
        // Only the first line is read; message text below it is ignored.
        itigyou_text = StringUtil.kirdasi_front(itigyou_text, "\n");
        //改行消して
        itigyou_text = StringUtil.tikan(itigyou_text, "\n", string.Empty);

        if (!StringUtil.check(itigyou_text, "＿"))
        {
            // A line without ＿ has no arguments, so every index gives an empty string.
            hikisu_seki = string.Empty;
            itigyou_text = string.Empty;
            return hikisu_seki;
        }
        //最初の＿までを切り捨てる
        itigyou_text = StringUtil.kirdasi_back(itigyou_text, "＿");

        if (sonogo_zenbu == 1)
        {
            iti = iti - 1;
        }

        for (int hikisu_i = 0; hikisu_i < iti; hikisu_i++)
        {
            //hikisu_i回目の変数
            hikisu_seki = StringUtil.kirdasi_front(itigyou_text, "＿");
            //次の変数用意
            itigyou_text = StringUtil.kirdasi_back(itigyou_text, "＿", 1);
            //もし今回の変数が空白であり残りも空白の場合
            if (hikisu_seki == string.Empty && itigyou_text == string.Empty)
            {
                // When both the field and the rest are empty the loop stops and the result is
                // empty.
                hikisu_seki = string.Empty;
                itigyou_text = string.Empty;
                break;
            }
        }

        if (sonogo_zenbu == 1)
        {
            hikisu_seki = itigyou_text;
        }

        return hikisu_seki;
    }

    //全部削除プログラム

    public static void del_allpic(int load_delnasi_flag = 0)
    {
        // Collects picture names from the base layer up to the highest layer in use; with
        // load_delnasi_flag 1 the load curtain is taken out of the list so it stays.
        List<string> del_picname_list = new List<string>();
        int max_layer = pic_get.max_layer();
        del_picname_list = pic_get.layer_picname(kiso_layer_no, max_layer);
        if (load_delnasi_flag == 1)
        {
            del_picname_list.Remove(load_kuromaku_pic_name);
        }
        picture.del_picture(del_picname_list, 0f);
    }

    //辞書内検索

    public static string dic_sreach(Dictionary<string, string> dic, string str)
    {
        // Reverse lookup: the first key whose value equals str, or an empty string when none does.
        string kekka = string.Empty;
        foreach (KeyValuePair<string, string> haki in dic)
        {
            if (haki.Value == str)
            {
                kekka = haki.Key;
                break;
            }
        }
        return kekka;
    }

    public static string oomoto_tikan(string main)
    {
        // Maps lower-case and full-width spellings of goto, bgm and se to the ASCII upper-case
        // words, with $ written as \$ as in a regular expression; RunText calls this before
        // turning $ into ＄, so ASCII $ is what it meets.
        main = StringUtil.tikan(main, @"\$goto", "$GOTO");
        main = StringUtil.tikan(main, @"\$ＧＯＴＯ", "$GOTO");
        main = StringUtil.tikan(main, @"\$bgm", "$BGM");
        main = StringUtil.tikan(main, @"\$ＢＧＭ", "$BGM");
        main = StringUtil.tikan(main, @"\$se", "$SE");
        main = StringUtil.tikan(main, @"\$ＳＥ", "$SE");
        return main;
    }

    public static string bunsyou_tikan(string bunsyou)
    {

        // Returns the text as it is.
        return bunsyou;
    }

    //////////////////////////
    ///本文の表示確認作業///////////
    //////////////////////////

    /// <summary>
    /// 本文表示確認ファイル出力
    /// </summary>
    /// <param name="msg">これまでの文章</param>
    /// <param name="name">名前</param>
    public static void test_text_print(string msg, string name = "")
    {
        // With a speaker the line is written as name「text」; a newline is added when missing, and
        // the result goes to FILE_OUTPUT for test_print_text_str.
        if (name != string.Empty)
        {
            msg = string.Format("{0}「{1}」", name, msg);
        }
        if (!StringUtil.EndsWithText(msg, "\n"))
        {
            msg = msg + "\n";
        }
        file_cont.FILE_OUTPUT(test_print_text_str, msg, true);
    }


    public static float effekut(string one_doll_text)
    {
        // Argument 0 picks the effect and argument 1 its seconds; the parsed seconds are returned
        // even for a name with no case, and 0 when omitted, and syori feeds them into effect_sec.
        int xx = effect_back_layer_no;
        string name = hikisu_get(one_doll_text, 0, 0);
        pic_effect.EffectSettings set = new pic_effect.EffectSettings();
        float syori_time = 0f;
        string itizi_str2 = hikisu_get(one_doll_text, 1, 0);
        if (itizi_str2 != string.Empty)
        {
            syori_time = StringUtil.str_flo(itizi_str2);
        }

        int itizi_suti = 0;
        switch (name)
        {
            case "フラッシュ":
                set = pic_effect.flash_set(0, 0.5f);
                // Flashes go 1005 above effect_back_layer_no, e.g. 2028 with base layer 1000; the
                // given seconds replace the flash_set value only when above zero.
                set.layer_no = xx + 5 + 1000;
                set.kasoku_OK_flag = 1;
                if (syori_time > 0f)
                {
                    set.syori_sec = syori_time;
                }
                pic_effect.flash(set);
                break;
            //フラッシュ赤
            case "フラッシュ赤":
                set = pic_effect.flash_set(1, 0.5f);
                set.layer_no = xx + 5 + 1000;
                set.kasoku_OK_flag = 1;
                if (syori_time > 0f)
                {
                    set.syori_sec = syori_time;
                }
                pic_effect.flash(set);
                break;
            //フラッシュ緑
            case "フラッシュ緑":
                set = pic_effect.flash_set(2, 0.5f);
                set.layer_no = xx + 5 + 1000;
                set.kasoku_OK_flag = 1;
                if (syori_time > 0f)
                {
                    set.syori_sec = syori_time;
                }
                pic_effect.flash(set);
                break;
            //フラッシュ青
            case "フラッシュ青":
                set = pic_effect.flash_set(3, 0.5f);
                set.layer_no = xx + 5 + 1000;
                set.kasoku_OK_flag = 1;
                if (syori_time > 0f)
                {
                    set.syori_sec = syori_time;
                }
                pic_effect.flash(set);
                break;
            case "背景真っ白":
                itizi_str2 = hikisu_get(one_doll_text, 2, 0);
                // Argument 2 sets ColorA, and any value below 1 becomes 255.
                itizi_suti = StringUtil.str_int(itizi_str2);
                if (itizi_suti < 1)
                {
                    itizi_suti = 255;
                }
                set = pic_effect.flash_set(0, 0.5f);
                // Drawn on effect_back_layer_no itself through pic_effect.Box.
                set.layer_no = xx;
                set.kasoku_OK_flag = 1;
                set.ColorA = itizi_suti;
                if (syori_time > 0f)
                {
                    set.syori_sec = syori_time;
                }
                pic_effect.Box(set);
                break;
            case "背景真っ黒":
                itizi_str2 = hikisu_get(one_doll_text, 2, 0);
                itizi_suti = StringUtil.str_int(itizi_str2);
                if (itizi_suti < 1)
                {
                    itizi_suti = 255;
                }
                // Same as 背景真っ白 apart from the flash_set argument.
                set = pic_effect.flash_set(10, 0.5f);
                set.layer_no = xx;
                set.kasoku_OK_flag = 1;
                set.ColorA = itizi_suti;
                if (syori_time > 0f)
                {
                    set.syori_sec = syori_time;
                }
                pic_effect.Box(set);
                break;
        }
        return syori_time;
    }


    public static void haikei_name_kousin()
    {
        // Called at every block start with target 0 and after each 背景対象.
        haikei_pic_name = string.Format("{0}_{1}", haikei_pic_name_main, haikei_taisyou_no);
        haikei_layer_no_now = haikei_layer_no + haikei_taisyou_no;
    }

    public static void load_anmaku(int load_end_flag = 0, float syori_time = 0f)
    {
        // load_end_flag 1 fades the curtain out and deletes it over syori_time.
        if (load_end_flag == 1)
        {
            PictureOps.alpha(load_kuromaku_pic_name, 0f, syori_time);
            picture.del_picture(load_kuromaku_pic_name, syori_time);
        }
        else
        {
            dorrow.pic_dorrow_set load_set = new dorrow.pic_dorrow_set();
            load_set = dorrow.dorrow_set(load_set);
            load_set.x = 0f;
            load_set.y = 0f;
            load_set.size_x = 800f;
            load_set.size_y = 800f;
            load_set.pivot = 4;
            // Ten above the highest layer in use at this moment, which puts it inside the range
            // del_allpic later collects, so del_allpic(1) removes it from the list by name.
            int max_pic_layer = pic_get.max_layer() + 10;
            dorrow.pic_box(load_kuromaku_pic_name, load_set, max_pic_layer);
            PictureOps.color(load_kuromaku_pic_name, 0f, 0f, 0f);
            // Starts black and fully transparent, then fades to 255 over syori_time; the default 0
            // gives no fade time.
            PictureOps.alpha(load_kuromaku_pic_name, 0f, 0f);
            PictureOps.alpha(load_kuromaku_pic_name, 255f, syori_time);
        }
    }


}
