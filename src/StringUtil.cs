/*
 * String helpers used across the game: cutting text before or after a marker, splitting and
 * joining on separators, and parsing numbers out of text that carries symbols or units. They also
 * read "title: value" entries, strip source comments, count occurrences and pad text. Each method
 * works through IndexOf, Substring, Split or Replace calls on its input and returns the result;
 * the methods keep no state of their own, and str_dou reads the public SEIKI pattern. Several take
 * a separator that goes to Regex.Split or Regex.Replace, so it acts as a pattern. Integer flags
 * (type, blank_flag, kuuhaku, atamaOK) switch between variants, and TextAfter, kirdasi_front and
 * kirdasi_back are reused by the higher-level helpers.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
public class StringUtil
{
    /// <summary>
    /// Matches any character other than a digit, '.' or ','; str_dou splits on it, so a number ends
    /// at the first such character.
    /// </summary>
    public static string SEIKI = @"[^0-9.,]";
    /// <summary>
    /// 次の前の文字を含まない後を返す。
    /// </summary>
    /// <param name="str">main文字列</param>
    /// <param name="next">対象文字列</param>
    /// <returns></returns>
    public static string TextAfter(string str, string next)
    {
        // Only the first occurrence counts: TextAfter("a=b=c", "=") gives "b=c". An empty next is
        // found at index 0, so the whole string comes back.
        int i = str.IndexOf(next);
        if (i <= -1) { return string.Empty; }//見つからない場合は空の文字を返す。
        int next_length = next.Length;

        //取り出す文字列をmozi_ichiから取り出す。
        int start = i + next_length;//始まりの位置を決める。
        int taisyou_length = str.Length - i - next_length;

        str = str.Substring(start, taisyou_length);
        return str;
    }
    /// <summary>
    /// strの文字列をdouble型にして返す。
    /// </summary>
    /// <param name="str">変換対象の文字列</param>
    /// <returns></returns>
    public static double str_dou(string str)
    {
        double rt = 0;
        double set_huho = 1;
        // A leading minus is turned into a sign factor and cut off, because SEIKI would otherwise
        // treat '-' as a separator and stop the number before it starts.
        if (front(str, "-") == true)
        {
            set_huho = -1;
            str = kirdasi_back(str, "-", 0, 0);
        }

        //strから円とカンマを除去して変換する
        string[] sp = Regex.Split(str, SEIKI);
        if (sp[0] == string.Empty) { str = "0"; }
        else { str = Regex.Replace(sp[0], SEIKI, string.Empty); }//円を抜く。カンマを抜く。
        // double.Parse still throws FormatException on a chunk it cannot read, such as "1.2.3".
        rt = double.Parse(str);
        rt *= set_huho;//プラマイ付加

        return rt;
    }
    /// <summary>
    /// int型(整数)にして返す
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int str_int(string str)
    {
        double rt = str_dou(str);
        // The cast truncates toward zero: "3.9" gives 3 and "-3.9" gives -3.
        return (int)rt;

    }
    /// <summary>
    /// flotにして返す
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static float str_flo(string str)
    {
        double rt = str_dou(str);
        return (float)rt;

    }
    /// <summary>
    /// ファイルパスからファイル名を返す
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string file_name(string file_path)
    {
        // Keeps what follows the last '/' and then what follows the last '\', so mixed separators
        // work: "a/b\c.png" becomes "b\c.png" and then "c.png". A path with neither separator is
        // returned unchanged.
        file_path = StringUtil.kirdasi_back(file_path, "/", 0, 1);
        file_path = StringUtil.kirdasi_back(file_path, @"\", 0, 1);
        return file_path;
    }
    /// <summary>
    /// 切る文字を含まない、文字を返す
    /// </summary>
    /// <param name="mozi">全文章</param>
    /// <param name="kiri">切る文章</param>
    /// <param name="type">0は先頭から、1は最後から探す</param>
    /// <returns></returns>
    public static string kirdasi_back(string mozi, string kiri, int blank_flag = 0, int type = 0)
    {
        int i = -1;
        // type 1 searches from the end; any other value searches from the start.
        if (type == 1)
        {
            //最後の文字から見つける
            i = mozi.LastIndexOf(kiri);
        }
        else
        {
            i = mozi.IndexOf(kiri);
        }
        // When kiri is absent, the input is returned whole unless blank_flag is 1, which gives an
        // empty string. ("x_y_z", "_") gives "y_z", and with type 1 it gives "z".
        if (i >= 0)
        {
            int length = kiri.Length;

            int start = i + length;
            int taisyou_length = mozi.Length - i - length;

            mozi = mozi.Substring(start, taisyou_length);
        }
        else if(blank_flag == 1)
        {
            mozi = string.Empty;
        }
        return mozi;
    }
    /// <summary>
    /// 前の文字を返す
    /// </summary>
    /// <param name="mozi">全文章</param>
    /// <param name="kiri">切る文章</param>
    /// <param name="type">0は先頭から、1は最後から探す</param>
    /// <returns></returns>
    public static string kirdasi_front(string mozi, string kiri, int blank_flag = 0, int type = 0)
    {
        int i = -1;
        if (type == 1)
        {
            //最後の文字から見つける
            i = mozi.LastIndexOf(kiri);
        }
        else
        {
            i = mozi.IndexOf(kiri);
        }
        if (i >= 0)
        {        
            // Keeps the text before the match: ("x_y_z", "_") gives "x", and with type 1 it gives
            // "x_y". Not-found handling is the same as in kirdasi_back.
            mozi = mozi.Substring(0, i);
        }
        else if (blank_flag == 1)
        {
            mozi = string.Empty;
        }
        return mozi;
    }
    /// <summary>
    /// 後ろの改行を削除する
    /// </summary>
    /// <param name="mozi"></param>
    /// <returns></returns>
    public static string TrimLastNewline(string mozi)
    {
        string kiri = "\n";
        int i = mozi.LastIndexOf(kiri);
        // Only one trailing "\n" is removed, and a "\r" before it stays: "ab\n\n" becomes "ab\n".
        if (EndsWithText(mozi, kiri))
        {
            mozi = mozi.Substring(0, i);
        }
        return mozi;
    }

    /// <summary>
    /// strの中にcheckがあればtrueを返す
    /// </summary>
    /// <param name="str"></param>
    /// <param name="check"></param>
    /// <returns></returns>
    public static bool check(string str,string check)
    {
        if (str.Contains(check) == true)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 文字列置き換え
    /// </summary>
    /// <param name="str"></param>
    /// <param name="check"></param>
    /// <param name="tikango"></param>
    /// <returns></returns>
    public static string tikan(string str,string check,string tikango)
    {
        // check is compiled as a regular expression and every match is replaced, so characters
        // such as '.' or '*' act as pattern syntax.
        Regex r = new Regex(check);
        string rs = r.Replace(str, tikango);
        return rs;
    }
    /// <summary>
    /// strをcheckで分割して返す
    /// </summary>
    /// <param name="str">元の文字</param>
    /// <param name="check">分割する文字</param>
    /// <param name="kuuhaku"> 1なら空白を削除する</param>
    /// <returns></returns>
    public static string[] hairetu(string str, string check,int kuuhaku=0)
    {
        // Without kuuhaku, every separator splits, so "a,,b" gives a, an empty item, and b.
        if(kuuhaku==0)
        {
            return Regex.Split(str, check);
        }
        else
        {
            //空白をなしにして分割する。
            string ck = check + check;
            // Doubled separators are collapsed until none remain, so "a,,,b" splits into a and b.
            // A separator at the very start or end still yields an empty first or last item.
            while (str.Contains(ck))
            {
                str = Regex.Replace(str, ck, check);;
            }
            return Regex.Split(str, check);
        }
    }
    /// <summary>
    /// splitしてlistにして返す
    /// </summary>
    /// <param name="str"></param>
    /// <param name="check"></param>
    /// <param name="kuuhaku"></param>
    /// <returns></returns>
    public static List<string> split_list(string str, string check, int kuuhaku = 0)
    {
        if (kuuhaku != 0)
        {
            //空白をなしにして分割する。
            string ck = check + check;
            while (str.Contains(ck))
            {
                str = Regex.Replace(str, ck, check); ;
            }
        }
        // Same collapsing and splitting as hairetu, with the pieces copied into a new list.
        string[] aa = Regex.Split(str, check);
        List<string> re_List= new List<string>();
        for (int i =0;i< aa.Length;i++)
        {
            re_List.Add(aa[i]);
        }
        return re_List;
    }
    /// <summary>
    /// 配列を文字列にして返す
    /// </summary>
    /// <param name="str"></param>
    /// <param name="check"></param>
    /// <param name="atamaOK"></param>
    /// <returns></returns>
    public static string strenger(string[] str, string check, int atamaOK=0)
    {
        string rt = string.Empty;
        for(int i = 0;i<str.Length;i++)
        {
            // Each item is preceded by the separator, giving ",a,b". With atamaOK 0, TextAfter
            // drops everything up to the first separator, leaving "a,b". An empty input returns an
            // empty string.
            rt += check;
            rt += str[i];
        }
        if(atamaOK == 0)
        {    
            rt = TextAfter(rt, check);
        }
        return rt;
    }
    /// <summary>
    /// 配列を文字列にして返す
    /// </summary>
    /// <param name="str"></param>
    /// <param name="check"></param>
    /// <param name="atamaOK"></param>
    /// <returns></returns>
    public static string strenger(List<string> str, string check, int atamaOK = 0)
    {
        string rt = string.Empty;
        for (int i = 0; i < str.Count; i++)
        {
            rt += check;
            rt += str[i];
        }
        if (atamaOK == 0)
        {
            rt = TextAfter(rt, check);
        }
        return rt;
    }
    /// <summary>
    /// csv型の一部を削除して返す
    /// </summary>
    /// <param name="main"></param>
    /// <param name="csv_next"></param>
    /// <returns></returns>
    public static string csv_trim(string main,string csv_next)
    {
        //空白をなしにして分割する。
        string ck = csv_next+csv_next;
        // Collapses runs of the separator, then removes at most one leading and one trailing copy:
        // ",a,,b," becomes ",a,b," and then "a,b".
        while (main.Contains(ck))
        {
            main = Regex.Replace(main, ck, csv_next); ;
        }
        if (main.StartsWith(csv_next) == true)
        {
            //最初が文字だった場合
            main = main.Substring(csv_next.Length, main.Length - csv_next.Length);
        }
        if (main.EndsWith(csv_next) == true)
        {
            //最後が文字だった場合
            main = main.Substring(0, main.Length - csv_next.Length);
        }
        return main;
    }
    /// <summary>
    /// 最初から始まっているかどうかを調べる
    /// </summary>
    /// <param name="main"></param>
    /// <param name="srech_str"></param>
    /// <returns></returns>
    public static bool front(string main, string srech_str)
    {
        // An empty search string counts as not found, although IndexOf would report 0 for it.
        if (srech_str == string.Empty) { return false; }
        if (main.IndexOf(srech_str) == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 最後に含んでいるかどうかを調べる
    /// </summary>
    /// <param name="main"></param>
    /// <param name="srech_str"></param>
    /// <returns></returns>
    public static bool EndsWithText(string main, string srech_str)
    {
        // Same empty-string rule as front.
        if (srech_str == string.Empty) { return false; }
        if (main.EndsWith(srech_str) == true)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 改行コードを\n『だけ』にする
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string NormalizeNewlines(string text)
    {
        string rn = "\r\n";
        if (text != string.Empty)
        {
            //改行コード変更
            text = text.Replace(rn, "\n");//先に\r\nを\nにする
            text = text.Replace("\r", "\n");//scvファイルぽ場合'\r\n'しか対応していないので、置き換え
        }
        return text;
    }
    /// <summary>
    /// 対象タイトルの文章を得る
    /// ファイルデータと同じようなデータ型
    /// タイトル：
    /// 中身
    /// </summary>
    /// <param name="text"></param>
    /// <param name="title"></param>
    /// <returns></returns>
    public static string data_get(string text,string title)
    {
        string rt =string.Empty;
        //改行コード変更
        text = "\n" + NormalizeNewlines(text);
        //全角と半角の':'の違いを吸収
        text = text.Replace("：", ":");
        title = title.Replace("：", ":");
        if (EndsWithText(title, ":") == false) { title += ":"; }        

        // Adding a line break after every copy of the title moves an inline value onto its own
        // line, and collapsing blank lines joins title and value even when empty lines sit between
        // them. "name：Taro\nage:20" with title "name" becomes "\nname:\nTaro\nage:20" and returns
        // "Taro". Spaces after the colon are kept, and a missing title returns an empty string.
        text = text.Replace(title, title + "\n");
        while (true)
        {
            if (StringUtil.check(text, "\n\n") == false) { break; } 
            text = text.Replace("\n\n", "\n");
        }

        //文字列の1つ前
        string check = "\n" + title + "\n";
        //'check'の文字列がある場合。
        if (StringUtil.check(text, check) == true)
        {
            //最後にディレクトリ取得
            text = kirdasi_back(text, check, 0, 0);
            //末端
            text += "\n";
            //一つ目がファイルパス取得
            rt = kirdasi_front(text, "\n", 0, 0);
        }
        return rt;
    }
    /// <summary>
    /// ソースからコメントを消す
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string komento_kesi(string str)
    {
        //ソースコードからコメントを消します。
        //改行から改行までのコメントを消す。
        str = tikan(str, @"//.*\n", string.Empty);
        //*/のコメントの場合
        string target = str;
        // The line-comment pass above needs a newline after the comment, so a // comment on the
        // last line without one stays, and the removed newline joins the following line onto the
        // text before the //.
        string nokori = string.Empty;
        while (true)//whileの中で処理が止まらなかったときのためだけtrueを入れる。
        {
            if (check(str, @"/*") == true)
            {
                target = kirdasi_front(str, @"/*", 1, 0);
                nokori = string.Empty;
                if (check(str, @"*/") == true)
                {
                    nokori = kirdasi_back(str, @"*/", 1, 0);                    
                }
            }
            else { break; }
            target = tikan(target, @"\*/", string.Empty);
            str = target + nokori;//コメント除去した文章を入れる
        }
        return str;
    }
    /// <summary>
    /// indexOfのcountのようなもの
    /// </summary>
    /// <param name="str">本体の文字列</param>
    /// <param name="mozi">検索したい文字列</param>
    /// <returns></returns>
    public static int count(string str, string mozi)
    {
        // Splitting on the escaped text gives one more piece than there are non-overlapping
        // matches: count("a\nb\nc", "\n") is 2 and count("aaa", "aa") is 1.
        return Regex.Split(str, Regex.Escape(mozi)).Length-1;
    }
    /// <summary>
    /// 文字数を" "で埋める
    /// </summary>
    /// <param name="item"></param>
    /// <param name="mozi"></param>
    /// <returns></returns>
    public static string PadToLength(string msg, string taisyu_msg, string ume_mozi= " ")
    {
        if (ume_mozi == string.Empty) { ume_mozi = " "; }
        while (true)
        {
            // The filler is prepended until msg is at least as long as taisyu_msg, whose content
            // is otherwise ignored: ("7", "100") gives "  7". A multi-character filler can
            // overshoot the length, and a msg that is already long enough comes back unchanged.
            int s = taisyu_msg.Length - msg.Length;
            if(s<=0){break;}
            msg = ume_mozi + msg;
        }
        return msg;
    }
}
