/*
 * Reads a picture's state from picture.pic_cach_list by name and turns it into positions, sizes,
 * percentage and fractional scales, layers, colours and rotations. Most getters take
 * type_itizi_not: 1 returns the base field, 2 the _itchizi field alone, anything else combines
 * them. Those that check PictureOps.HasPicture return a zero value for an unknown name, while
 * GetSize and size_biritu index the dictionary directly. GetPosition builds on GetSize and
 * bairitu01, and layer_picname and max_layer scan every key through layer_no.
 */
using UnityEngine;
using System.Collections.Generic;


public class pic_get
{
    //==============================================
    //      下限から上限のlayer_noに含まれる絵の名前リストを作る
    //==============================================
    public static List<string> layer_picname(int start_no, int end_no)
    {
        List<string> get_names = new List<string>();
        int now_layer_no = 0;

        // The bounds are inclusive and swapped when reversed, so (5, 2) matches layers 2 through
        // 5.
        List<string> keys = new List<string>(picture.pic_cach_list.Keys);//順番を変えない為についか
        if (start_no> end_no) {
            int layer = start_no;
            start_no = end_no;
            end_no = layer;
        }

        foreach (string item in keys)
        {
            // Uses the combined layer, and unlike max_layer it also returns pictures with
            // devac_pic_flag set.
            now_layer_no = layer_no(item);
            if (start_no <= now_layer_no && now_layer_no <= end_no) { get_names.Add(item); }
        }

        return get_names;
    }


    /// <summary>
    /// With type -1 returns the stored position; any other type turns it into the point x_point,
    /// y_point of the picture, using its measured size and its child's RectTransform offset.
    /// </summary>
    public static Vector3 GetPosition(string pic_name, int type = -1 , int type_itizi_not = 0 , float x_point = 0.0f, float y_point = 0.0f)
    {
        Vector3 pos = new Vector3();

        if (PictureOps.HasPicture(pic_name) == false) { return pos; }
        picture.pic_cach ps = picture.pic_cach_list[pic_name];

        // Example for the combined case: x 100 with x_itchizi -20 gives 80.
        if (type_itizi_not == 1) { pos.x = ps.data.x; pos.y = ps.data.y; pos.z = ps.data.z; }
        else if (type_itizi_not == 2) { pos.x = ps.data.x_itchizi; pos.y = ps.data.y_itchizi; pos.z = ps.data.z_itchizi; }
        else
        {
            pos.x = ps.data.x;
            pos.x += ps.data.x_itchizi;
            pos.y = ps.data.y;
            pos.y += ps.data.y_itchizi;
            pos.z = ps.data.z;
            pos.z += ps.data.z_itchizi;
        }

        if (type == -1) { return pos; }

        Vector2 pic_size = GetSize(pic_name);
        Vector2 bairitu100 = bairitu01(pic_name);

        // Every type other than -1 needs a RectTransform on pic_obj_childe.
        Vector3 parent_pos = (Vector3)ps.pic_obj_childe.GetComponent<RectTransform>().localPosition;
        float zure_zahyou_x;
        float zure_zahyou_y;

        float baritsu_x = bairitu100.x;
        float baritsu_y = bairitu100.y;

        // The child's offset is added as is for waku_type, multiplied by the size and subtracted
        // for canvas_type, and multiplied by bairitu01 and added otherwise; canvas_type with x 0,
        // width 200 and offset 0.5 gives -100.
        switch (ps.obj_oya_type)
        {
            case "waku_type":
                zure_zahyou_x = pos.x + parent_pos.x;
                zure_zahyou_y = pos.y + parent_pos.y;
                break;
            case "canvas_type":
                zure_zahyou_x = pos.x - (pic_size.x * parent_pos.x);
                zure_zahyou_y = pos.y - (pic_size.y * parent_pos.y); 
                break;
            default:
                float f_x_zure = baritsu_x * parent_pos.x;
                zure_zahyou_x = pos.x + f_x_zure;
                float f_y_zure = baritsu_y * parent_pos.y;
                zure_zahyou_y = pos.y + f_y_zure;
                break;
        }

        // type 0, or a negative type other than -1, keeps the caller's x_point and y_point; 1 to 4
        // pick a corner and higher types the centre.
        if (type > 0)
        {
            switch (type)
            {
                case 1: //type1 ==画像左上を起点に表示
                    x_point = 1.0f; y_point = -1.0f;
                    break;
                case 2: //type2 ==画像右上を起点に表示
                    x_point = -1.0f; y_point = -1.0f;
                    break;
                case 3: //type3 ==画像右下を起点に表示
                    x_point = -1.0f; y_point = 1.0f;
                    break;
                case 4: //type4 ==画像左下を起点に表示
                    x_point = 1.0f; y_point = 1.0f;
                    break;
                default:
                //x_point , y_point === -1.0f から　1.0fまで　========================
                x_point = 0.0f; y_point = 0.0f;  //中央を起点に表示
                    break;
            }
        }

        x_point *= (-1.0f); y_point *= (-1.0f); //この計算を行わないと反対方向に移動する為反転させる
        // Example: type 1 makes x_point -1 after the inversion, so with zure_zahyou_x 0 and width
        // 200 the result x is -100.
        pos.x = zure_zahyou_x + (x_point * pic_size.x / 2.0f);
        pos.y = zure_zahyou_y + (y_point * pic_size.y / 2.0f);

        return pos;
    }

