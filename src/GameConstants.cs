/*
 * Holds shared fixed settings, grouped into nested structs: picture layer numbers and type tags,
 * operation tokens, the save folder and file extension, effect and sound object names, and a size
 * count. Almost every member is a const, so it is fixed at compile time and read through the
 * struct name, as adv_save does with SaveConstants.kakutyousi to build names such as save3.saf.
 * pre_path is the one static field that can change at run time, and pic_name_waku is a private
 * instance field.
 */
using UnityEngine;
public class GameConstants
{

    //フレーム(描画処理一回分の時間)を0.1f表記する為の
    //これだと一回表記まで10フレームを描画する事になる
    public const float flame_timaer = 0.1f;
    //エラーメッセージ表記専用パッケージ
    string pic_name_waku = "文字表示枠";

    /// <summary>
    /// Static rather than const, so it can be reassigned at run time; it ends with a slash, so a
    /// name appended to it forms a path such as Prefabs/x.
    /// </summary>
    public static string pre_path = "Prefabs/";
    //色設定用tag||画像表記挙動|画像のサイズ変更や|枠色設定|位置移動そ
    #region pic
    #region 表記関係 
    //表記する際に子オブジェクトの挙動を表記するための項目
    public struct PicConstants
    {
        //エラー表記用
        public const int PriorityBase = 20;
        //エラー表記用記に２を足しているのは
        //テキストボックスを外が突きぬけて
        //枠線がハミ出すので座標を下げるため
        public const int PriorityHigh = 22;
        //エラー表記用
        public const int err_layer_no = -11111;
        //暗幕表記用
        public const int anmaku_layer_no = 30000;
        //暗幕表記名+リロード時に一枚しかない
        //暗幕を作る
        public const string anmaku_pic_name = "暗幕____";
        /// <summary>
        /// structpicにて使用
        /// エラーメッセージ周り
        /// 暗幕等で使う
        /// </summary>
        public const float msg_size_y = 100;
        public const float msg_alpha = 150;
        public const string obj_oya_type_sprite = "sprite_type";
        public const string obj_oya_type_canvas = "canvas_type";
        public const string obj_oya_type_midle_spri = "midle_sprite_type";
        public const string obj_oya_type_waku = "waku_type";
        public const string obj_type_text = "text_type";
        public const string obj_type_image = "image_type";
        public const string obj_type_sprite = "sprite_type";
        public const string obj_type_waku = "sprite_waku";
        public const string obj_type_line = "sprite_line";
        public const string obj_print_sprite = "sprite";
        public const string obj_print_waku = "waku";
        public const string obj_print_mozi = "mozi";
        public const string obj_print_image = "image";
    }
    #endregion
    #region 処理系
    /// <summary>
    /// Each token is wrapped in full-width ＃ marks, so any code matching them must use the same
    /// full-width character and not the ASCII #.
    /// </summary>
    public struct pic_syori
    {
        public const string idou = "＃idou＃";
        public const string color = "＃color＃";
        public const string color_a = "＃color_a＃";
        public const string bairitu = "＃bairitu＃";

        public const string RotateOp = "＃kakudo＃";
        public const string delete = "＃sakuzyo＃";
    }
    #endregion
    #region 重複処理系
    /// <summary>
    /// None of these tokens equals a pic_syori token; for example ＃idou_ouhuku＃ differs from
    /// ＃idou＃, so the two sets can be told apart by exact comparison.
    /// </summary>
    public struct pic_syori_move
    {
        public const string ouhuku_idou = "＃idou_ouhuku＃";
        public const string ouhuku_flash = "＃flash_ouhuku＃";
        public const string ouhuku_alpha = "＃alpha_ouhuku＃";
    }
    #endregion
    #endregion
    #region save_load
    public struct SaveConstants
    {
        /// <summary>
        /// This is a relative path, so it resolves against the process working directory; adv_save
        /// writes the same folder as its own literal string and does not read this constant.
        /// </summary>
        public const string path = "./save_data/";
        /// <summary>
        /// Includes the leading dot, so adv_save.get_save_file_name turns slot 0 into save0.saf.
        /// </summary>
        public const string kakutyousi = ".saf";
    }
    #endregion
    #region 疑似フラッシュ
    public struct effect
    {
        public const string flash = "フラッシュ";
        public const string box = "エフェクト背景";
    }
    #endregion
    #region 音楽
    public struct sound
    {
        //レイヤー名
        //メインの場所
        public const string bgm_main = "BGMプレイヤー";
        public const string se_main = "基本効果音";
        public const string voice_main = "基本音声";
    }
    #endregion
    public struct SizeConstants
    {
        /// <summary>
        /// 多段色変え処理計数
        /// </summary>
        public const int size = 8;
    }


}
