/*
 * Runs repeating move, color and alpha effects on named pictures as Unity coroutines. Each public
 * entry point wraps a single picture or a single step into a list. It builds one process name with
 * picture.get_syori_move_title and starts one coroutine per existing picture on
 * TextFormatter.main_mono, each with its own check number from picture.get_syori_move_check. A
 * coroutine registers a reservation, waits out the first step's yoyaku_delay_sec, then claims the
 * process name by writing its check number into the picture's syori_move map. It then plays the
 * step list pass after pass and compares the stored check number with its own on every frame
 * through chk_syori_move, so a coroutine whose entry has been overwritten stops its effect and
 * quits.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class pic_move
{
    /// <summary>
    /// One step of a color or alpha effect: flash applies color_r, color_g and color_b, alpha
    /// applies only color_a, and both use syori_sec as the step length and delay_sec as a pause
    /// before every step except the very first.
    /// </summary>
    public struct flash_set
    {
        public float color_r;		//カラー
        public float color_g;		//カラー
        public float color_b;		//カラー
        public float color_a;		//カラー
        public float syori_sec;	    //処理時間
        public float delay_sec;		//遅延
        /// <summary>
        /// Read only from the first entry of a step list: seconds to wait after registering the
        /// reservation and before claiming the process name.
        /// </summary>
        public float yoyaku_delay_sec;		//予約遅延
        /// <summary>
        /// Read only from the first entry: 0 snaps the picture to the neutral start (position 0,0,
        /// color 0,0,0 or alpha 0) with no duration before the loop, any other value starts from
        /// the current state.
        /// </summary>
        public int modosi_NO_flag;	//開始座標
        /// <summary>
        /// Read only from the first entry; handed to WaitUtility.WaitSeconds for step delays and to
        /// GameUtility.deltaTime for step timing.
        /// </summary>
        public int kasoku_OK_flag;	//加減速許可
        /// <summary>
        /// Read only from the first entry: number of passes through the whole list, and 0 or less
        /// repeats until the picture is gone or the coroutine loses ownership.
        /// </summary>
        public int kaisu;	//回数
    }

    /// <summary>
    /// One step of a move effect: x and y go to PictureOps.Move as PosX and PosY with syori_sec as
    /// the duration, and the other fields act as in flash_set.
    /// </summary>
    public struct idou_set
    {
        public float x;				//移動先
        public float y;				//移動先
        public float syori_sec;		//処理時間
        public float delay_sec;		//遅延
        public float yoyaku_delay_sec;		//予約遅延
        public int modosi_NO_flag;	//開始座標
        public int kasoku_OK_flag;	//加減速許可
        public int kaisu;	//回数
    }

    //移動時間処理
    public static bool chk_syori_move(string pic_name, string move_name, string check_NO)
    {
        //絵がない場合 or 処理がない場合は終わり
        if (PictureOps.HasPicture(pic_name))
        {
            // Returns true only when the picture exists, has an entry under move_name, and that
            // entry's check_NO equals the given one; the coroutines call this to learn whether
            // they still own move_name.
            pic_datas data = picture.pic_cach_list[pic_name].data;
            if (data.syori_move.ContainsKey(move_name))
            {
                //最後の登録でない場合終わり
                if (data.syori_move[move_name].check_NO == check_NO)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #region 操作

    //指定の絵を消してから終了
    public static void Stop(string pic_name, float delay_sec = 0, string syori_name = "_move", string yoyaku_name = "_move")
    {
        // Both names default to "_move" and are passed through unchanged to PictureOps.stop_syori.
        PictureOps.stop_syori(pic_name, delay_sec, syori_name, yoyaku_name);
    }
    //指定の絵を消してから終了
    public static void Stop(List<string> pic_name, float delay_sec = 0, string syori_name = "_move", string yoyaku_name = "_move")
    {
        PictureOps.stop_syori(pic_name, delay_sec, syori_name, yoyaku_name);
    }
    #endregion


    #region 移動系
    //移動の設定を初期化して作る///////////////////
    public static idou_set idou_set_type(int type = 1, float sec = 0.5f, float delay = 0)
    {
        // Target is 0,0 with sec as step length and delay as the between-step pause;
        // yoyaku_delay_sec stays at the struct default 0, so there is no reservation wait.
        idou_set set;
        set = new idou_set();
        set.x = 0;
        set.y = 0;
        set.syori_sec = sec;
        set.delay_sec = delay;
        set.modosi_NO_flag = 0;
        set.kasoku_OK_flag = 0;
        set.kaisu = 0;
        return set;
    }

    //往復移動 セット1つのみ
    public static string Move(string pic_name, idou_set set_move)
    {
        List<string> loop_pic = new List<string>();
        loop_pic.Add(pic_name);
        List<idou_set> set_move_list = new List<idou_set>();
        set_move_list.Add(set_move);
        // set_move is a struct, so the copy already in the list keeps its target; zeroing and
        // adding again appends a return step to 0,0 with the same timing, e.g. (-5,5) becomes the
        // list [(-5,5),(0,0)].
        set_move.x = 0;
        set_move.y = 0;
        set_move_list.Add(set_move);
        return Move(loop_pic, set_move_list);
    }

    //往復移動 セット一覧
    public static string Move(string pic_name, List<idou_set> set_move_list)
    {
        List<string> loop_pic = new List<string>();
        loop_pic.Add(pic_name);
        return Move(loop_pic, set_move_list);
    }

    //往復移動 1つのセット2画像以上
    public static string Move(List<string> pic_name_list, idou_set set_move)
    {
        List<idou_set> set_move_list = new List<idou_set>();
        set_move_list.Add(set_move);
        // Same out-and-back pair as the single-picture overload, shared by every picture in the
        // list.
        set_move.x = 0;
        set_move.y = 0;
        set_move_list.Add(set_move);
        return Move(pic_name_list, set_move_list);
    }


    //往復移動 メインここから
    public static string Move(List<string> pic_name_list, List<idou_set> set_move_list)
    {
        string syori_name = "";
        syori_name = "＃idou_ouhuku＃";
        // One process name is shared by all pictures started in this call, while each picture gets
        // its own check number below.
        syori_name = picture.get_syori_move_title(syori_name, 2);

        string syori_NO = "";
        for (int nn = 0; nn < pic_name_list.Count; nn++)
        {
            string pic_name = pic_name_list[nn];
            // Missing pictures are skipped, so no coroutine or check number is made for them.
            if (PictureOps.HasPicture(pic_name) == false)
            {
                continue;
            }
            syori_NO = picture.get_syori_move_check(pic_name);
            TextFormatter.main_mono.StartCoroutine(idou_iee(pic_name, set_move_list, syori_name, syori_NO));
        }
        // The name is returned even when no picture existed and nothing was started.
        return syori_name;
    }

    //往復移動
    public static IEnumerator idou_iee(string pic_name, List<idou_set> set_move_list, string syori_name, string check_NO)
    {
        // The reservation key joins the process name with a further value from
        // get_syori_move_check, and it is registered under check_NO before any wait so the check
        // after the wait can see whether it survived.
        string yoyaku_name = syori_name + picture.get_syori_move_check(pic_name);
        picture.set_syori_move_yoyaku(pic_name, yoyaku_name, check_NO, 1);
        // Only the first step's yoyaku_delay_sec counts, and this wait is made without
        // kasoku_OK_flag.
        if (set_move_list[0].yoyaku_delay_sec > 0)
        {
            yield return WaitUtility.WaitSeconds(set_move_list[0].yoyaku_delay_sec);
        }

        //最初の１回専用
        int fast_flag = 1;

        // The picture can be removed during the reservation wait.
        if (PictureOps.HasPicture(pic_name) == false) { yield break; }

        //あった場合終了 無かったら処理続行
        bool yoyaku_ch = PictureOps.chk_syori_yoyaku(pic_name, yoyaku_name, check_NO);
        // The reservation is deleted whether or not it still held; if chk_syori_yoyaku reported it
        // gone, the coroutine ends without touching the picture.
        PictureOps.syori_yoyaku_del(pic_name, 0, yoyaku_name);
        if (yoyaku_ch == false)
        {
            yield break;
        }

        //消し
        PictureOps.stop_syori(pic_name, 0, syori_name, "-11111");
        // One frame passes after stopping whatever ran under this process name, before the name is
        // claimed.
        yield return null;

        // Writing check_NO into syori_move makes this coroutine the owner of syori_name, and
        // chk_syori_move fails for it as soon as any other registration replaces this entry.
        picture.pic_cach cach_data = picture.pic_cach_list[pic_name];
        picture.pic_syori type_set = new picture.pic_syori();
        type_set.check_NO = check_NO;
        cach_data.data.syori_move[syori_name] = type_set;

        //共通処理
        PictureOps.EffectSettings syori_set = PictureOps.syori_set();
        syori_set.delay_sec = 0;

        syori_set.itizi_type = 1;

        //パラメーターの変更
        //初期化
        if (set_move_list[0].modosi_NO_flag == 0)
        {
            // With modosi_NO_flag 0 the picture jumps to 0,0 at once (syori_sec 0) before the
            // first step.
            syori_set.PosX = 0;
            syori_set.PosY = 0;
            syori_set.syori_sec = 0;
            PictureOps.Move(pic_name, syori_set);
        }

        string stop_type = "";
        int now_kaisu = 0;
        // max_kaisu counts passes over the whole list, not single steps: kaisu 2 with a two-step
        // list plays four moves, and 0 or less never breaks.
        int max_kaisu = set_move_list[0].kaisu;
        int kasoku_OK_flag = set_move_list[0].kasoku_OK_flag;
        while (true)
        {
            if (max_kaisu > 0 && now_kaisu >= max_kaisu)
            {
                break;
            }
            now_kaisu++;
            for (int ii = 0; ii < set_move_list.Count; ii++)
            {
                idou_set set_move = set_move_list[ii];
                // Checked before each step so a removed picture ends the loop.
                if (PictureOps.HasPicture(pic_name) == false)
                {
                    goto syuuryou;
                }
                // The first step of the first pass starts at once with no delay and no ownership
                // check; every later step, including the first step of each later pass, waits its
                // delay_sec and then checks ownership.
                if (fast_flag == 0)
                {
                    if (set_move.delay_sec > 0f)
                    {
                        yield return WaitUtility.WaitSeconds(set_move.delay_sec, kasoku_OK_flag);
                    }
                    //最後の登録でない場合終わり
                    if (chk_syori_move(pic_name, syori_name, check_NO) == false)
                    {
                        // stop_type holds the name returned by the last PictureOps.Move, so this
                        // halts the step this coroutine started before leaving.
                        PictureOps.stop_syori(pic_name, 0, stop_type, "-11111");
                        goto syuuryou;
                    }
                }
                else
                {
                    fast_flag = 0;
                }
                //パラメーターの変更
                syori_set.PosX = set_move.x;
                syori_set.PosY = set_move.y;
                syori_set.syori_sec = set_move.syori_sec;
                // The returned name is kept so the running step can be stopped if ownership is
                // lost mid-way.
                stop_type = PictureOps.Move(pic_name, syori_set);

                //処理終了待
                float now_time = 0f;
                float wait_sec = set_move.syori_sec;
                // The loop uses <=, so it runs at least one frame even for syori_sec 0; at 0.5 s
                // and a steady 1/60 s per frame it yields about 31 times.
                while (now_time <= wait_sec)
                {
                    // Time advances by GameUtility.deltaTime for the first step's kasoku_OK_flag,
                    // so the wait can differ from real seconds.
                    now_time += GameUtility.deltaTime(kasoku_OK_flag);
                    //最後の登録でない場合終わり
                    if (chk_syori_move(pic_name, syori_name, check_NO) == false)
                    {
                        PictureOps.stop_syori(pic_name, 0, stop_type, "-11111");
                        goto syuuryou;
                    }
                    yield return null;
                }
            }
        }
    // Reached by a goto when the picture is gone or ownership is lost, or by using up max_kaisu.
    syuuryou:;
        // When the picture is gone or another registration owns syori_name, the process under
        // syori_name is stopped; when the passes simply ran out, the ownership entry is left in
        // syori_move.
        if (chk_syori_move(pic_name, syori_name, check_NO) == false)
        {
            PictureOps.stop_syori(pic_name, 0, syori_name, "-11111");
        }

        yield return null;
    }

    #endregion


    #region 色変化系
    //レベルの設定を初期化して作る///////////////////
    public static flash_set flash_set_type(int type = 1, float sec = 0.5f, float delay = 0)
    {
        flash_set set;
        set = new flash_set();
        // Red, green and blue start at -255 and alpha at 0: type -1 sets all three colors to 0;
        // types 1, 2 and 3 raise only red, green or blue to 255 (type 1 gives 255,-255,-255,0);
        // type 10 sets alpha to -255 and leaves the colors at -255; any other type keeps these
        // defaults.
        set.color_r = -255;
        set.color_g = -255;
        set.color_b = -255;
        set.color_a = 0;
        if (type == -1)
        {
            set.color_r = 0;
            set.color_g = 0;
            set.color_b = 0;
        }
        else if (type == 1)
        {
            set.color_r = 255;
        }
        else if (type == 2)
        {
            set.color_g = 255;
        }
        else if (type == 3)
        {
            set.color_b = 255;
        }
        else if (type == 10)
        {
            //ただ透明に
            set.color_a = -255;
        }
        else { }
        //予想外の場合はそのまま
        set.syori_sec = sec;
        // sec and delay become the step length and between-step pause, and yoyaku_delay_sec stays
        // 0.
        set.delay_sec = delay;
        set.modosi_NO_flag = 0;
        set.kasoku_OK_flag = 0;
        set.kaisu = 0;
        return set;
    }

    //flash 色指定 セット1つのみ
    public static string flash(string pic_name, flash_set set_color)
    {
        // The list-of-pictures overload that this reaches adds the return step.
        List<string> loop_pic = new List<string>();
        loop_pic.Add(pic_name);
        return flash(loop_pic, set_color);
    }
    //flash 画像指定 セット一覧
    public static string flash(string pic_name, List<flash_set> set_color_list)
    {
        List<string> loop_pic = new List<string>();
        loop_pic.Add(pic_name);
        return flash(loop_pic, set_color_list);
    }


    //flash 色指定 セット1つ2画像以上
    public static string flash(List<string> pic_name_list, flash_set set_color)
    {
        List<flash_set> set_color_list = new List<flash_set>();
        set_color_list.Add(set_color);
        // The return step is flash_set_type(-1), colors 0,0,0, with the same length and delay as
        // the given step; its other fields are not used because only the first entry supplies
        // them.
        flash_set set_color_modosi = flash_set_type(-1);
        set_color_modosi.syori_sec = set_color.syori_sec;
        set_color_modosi.delay_sec = set_color.delay_sec;
        set_color_list.Add(set_color_modosi);
        return flash(pic_name_list, set_color_list);
    }


    //flash メインここから
    public static string flash(List<string> pic_name_list, List<flash_set> set_color_list)
    {
        string syori_name = "";
        syori_name = "＃flash_ouhuku＃";
        syori_name = picture.get_syori_move_title(syori_name, 2);

        string syori_NO = "";
        for (int nn = 0; nn < pic_name_list.Count; nn++)
        {
            string pic_name = pic_name_list[nn];
            if (PictureOps.HasPicture(pic_name) == false)
            {
                continue;
            }
            syori_NO = picture.get_syori_move_check(pic_name);
            // Same start-up as Move: one coroutine per existing picture, all sharing syori_name,
            // each with its own check number.
            TextFormatter.main_mono.StartCoroutine(flash_iee(pic_name, set_color_list, syori_name, syori_NO));
        }
        return syori_name;
    }

    //flash
    public static IEnumerator flash_iee(string pic_name, List<flash_set> set_color_list, string syori_name, string check_NO)
    {
        // Same reservation, ownership and frame loop as idou_iee, and only the values applied
        // through PictureOps.color differ.
        string yoyaku_name = syori_name + picture.get_syori_move_check(pic_name);
        picture.set_syori_move_yoyaku(pic_name, yoyaku_name, check_NO, 1);
        if (set_color_list[0].yoyaku_delay_sec > 0)
        {
            yield return WaitUtility.WaitSeconds(set_color_list[0].yoyaku_delay_sec);
        }

        //最初の１回専用
        int fast_flag = 1;

        if (PictureOps.HasPicture(pic_name) == false) { yield break; }

        //あった場合終了 無かったら処理続行
        bool yoyaku_ch = PictureOps.chk_syori_yoyaku(pic_name, yoyaku_name, check_NO);
        PictureOps.syori_yoyaku_del(pic_name, 0, yoyaku_name);
        if (yoyaku_ch == false)
        {
            yield break;
        }

        //消し
        PictureOps.stop_syori(pic_name, 0, syori_name, "-11111");
        yield return null;

        picture.pic_cach cach_data = picture.pic_cach_list[pic_name];
        picture.pic_syori type_set = new picture.pic_syori();
        type_set.check_NO = check_NO;
        cach_data.data.syori_move[syori_name] = type_set;

        //共通処理
        PictureOps.EffectSettings syori_set = PictureOps.syori_set();

        syori_set.itizi_type = 1;

        //パラメーターの変更
        //初期化
        if (set_color_list[0].modosi_NO_flag == 0)
        {
            // With modosi_NO_flag 0 the color is set to 0,0,0 at once before the first step.
            syori_set.RedValue = 0;
            syori_set.GreenValue = 0;
            syori_set.BlueValue = 0;
            syori_set.syori_sec = 0;
            PictureOps.color(pic_name, syori_set);
        }

        string stop_type = "";
        int now_kaisu = 0;
        int max_kaisu = set_color_list[0].kaisu;
        int kasoku_OK_flag = set_color_list[0].kasoku_OK_flag;
        while (true)
        {
            if (max_kaisu > 0 && now_kaisu >= max_kaisu)
            {
                break;
            }
            now_kaisu++;
            for (int ii = 0; ii < set_color_list.Count; ii++)
            {
                flash_set set_color = set_color_list[ii];
                if (PictureOps.HasPicture(pic_name) == false)
                {
                    goto syuuryou;
                }
                if (fast_flag == 0)
                {
                    if (set_color.delay_sec > 0f)
                    {
                        yield return WaitUtility.WaitSeconds(set_color.delay_sec, kasoku_OK_flag);
                    }
                    //最後の登録でない場合終わり
                    if (chk_syori_move(pic_name, syori_name, check_NO) == false)
                    {
                        PictureOps.stop_syori(pic_name, 0, stop_type, "-11111");
                        goto syuuryou;
                    }
                }
                else
                {
                    fast_flag = 0;
                }
                //パラメーターの変更
                syori_set.RedValue = set_color.color_r;
                syori_set.GreenValue = set_color.color_g;
                syori_set.BlueValue = set_color.color_b;
                syori_set.syori_sec = set_color.syori_sec;
                stop_type = PictureOps.color(pic_name, syori_set);

                //処理終了待
                float now_time = 0f;
                float wait_sec = set_color.syori_sec;
                // At least one frame runs per step, and ownership is checked every frame as in
                // idou_iee.
                while (now_time <= wait_sec)
                {
                    now_time += GameUtility.deltaTime(kasoku_OK_flag);
                    //最後の登録でない場合終わり
                    if (chk_syori_move(pic_name, syori_name, check_NO) == false)
                    {
                        PictureOps.stop_syori(pic_name, 0, stop_type, "-11111");
                        goto syuuryou;
                    }
                    yield return null;
                }
            }
        }
    syuuryou:;
        if (chk_syori_move(pic_name, syori_name, check_NO) == false)
        {
            PictureOps.stop_syori(pic_name, 0, syori_name, "-11111");
        }
        yield return null;
    }

    #endregion





    #region 透明度変化系

    /// <summary>
    /// A single picture and a single step are wrapped here, and the list overloads add the return
    /// step.
    /// </summary>
    public static string alpha(string pic_name, flash_set set_color)
    {
        List<string> loop_pic = new List<string>();
        loop_pic.Add(pic_name);
        return alpha(loop_pic, set_color);
    }

    public static string alpha(string pic_name, List<flash_set> set_color_list)
    {
        List<string> loop_pic = new List<string>();
        loop_pic.Add(pic_name);
        return alpha(loop_pic, set_color_list);
    }

    public static string alpha(List<string> pic_name_list, flash_set set_color)
    {
        List<flash_set> set_color_list = new List<flash_set>();
        set_color_list.Add(set_color);
        flash_set set_color_modosi;
        // A new struct has color_a 0 and every other field 0, so the return step goes back to
        // alpha 0 with the given step's length and delay.
        set_color_modosi = new flash_set();
        set_color_modosi.color_a = 0;
        set_color_modosi.syori_sec = set_color.syori_sec;
        set_color_modosi.delay_sec = set_color.delay_sec;
        set_color_list.Add(set_color_modosi);
        return alpha(pic_name_list, set_color_list);
    }


    //透明度戻り指定
    public static string alpha(List<string> pic_name_list, List<flash_set> set_color_list)
    {
        string syori_name = "";
        syori_name = "＃alpha_ouhuku＃";
        syori_name = picture.get_syori_move_title(syori_name, 2);

        string syori_NO = "";
        for (int nn = 0; nn < pic_name_list.Count; nn++)
        {
            string pic_name = pic_name_list[nn];
            if (PictureOps.HasPicture(pic_name) == false)
            {
                continue;
            }
            syori_NO = picture.get_syori_move_check(pic_name);
            TextFormatter.main_mono.StartCoroutine(alpha_iee(pic_name, set_color_list, syori_name, syori_NO));
        }
        return syori_name;
    }

    //透明度戻り
    public static IEnumerator alpha_iee(string pic_name, List<flash_set> set_color_list, string syori_name, string check_NO)
    {
        // Same flow as idou_iee, with PictureOps.alpha applied to each step's color_a.
        string yoyaku_name = syori_name + picture.get_syori_move_check(pic_name);
        picture.set_syori_move_yoyaku(pic_name, yoyaku_name, check_NO, 1);
        if (set_color_list[0].yoyaku_delay_sec > 0)
        {
            yield return WaitUtility.WaitSeconds(set_color_list[0].yoyaku_delay_sec);
        }

        //最初の１回専用
        int fast_flag = 1;

        if (PictureOps.HasPicture(pic_name) == false) { yield break; }

        //あった場合終了 無かったら処理続行
        bool yoyaku_ch = PictureOps.chk_syori_yoyaku(pic_name, yoyaku_name, check_NO);
        PictureOps.syori_yoyaku_del(pic_name, 0, yoyaku_name);
        if (yoyaku_ch == false)
        {
            yield break;
        }

        //消し
        PictureOps.stop_syori(pic_name, 0, syori_name, "-11111");
        yield return null;

        picture.pic_cach cach_data = picture.pic_cach_list[pic_name];
        picture.pic_syori type_set = new picture.pic_syori();
        type_set.check_NO = check_NO;
        cach_data.data.syori_move[syori_name] = type_set;


        //共通処理
        PictureOps.EffectSettings syori_set = PictureOps.syori_set();
        syori_set.delay_sec = 0;
        syori_set.itizi_type = 1;


        //パラメーターの変更
        //初期化
        if (set_color_list[0].modosi_NO_flag == 0)
        {
            // With modosi_NO_flag 0 alpha is set to 0 at once before the first step.
            syori_set.AlphaValue = 0;
            syori_set.syori_sec = 0;
            PictureOps.alpha(pic_name, syori_set);
        }

        string stop_type = "";
        int now_kaisu = 0;
        int max_kaisu = set_color_list[0].kaisu;
        int kasoku_OK_flag = set_color_list[0].kasoku_OK_flag;
        while (true)
        {
            if (max_kaisu > 0 && now_kaisu >= max_kaisu)
            {
                break;
            }
            now_kaisu++;
            for (int ii = 0; ii < set_color_list.Count; ii++)
            {
                flash_set set_color = set_color_list[ii];
                if (PictureOps.HasPicture(pic_name) == false)
                {
                    goto syuuryou;
                }
                if (fast_flag == 0)
                {
                    if (set_color.delay_sec > 0f)
                    {
                        yield return WaitUtility.WaitSeconds(set_color.delay_sec, kasoku_OK_flag);
                    }
                    //最後の登録でない場合終わり
                    if (chk_syori_move(pic_name, syori_name, check_NO) == false)
                    {
                        PictureOps.stop_syori(pic_name, 0, stop_type, "-11111");
                        goto syuuryou;
                    }
                }
                else
                {
                    fast_flag = 0;
                }
                //パラメーターの変更
                syori_set.AlphaValue = set_color.color_a;
                syori_set.syori_sec = set_color.syori_sec;
                stop_type = PictureOps.alpha(pic_name, syori_set);

                //処理終了待
                float now_time = 0f;
                float wait_sec = set_color.syori_sec;
                while (now_time <= wait_sec)
                {
                    now_time += GameUtility.deltaTime(kasoku_OK_flag);
                    //最後の登録でない場合終わり
                    if (chk_syori_move(pic_name, syori_name, check_NO) == false)
                    {
                        PictureOps.stop_syori(pic_name, 0, stop_type, "-11111");
                        goto syuuryou;
                    }
                    yield return null;
                }
            }
        }
    syuuryou:;
        if (chk_syori_move(pic_name, syori_name, check_NO) == false)
        {
            PictureOps.stop_syori(pic_name, 0, syori_name, "-11111");
        }
        yield return null;

    }

    #endregion


    #region 完成形

    #region キャラカーソル
    //会話カーソル待機
    public static string cursor_idle(string pic_name, int type = 0)
    {
        // Type 10 gives alpha -255, and the alpha overload pairs it with a return to 0 taking 0.5
        // s each; kaisu 0 repeats this until the picture is removed or ownership is lost.
        flash_set set_color = flash_set_type(10);
        set_color.syori_sec = 0.5f;
        set_color.delay_sec = 0f;
        return alpha(pic_name, set_color);
    }
    //会話カーソル待機かっこ
    public static string cursor_idle_kakko(string pic_name, int type = 0)
    {
        idou_set set_move;
        set_move = new idou_set();
        set_move = new idou_set();
        // Offset (-5,5), and type 1 flips it to (5,-5).
        set_move.x = -5;
        set_move.y = 5;
        if (type == 1)
        {
            set_move.x = set_move.x * -1;
            set_move.y = set_move.y * -1;
        }
        else { }
        set_move.syori_sec = 0.5f;
        // Move's single-step overload adds the return to 0,0, so the picture swings out and back
        // in 0.5 s per leg with no delay, and it repeats indefinitely because kaisu is 0.
        return Move(pic_name, set_move);
    }
    #endregion
    #endregion


}