    /// <summary>
    /// Returns percent; the combined form multiplies the base by (itchizi + 100) / 100, so 150 with
    /// -50 gives 75.
    /// </summary>
    public static Vector2 bairitu100(string pic_name, int type_itizi_not = 0)
    {
        Vector2 size = new Vector2();

        if (PictureOps.HasPicture(pic_name) == false) { return size; }
        picture.pic_cach ps = picture.pic_cach_list[pic_name];

        if (type_itizi_not == 1) { size.x = ps.data.bairitu_x; size.y = ps.data.bairitu_y; }
        else if (type_itizi_not == 2) {
            size.x = ps.data.bairitu_x_itchizi; size.y = ps.data.bairitu_y_itchizi;
        }
        else
        {
            float f = ps.data.bairitu_x;
            float f_itc = (ps.data.bairitu_x_itchizi + 100.0f) / 100.0f;
            f = f * f_itc;
            size.x = f;

            f = ps.data.bairitu_y;
            f_itc = (ps.data.bairitu_y_itchizi + 100.0f) / 100.0f;
            f = f * f_itc;
            size.y = f;
        }

        return size;
    }


    /// <summary>
    /// Same value as a fraction, so 75 percent becomes 0.75.
    /// </summary>
    public static Vector2 bairitu01(string pic_name, int type_itizi_not = 0)
    {
        Vector2 size = bairitu100(pic_name, type_itizi_not);
        size /= 100.0f;
        return size;
    }

    //gazou_type 0 === 拡張後のサイズ 1===デフォルトのサイズ
    public static Vector2 GetSize(string pic_name, int gazou_type = 0)
    {
        // No HasPicture check here, so the name must already be a key of pic_cach_list.
        Vector2 bairitu_size;
        picture.pic_cach ps = picture.pic_cach_list[pic_name];
        GameObject pic_obj;

        // sprite_type uses the renderer's world-space bounds, waku_type the SpriteRenderer size
        // times local scale, canvas_type sizeDelta times bairitu01, and other types the raw
        // sizeDelta.
        switch (ps.obj_oya_type)
        {
            case "sprite_type":

                pic_obj = ps.pic_obj_childe;

                Bounds bounds_s = (Bounds)pic_obj.GetComponent<SpriteRenderer>().bounds;

                //SpriteRenderer
                float f_sx = bounds_s.size.x;
                float f_sy = bounds_s.size.y;

                bairitu_size = new Vector2(f_sx, f_sy);

                break;
            case "waku_type":
                //Vector3で取得しているが、画像のy angle　zは０固定の為　xとyだけ取れればOKだけど、　size_detaがvector2の為に
                //vector3で扱うと単体で使うときに不便になる為2次元に無理やり詰め直してる

                //RectTransform//Sprite
                pic_obj = ps.pic_obj_childe;
                Vector2 bairitu_v2 = (Vector2)pic_obj.GetComponent<SpriteRenderer>().size;
                Vector2 objx = ((Vector2)pic_obj.GetComponent<Transform>().localScale);
                float f_x = bairitu_v2.x * objx.x;
                float f_y = bairitu_v2.y * objx.y;
                bairitu_size = new Vector2(f_x, f_y);
                break;
            case "canvas_type":
                //RectTransform//Sprite
                pic_obj = ps.pic_obj_childe;
                bairitu_size = (Vector2)pic_obj.GetComponent<RectTransform>().sizeDelta;

                // Example: sizeDelta (400, 300) at 50 percent gives (200, 150).
                bairitu_size = (bairitu_size * bairitu01(pic_name,0));
                break;
            default:
                //RectTransform//Sprite

                pic_obj = ps.pic_obj_childe;
                bairitu_size = (Vector2)pic_obj.GetComponent<RectTransform>().sizeDelta;
                break;
        }

        // gazou_type 1 divides out the combined scale for every parent type: a measured width of
        // 200 at 50 percent becomes 400.
        if (gazou_type == 1)
        {
            Vector2 pic_scale = new Vector2();
            pic_scale = bairitu100(pic_name);
            float sx = 100.0f / (pic_scale.x);
            float sy = 100.0f / (pic_scale.y);
            bairitu_size.x = bairitu_size.x * sx;
            bairitu_size.y = bairitu_size.y * sy;
        }

        return bairitu_size;
    }

