using UnityEngine;

/// <summary>
/// 図形（四角）の描画
/// </summary>
public class dorrow
{
    /// <summary>
    /// 四角の設定
    /// </summary>
    public struct pic_dorrow_set
    {
        //位置
        public float x;
        public float y;

        //大きさ
        public float size_x;
        public float size_y;

        //ピボット 0 中央、1 左上、2 右上、3 右下、4 左下
        public int pivot;

        //0 なら透明（クリック・マウス重ね用）、それ以外は見える
        public int box_test_col;
    }

    /// <summary>
    /// 初期設定（画面全体 800x600、左下ピボット、透明）
    /// </summary>
    public static pic_dorrow_set dorrow_set(pic_dorrow_set set = default(pic_dorrow_set))
    {
        set.x = 0f;
        set.y = 0f;
        set.size_x = 800f;
        set.size_y = 600f;
        set.pivot = 4;
        set.box_test_col = 0;
        return set;
    }

    /// <summary>
    /// 白い四角を画像として表示する（同じ名前があれば置き換え）
    /// </summary>
    /// <param name="pic_name">画像名</param>
    /// <param name="set">設定</param>
    /// <param name="layer_no">レイヤー</param>
    /// <param name="waku_haba">未使用</param>
    public static void pic_box(string pic_name, pic_dorrow_set set, int layer_no, int waku_haba = 0)
    {
        picture.pic_print(pic_name, picture.picture_path + "betanuri", layer_no);
        picture.ch_pivot(pic_name, set.pivot);

        Vector2 bairitu = pic_get.size_biritu(pic_name, set.size_x, set.size_y);
        PictureOps.Scale(pic_name, bairitu.x, bairitu.y);
        PictureOps.Move(pic_name, set.x, set.y);

        if (set.box_test_col == 0)
        {
            PictureOps.alpha(pic_name, 0f);
        }
    }
}
