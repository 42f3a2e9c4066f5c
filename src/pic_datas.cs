/*
 * Holds one picture's state as public fields: a base set of position, percentage scale, rotation,
 * layer and 0–255 colour values, and a parallel _itchizi set that pic_get adds to the base, or for
 * scale applies as a percentage change. It also keeps file and name strings, string-keyed
 * dictionaries of processing entries, and devac_pic_flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class pic_datas : MonoBehaviour
{
    public float     x = 0.0f;
    public float     y = 0.0f;
    public float     z = 0.0f;

    /// <summary>
    /// pic_get.bairitu01 divides these by 100, so 100 is the unchanged size.
    /// </summary>
    public float     bairitu_x = 0.0f;
    public float     bairitu_y = 0.0f;

    public float     RotationX = 0.0f;
    public float     RotationY = 0.0f;
    public float     RotationZ = 0.0f;

    public int       layer_no = 0;

    public float     pivot = 5.0f;

    public int       zyouge_hanten = 0;
    public int       hanten = 0;

    public float     color255_r = 255.0f;
    public float     color255_g = 255.0f;
    public float     color255_b = 255.0f;
    public float     color255_a = 255.0f;

    //=============================
    //位置情報のずれ
    //=============================
    public float     x_itchizi = 0.0f;
    public float     y_itchizi = 0.0f;
    public float     z_itchizi = 0.0f;

    /// <summary>
    /// Applied by pic_get.bairitu100 as (value + 100) / 100: 0 leaves the base as is, 50 turns a
    /// base of 200 into 300.
    /// </summary>
    public float     bairitu_x_itchizi = 0.0f;
    public float     bairitu_y_itchizi = 0.0f;

    public float     color255_r_itchizi = 0.0f;
    public float     color255_g_itchizi = 0.0f;
    public float     color255_b_itchizi = 0.0f;
    public float     color255_a_itchizi = 0.0f;

    public float     rol_x_itchizi = 0.0f;
    public float     rol_y_itchizi = 0.0f;
    public float     rol_z_itchizi = 0.0f;

    public int       layer_no_itichizi = 0;

    /// <summary>
    /// pic_get.max_layer skips a picture while this is above 0; pic_effect.anmaku sets it to 1.
    /// </summary>
    public int       devac_pic_flag = 0;


    //=============================
    //ファイル情報
    //=============================
    public string    file_name = "";
    public string    file_path = "";
    public string    pic_name = "";

    //=============================
    //処理情報
    //=============================
    public Dictionary<string, picture.pic_syori> syori_move = new Dictionary<string, picture.pic_syori>();

    //=============================
    //予約された処理情報
    //=============================
    public Dictionary<string, string> syori_move_yoyaku = new Dictionary<string, string>();
    public int syori_move_yoyaku_renban = 0;

    //=============================
    //削除予約された処理情報
    //=============================
    public Dictionary<string, string> syori_move_delete = new Dictionary<string, string>();

    public GameObject obj_c = null;
}