    /// <summary>
    /// Returns the percentage that would turn the current measured size into x_size by y_size, e.g.
    /// width 200 and x_size 300 give 150.
    /// </summary>
    public static Vector2 size_biritu(string pic_name, float x_size, float y_size)
    {
        Vector2 return_size;

        Vector2 pic_size = GetSize(pic_name);

        return_size.x = x_size / pic_size.x * 100.0f;
        return_size.y = y_size / pic_size.y * 100.0f;

        return return_size;

    }

    /// <summary>
    /// An unknown name gives 0, the same as a real layer 0; the combined form adds
    /// layer_no_itichizi to layer_no.
    /// </summary>
    public static int layer_no(string pic_name, int type_itizi_not = 0)
    {
        if (PictureOps.HasPicture(pic_name) == false) { return 0; }
        picture.pic_cach ps = picture.pic_cach_list[pic_name];

        int layer;
        if (type_itizi_not == 1) { layer = ps.data.layer_no; }
        else if (type_itizi_not == 2) { layer = ps.data.layer_no_itichizi; }
        else
        {
            layer = ps.data.layer_no;
            layer += ps.data.layer_no_itichizi;
        }

        return layer;
    }

    /// <summary>
    /// Starting from 0 means no pictures or only negative layers yield 0; skipping devac_pic_flag
    /// pictures keeps anmaku's layer 20000 out of the result.
    /// </summary>
    public static int max_layer()
    {
        int layer_max = 0;
        int now_layer_no = 0;
        List<string> keys = new List<string>(picture.pic_cach_list.Keys);//順番を変えない為についか
        foreach (string item in keys)
        {
            if (PictureOps.HasPicture(item) == false) { continue; }
            if (picture.pic_cach_list[item].data.devac_pic_flag > 0) { continue; }
            now_layer_no = layer_no(item);
            if (now_layer_no > layer_max) { layer_max = now_layer_no; }

        }
        return layer_max;
    }

    /// <summary>
    /// Values stay on the 0–255 scale and the combined sum is not clamped, so 250 plus 20 gives
    /// 270.
    /// </summary>
    public static Color GetColor255(string pic_name, int type_itizi_not = 0)
    {
        Color col = new Color();

        if (PictureOps.HasPicture(pic_name) == false) { return col; }
        picture.pic_cach ps = picture.pic_cach_list[pic_name];

        if (type_itizi_not == 1)
        {
            col.a = ps.data.color255_a;
            col.r = ps.data.color255_r;
            col.g = ps.data.color255_g;
            col.b = ps.data.color255_b;
        }
        else if (type_itizi_not == 2)
        {
            col.a = ps.data.color255_a_itchizi;
            col.r = ps.data.color255_r_itchizi;
            col.g = ps.data.color255_g_itchizi;
            col.b = ps.data.color255_b_itchizi;
        }
        else
        {
            col.a = ps.data.color255_a;
            col.r = ps.data.color255_r;
            col.g = ps.data.color255_g;
            col.b = ps.data.color255_b;

            col.a += ps.data.color255_a_itchizi;
            col.r += ps.data.color255_r_itchizi;
            col.g += ps.data.color255_g_itchizi;
            col.b += ps.data.color255_b_itchizi;
        }

        return col;
    }

    public static Color GetColor01(string pic_name, int type_itizi_not = 0)
    {

        // The 0–255 colour is passed to picture.set_col_no and its result is returned; an unknown
        // name gives all zeros.
        if (PictureOps.HasPicture(pic_name) == false) { return new Color(); }
        Color set_col = GetColor255(pic_name, type_itizi_not);
        return picture.set_col_no(set_col);
    }


    //=======================================================
    //角度
    //=======================================================
    public static Vector3 GetRotation(string pic_name, int type_itizi_not = 0)
    {
        // The combined form adds per axis, e.g. RotationZ 30 with rol_z_itchizi 15 gives 45.
        Vector3 rol = new Vector3();
        if (PictureOps.HasPicture(pic_name) == false) { return rol; }
        picture.pic_cach ps = picture.pic_cach_list[pic_name];
        if (type_itizi_not == 1)
        {
            rol.x = ps.data.RotationX;
            rol.y = ps.data.RotationY;
            rol.z = ps.data.RotationZ;
        }
        else if (type_itizi_not == 2)
        {
            rol.x = ps.data.rol_x_itchizi;
            rol.y = ps.data.rol_y_itchizi;
            rol.z = ps.data.rol_z_itchizi;
        }
        else
        {
            rol.x = ps.data.RotationX;
            rol.y = ps.data.RotationY;
            rol.z = ps.data.RotationZ;

            rol.x += ps.data.rol_x_itchizi;
            rol.y += ps.data.rol_y_itchizi;
            rol.z += ps.data.rol_z_itchizi;
        }
        return rol;
    }

    public static Quaternion rol_quate(string pic_name, int type_itizi_not = 0)
    {
        Vector3 r = GetRotation(pic_name, type_itizi_not);
        // Quaternion.Euler takes degrees, and an unknown name gives zero angles, which is the
        // identity rotation.
        return Quaternion.Euler(r.x, r.y, r.z);
    }


}
