/*
 * Builds, parses, writes and reads the save text that play_text's progress goes into. Each entry
 * is made by data_one_string as ＃title「escaped value」％titleEND, and entries are joined end to end.
 * adv_save_data produces the current script path, the skip count and a timestamped label taken
 * from play_text.last_msg. get_deta_dic turns a whole save text into a title-to-value dictionary,
 * while get_save_data and get_save_data2 pull one entry out and cut it from the caller's string.
 * save_syori and load_syori move that text to and from a file through file_cont's byte conversion
 * and transform calls.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

public class SaveData
{
    public static float play_text_sokudo = 0.5f;

    /// <summary>
    /// Count of 文章 commands run while play_text.skip_syori is zero. play_text.syori adds one for
    /// each, RunText copies it into skip_syori so a load fast-forwards that many, and it is zeroed
    /// when a script ends or a scene is loaded.
    /// </summary>
    public static int play_text_skip = 0;

    /// <summary>
    /// Relative path, resolved against the process working directory.
    /// </summary>
    public static string save_floder = "./savefile/";
    //セーブファイルフォルダ作る
    public static void ch_save_folder()
    {
        file_cont.CHECK_FOLDER(SaveData.save_floder, 1);
    }
    //セーブに使うデータ群
    public static string adv_save_data()
    {
        // Three entries in fixed order: the script path, the skip count and the display label.
        string ret = string.Empty;
        ret = ret + data_one_string("現在読み込みファイル", play_text.load_file_path);
        ret = ret + data_one_string("現在スキップ", play_text_skip);
        string msg_title = play_text.last_msg;
        // The label keeps at most 15 characters of the last message; Minimum caps the length so
        // Substring cannot run past a shorter message, e.g. a 6-character line is kept whole.
        int subatta = 15;
        subatta = GameUtility.Minimum(subatta, msg_title.Length);
        msg_title = msg_title.Substring(0, subatta);
        string date_str = System.DateTime.Now.ToString("MM/dd HH:mm:ss");
        // Result shape: the time in brackets as MM/dd HH:mm:ss, then the cut message.
        string titi = string.Format("[{0}]{1}", date_str, msg_title);
        ret = ret + data_one_string("表示用データ", titi);
        return ret;
    }

    //一括データ文字列を辞書にして返す

    public static Dictionary<string, string> get_deta_dic(string angou_str)
    {
        Dictionary<string, string> ret = new Dictionary<string, string>();
        string split_sport = "＃";

        // ＃ has no special meaning as a regex pattern, so this splits on each ＃, giving one piece
        // per entry.
        string[] split_str = Regex.Split(angou_str, split_sport);

        string one_end_title = string.Empty;
        split_sport = "「";
        //一行ずつ辞書に入れていく
        for (int i = 0; i < split_str.Length; i++)
        {
            one_end_title = StringUtil.kirdasi_front(split_str[i], split_sport);
            // When a title repeats, the first value is kept and later ones are skipped, which also
            // keeps Dictionary.Add from throwing on a duplicate key.
            if (ret.ContainsKey(one_end_title))
            {
                continue;
            }
            //一行から「以降を全部取る
            string one_end_text = StringUtil.kirdasi_back(split_str[i], split_sport);
            //」％タイトルEND
            string one_end_siteigo = string.Format("」％{0}END", one_end_title);

            // Removing the closing 」％titleEND leaves only the value, which then goes through
            // taihiki_modosi as in get_save_data.
            one_end_text = StringUtil.tikan(one_end_text, one_end_siteigo, string.Empty);

            one_end_text = file_cont.taihiki_modosi(one_end_text);

            //↓入れる
            ret.Add(one_end_title, one_end_text);
            DebugLog.Log(string.Format("タイトル{0}:{1}", one_end_title, one_end_text), 1);
        }
        return ret;
    }
    /// <summary>
    /// 一行のデータからセーブデータを取得してそれをリターンする
    /// 型はstring
    /// </summary>
    /// <param name="data">一行データ</param>
    /// <param name="title">取得したいデータ名</param>
    public static string get_save_data(ref string data, string title)
    {
        string ret = string.Empty;
        // Example: title 現在スキップ gives the markers ＃現在スキップ「 and 」％現在スキップEND; the text between them
        // is the value.
        string title_siteigo = string.Format("＃{0}「", title);
        string siteigo_end = string.Format("」％{0}END", title);

        //条件値がなかったら
        if (!StringUtil.check(data, title_siteigo))
        {
            // An absent start marker returns an empty string and leaves data untouched.
            return ret;
        }

        string[] split_str_head = Regex.Split(data, title_siteigo);


        string[] split_str_title = Regex.Split(split_str_head[1], siteigo_end);

        ret = split_str_title[0];
        // Rebuilding data from the text before the start marker and after the end marker removes
        // the consumed entry, so a caller can pull entries one after another from the same string.
        data = split_str_head[0] + split_str_title[1];

        ret = file_cont.taihiki_modosi(ret);

        return ret;
    }

    /// <summary>
    /// 一行のデータからセーブデータを取得してそれをリターンする
    /// データを書き換える
    /// 型はstring
    /// </summary>
    /// <param name="data">一行データ</param>
    /// <param name="title">取得したいデータ名</param>
    public static string get_save_data2(ref string data, string title)
    {
        // Same extraction as get_save_data, but the cuts around each marker are made with
        // kirdasi_front and kirdasi_back instead of Regex.Split.
        string ret = string.Empty;
        string title_siteigo = string.Format("＃{0}「", title);
        string siteigo_end = string.Format("」％{0}END", title);

        //条件値がなかったら
        if (!StringUtil.check(data, title_siteigo))
        {
            return ret;
        }

        string head = StringUtil.kirdasi_front(data, title_siteigo);


        ret = StringUtil.kirdasi_back(data, title_siteigo);

        string ato = StringUtil.kirdasi_back(ret, siteigo_end);

        ret = StringUtil.kirdasi_front(ret, siteigo_end);

        data = head + ato;

        ret = file_cont.taihiki_modosi(ret);

        return ret;
    }
    //一括セーブデータ一つを作る
    public static string data_one_string(string title, string data)
    {
        string siteigo = string.Empty;
        // Only the value is escaped; the title goes in as it stands, so a title containing ＃ or 「
        // would break the splits in get_deta_dic.
        data = file_cont.EscapeText(data);
        siteigo = string.Format("＃{0}「{1}」％{2}END", title, data, title);
        return siteigo;
    }
    public static string data_one_string(string title, int data)
    {
        // Numbers become text through string concatenation, so the float and double overloads
        // follow the current culture's number format.
        return data_one_string(title, string.Empty + data);
    }
    public static string data_one_string(string title, float data)
    {
        return data_one_string(title, string.Empty + data);
    }
    public static string data_one_string(string title, double data)
    {
        return data_one_string(title, string.Empty + data);
    }


    //セーブ処理

    public static void save_syori(string file_path, string save_string)
    {
        // Text to bytes, then file_cont.angouka, then the write; load_syori reads with
        // GET_FILE_BYTE, applies Decrypt and converts back to text.
        byte[] hairetu = file_cont.string_byte(save_string);
        byte[] angou_byte = file_cont.angouka(hairetu);
        file_cont.FILE_OUTPUT_BYTE(file_path, angou_byte);

    }

    //ロード処理

    public static string load_syori(string file_path)
    {
        string ret = string.Empty;
        // A missing file yields an empty string rather than an exception.
        if (!System.IO.File.Exists(file_path))
        {
            return ret;
        }
        byte[] anogousareta_load_byte = file_cont.GET_FILE_BYTE(file_path);
        byte[] load_byte = file_cont.Decrypt(anogousareta_load_byte);
        ret = file_cont.byte_string(load_byte);
        return ret;
    }

}
