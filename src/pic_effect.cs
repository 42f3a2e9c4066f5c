/*
 * Builds coloured 800 by 600 box effects from pictures: a flash that takes a colour, fades out and
 * is deleted; a box that fades to a given colour and stays; and an anmaku box that fades to black
 * at alpha 255 until anmaku_end fades and deletes it. Each effect draws the box with
 * dorrow.pic_box, zeroes its alpha, then queues PictureOps.color and alpha steps built from an
 * EffectSettings. Names made by anmaku are kept in the shared anmaku_list so anmaku_del can delete
 * them together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;


public class pic_effect : MonoBehaviour
{
    /// <summary>
    /// Colours use the 0–255 scale; flash and anmaku_end delete their box after delay_sec plus
    /// syori_sec, and a negative syori_sec makes flash and Box do nothing.
    /// </summary>
    public struct EffectSettings
    {
        public float syori_sec ;
        public float delay_sec;
        public float ColorR;
        public float ColorG;
        public float ColorB;
        public float ColorA;
        public int layer_no;

        public int kasoku_OK_flag;
    }

    /// <summary>
    /// Overwrites every field, so values in the passed struct are lost; layer_no -11111 is the
    /// marker that flash and Box replace with pic_get.max_layer().
    /// </summary>
    public static EffectSettings effect_set(EffectSettings set = new EffectSettings())
    {
        set.syori_sec = 0.0f;
        set.delay_sec = 0.0f;
        set.ColorR = 0.0f;
        set.ColorG = 0.0f;
        set.ColorB = 0.0f;
        set.ColorA = 0.0f;
        set.layer_no = -11111;
        set.kasoku_OK_flag = 0;//加速定義 ok:1 / no:0

        return set;
    }


    /// <summary>
    /// type 1, 2 and 3 give pure red, green and blue, 10 gives black and any other value white,
    /// always at alpha 200; flash_set(2) gives (0, 255, 0, 200) over 0.5 seconds.
    /// </summary>
    public static EffectSettings flash_set(int type, float sec = 0.5f, float delay_sec = 0.0f, int kasoku_OK_flag = 0)
    {
        EffectSettings set = effect_set();
        set.syori_sec = sec;
        set.delay_sec = delay_sec;
        set.kasoku_OK_flag = kasoku_OK_flag;//加速定義 ok:1 / no:0

        if (type == 1)
        {
            set.ColorR = 255.0f;
            set.ColorG = 0.0f;
            set.ColorB = 0.0f;
        }
        else if (type == 2)
        {
            set.ColorR = 0.0f;
            set.ColorG = 255.0f;
            set.ColorB = 0.0f;
        }
        else if (type == 3)
        {
            set.ColorR = 0.0f;
            set.ColorG = 0.0f;
            set.ColorB = 255.0f;
        }
        else if (type == 10)
        {
            set.ColorR = 0.0f;
            set.ColorG = 0.0f;
            set.ColorB = 0.0f;
        }
        else
        {
            set.ColorR = 255.0f;
            set.ColorG = 255.0f;
            set.ColorB = 255.0f;
        }

        set.ColorA = 200.0f;

        return set;

    }

    public static void flash(int type , float sec = 0.5f , float delay_sec = 0.0f , int kasoku_OK_flag = 0)
    {
        EffectSettings flash_set = pic_effect.flash_set(type , sec , delay_sec  , kasoku_OK_flag);
        flash(flash_set);
    }
    public static void flash(EffectSettings set)
    {
        if (set.syori_sec < 0.0f) { return; }

        string effect_keta = "フラッシュ";
        // Every later call, including the deletion, uses the name returned by picture.get_pic_name
        // rather than the base string.
        effect_keta = picture.get_pic_name(effect_keta);

        int layer_no = set.layer_no;
        if (set.layer_no == -11111){ layer_no = pic_get.max_layer() ;}

        float sec = set.syori_sec;
        float delay_sec = set.delay_sec;

        dorrow.pic_dorrow_set def_set = dorrow.dorrow_set(new dorrow.pic_dorrow_set());
        def_set.x = 0.0f;
        def_set.y = 0.0f;
        def_set.size_x = 800.0f;
        def_set.size_y = 600.0f;
        def_set.pivot = 4;
        dorrow.pic_box(effect_keta, def_set, layer_no, 10);
        PictureOps.alpha(effect_keta , 0.0f , 0 , 0 , 0, "");

        PictureOps.EffectSettings pic_set_flash_stert = PictureOps.syori_set();
        pic_set_flash_stert.RedValue = set.ColorR;
        pic_set_flash_stert.GreenValue = set.ColorG;
        pic_set_flash_stert.BlueValue = set.ColorB;
        pic_set_flash_stert.AlphaValue = set.ColorA;
        // Both steps share delay_sec: this one has zero length and sets ColorA, the next runs over
        // syori_sec toward alpha 0 and alone carries kasoku_OK_flag.
        pic_set_flash_stert.syori_sec = 0;
        pic_set_flash_stert.delay_sec = delay_sec;
        PictureOps.color(effect_keta, pic_set_flash_stert);
        PictureOps.alpha(effect_keta, pic_set_flash_stert);

        PictureOps.EffectSettings pic_set_flash_end = PictureOps.syori_set();
        pic_set_flash_end.RedValue = set.ColorR;
        pic_set_flash_end.GreenValue = set.ColorG;
        pic_set_flash_end.BlueValue = set.ColorB;
        pic_set_flash_end.AlphaValue = 0.0f;
        pic_set_flash_end.syori_sec = sec;
        pic_set_flash_end.delay_sec = delay_sec;
        pic_set_flash_end.kasoku_OK_flag = set.kasoku_OK_flag;
        PictureOps.color(effect_keta, pic_set_flash_end);
        PictureOps.alpha(effect_keta, pic_set_flash_end);

        // Deletion is timed to the end of the fade: sec 0.5 with delay 0.2 removes the box at 0.7.
        float del_sec = sec + delay_sec;
        picture.del_picture(effect_keta, del_sec, pic_set_flash_end.kasoku_OK_flag);

    }

    /// <summary>
    /// Works on a single fixed-name box: a first call creates it black at alpha 0, later calls fade
    /// the existing box from its current colour to the new one, and it is not deleted here.
    /// </summary>
    public static void Box(EffectSettings set)
    {
        if (set.syori_sec < 0.0f) { return; }

        string effect_keta = "エフェクト背景";

        int layer_no = set.layer_no;
        if (set.layer_no == -11111) { layer_no = pic_get.max_layer(); }

        PictureOps.EffectSettings pic_set = PictureOps.syori_set();
        float sec = set.syori_sec;
        float delay_sec = set.delay_sec;

        // layer_no only takes effect when the box is created; an existing box keeps its layer.
        if (PictureOps.HasPicture(effect_keta) == false)
        {
            dorrow.pic_dorrow_set def_set = dorrow.dorrow_set(new dorrow.pic_dorrow_set());
            def_set.x = 0.0f;
            def_set.y = 0.0f;
            def_set.size_x = 800.0f;
            def_set.size_y = 600.0f;
            def_set.pivot = 4;
            dorrow.pic_box(effect_keta, def_set, layer_no, 10);
            PictureOps.alpha(effect_keta, 0.0f, 0, 0, 0, "");

            pic_set.RedValue = 0.0f;
            pic_set.GreenValue = 0.0f;
            pic_set.BlueValue = 0.0f;
            pic_set.AlphaValue = 0.0f;
            pic_set.syori_sec = 0;
            pic_set.delay_sec = delay_sec;
            PictureOps.color(effect_keta, pic_set);

        }

        pic_set = PictureOps.syori_set();
        pic_set.RedValue = set.ColorR;
        pic_set.GreenValue = set.ColorG;
        pic_set.BlueValue = set.ColorB;
        pic_set.AlphaValue = set.ColorA;
        pic_set.syori_sec = sec;
        pic_set.delay_sec = delay_sec;
        pic_set.kasoku_OK_flag = set.kasoku_OK_flag;
        PictureOps.color(effect_keta, pic_set);
        PictureOps.alpha(effect_keta, pic_set);

    }
    /// <summary>
    /// anmaku adds its fixed name on every call, so the list can hold the same name more than once.
    /// </summary>
    public static List<string> anmaku_list = new List<string>();

    public static void anmaku_del(float delay_sec = 0.0f, int kasoku_OK_flag = 0)
    {
        // A copy is iterated because entries are removed from anmaku_list inside the loop; with
        // the name listed twice, del_picture is called twice and the list ends empty.
        List<string> del_picname = new List<string>();
        for(int i = 0;i< anmaku_list.Count;i++)
        {
            del_picname.Add(anmaku_list[i]);
        }

        for (int i = 0; i < del_picname.Count; i++)
        {
            string item = del_picname[i];
            picture.del_picture(item, delay_sec, kasoku_OK_flag);
            anmaku_list.Remove(item);
        }
    }

    /// <summary>
    /// type is not read; layer and colours stay at effect_set's defaults.
    /// </summary>
    public static string anmaku(int type = 0, float sec = 0.5f, float delay = 0.0f, int kasoku_OK_flag = 0)
    {
        EffectSettings set = effect_set();
        set.syori_sec = sec;
        set.delay_sec = delay;
        set.kasoku_OK_flag = kasoku_OK_flag;//加速定義 ok:1 / no:0

        return anmaku(set);
    }

    /// <summary>
    /// Uses the fixed name and layer 20000, ignoring set.layer_no and the colours, and draws the
    /// box again on each call; it snaps to black at alpha 0 at once, then fades alpha to 255 over
    /// syori_sec after delay_sec, and returns the name.
    /// </summary>
    public static string anmaku(EffectSettings set = new EffectSettings())
    {
        string effect_keta = "暗幕____";

        int layer_no = 20000;

        PictureOps.EffectSettings pic_set = PictureOps.syori_set();
        float sec = set.syori_sec;
        float delay_sec = set.delay_sec;

        dorrow.pic_dorrow_set def_set = dorrow.dorrow_set(new dorrow.pic_dorrow_set());
        def_set.x = 0.0f;
        def_set.y = 0.0f;
        def_set.size_x = 800.0f;
        def_set.size_y = 600.0f;
        def_set.pivot = 4;
        dorrow.pic_box(effect_keta, def_set, layer_no, 10);
        PictureOps.alpha(effect_keta, 0.0f, 0, 0, 0,"");

        pic_set.RedValue = 0.0f;
        pic_set.GreenValue = 0.0f;
        pic_set.BlueValue = 0.0f;
        pic_set.AlphaValue = 0.0f;
        pic_set.syori_sec = 0;
        pic_set.delay_sec = 0;
        PictureOps.color(effect_keta, pic_set);
        PictureOps.alpha(effect_keta, pic_set);

        pic_set.AlphaValue = 255.0f;
        pic_set.syori_sec = sec;
        pic_set.delay_sec = delay_sec;
        pic_set.kasoku_OK_flag = set.kasoku_OK_flag;//加速定義 ok:1 / no:0
        PictureOps.color(effect_keta, pic_set);
        PictureOps.alpha(effect_keta, pic_set);

        anmaku_list.Add(effect_keta);
        // Marking the box keeps pic_get.max_layer from counting it, so a later flash or Box on the
        // default layer is not raised to 20000 by this box.
        picture.pic_cach_list[effect_keta].data.devac_pic_flag = 1;

        return effect_keta;
    }

    /// <summary>
    /// type is not read; only sec, delay and the flag reach the fade.
    /// </summary>
    public static void anmaku_end(int type = 0, float sec = 0.5f, float delay = 0.0f, int kasoku_OK_flag = 0)
    {
        EffectSettings set = effect_set();
        set.syori_sec = sec;
        set.delay_sec = delay;
        set.kasoku_OK_flag = kasoku_OK_flag;//加速定義 ok:1 / no:0

        anmaku_end(set);
    }

    /// <summary>
    /// Fades only the alpha of the fixed-name box to 0, leaving its colour, and deletes it at
    /// delay_sec plus syori_sec; the name stays in anmaku_list.
    /// </summary>
    public static void anmaku_end(EffectSettings set)
    {
        string effect_keta = "暗幕____";
        float del_sec = 0.0f;

        del_sec = set.delay_sec + set.syori_sec;
           
        PictureOps.EffectSettings syori_set = PictureOps.syori_set();
        syori_set.syori_sec = set.syori_sec;
        syori_set.delay_sec = set.delay_sec;
        syori_set.kasoku_OK_flag = set.kasoku_OK_flag;
        syori_set.AlphaValue = 0.0f;
        PictureOps.alpha(effect_keta, syori_set);

        picture.del_picture(effect_keta, del_sec, 0);
    }


}
