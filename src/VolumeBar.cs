/*
 * Shows a slider bar above every existing picture and runs as a coroutine until the key result is
 * キャンセル, then deletes the bar. volume seeds the slider from one of three stored volumes picked by
 * type (1 is volume_se, 2 is volume_voice, any other value is volume_bgm) and writes each change
 * back to save_g and to sound.volume_ch_all. AdjustDataBar only seeds the slider with now_data
 * and, once the bar is closed, leaves the final value in the static kekka_data for the caller to
 * read. Both methods build the bar the same way, by print_bar, then Move, then reading the child's
 * Slider.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class VolumeBar : MonoBehaviour
{
    //test処理で値をしまう場所
    public static float kekka_data;
    public static IEnumerator volume
    (
        int type,
        float x,
        float y
    )
    {
        string bar_name = "音量調整";
        // Uses a layer 1000 above the current highest picture, so the bar is drawn over everything
        // already on screen.
        int layer_no = pic_get.max_layer() + 1000;
        picture.print_bar(bar_name, layer_no, "低", "高");
        PictureOps.Move(bar_name, x, y);
        GameObject ch = picture.pic_cach_list[bar_name].pic_obj_childe;
        Slider bar = ch.GetComponent<Slider>();
        switch (type)
        {
            case 1:
                bar.value = save_g.volume_se;
                break;
            case 2:
                bar.value = save_g.volume_voice;
                break;
            default:
                bar.value = save_g.volume_bgm;
                break;
        }

        float now_volume = bar.value;
        while (true)
        {
            // The slider is checked once per key wait, and the comparison stops volume_ch_all from
            // running on passes where the value did not change.
            if (now_volume != bar.value)
            {
                now_volume = bar.value;
                switch (type)
                {
                    case 1:
                        save_g.volume_se = now_volume;
                        break;
                    case 2:
                        save_g.volume_voice = now_volume;
                        break;
                    default:
                        save_g.volume_bgm = now_volume;
                        break;
                }
                sound.volume_ch_all(now_volume, type);
            }

            key_get key = key_get.key();
            key.get_key_type();
            key.no_wait_flag = 1;
            yield return key.get();
            if (key.key_kekka == "キャンセル")
            {
                DebugLog.Log("");
                break;
            }
        }
        picture.del_picture(bar_name);
    }
    /// <summary>
    /// 汎用調整バー...
    /// </summary>
    /// <param name="now_data">
    /// 現在の値を入力する
    /// </param>
    /// <param name="x">
    /// 座標を入力
    /// </param>
    /// <param name="y">
    /// 座標を入力
    /// </param>

    public static IEnumerator AdjustDataBar
    (
        float now_data,
        float x,
        float y,
        string hidari = "遅",
        string migi = "早"
    )
    {

        string bar_name = "調整バー";
        int layer_no = pic_get.max_layer() + 1000;
        picture.print_bar(bar_name, layer_no, hidari, migi);
        PictureOps.Move(bar_name, x, y);
        GameObject ch = picture.pic_cach_list[bar_name].pic_obj_childe;
        Slider bar = ch.GetComponent<Slider>();
        bar.value = now_data;

        float now_volume = bar.value;
        while (true)
        {
            key_get key = key_get.key();
            key.get_key_type();
            key.no_wait_flag = 1;
            yield return key.get();
            if (key.key_kekka == "キャンセル")
            {
                DebugLog.Log("");
                break;
            }
        }
        picture.del_picture(bar_name);
        // The value is read after the picture is deleted, which works because bar still refers to
        // the Slider component; kekka_data holds the previous result until this line runs.
        kekka_data = bar.value;
    }
}
