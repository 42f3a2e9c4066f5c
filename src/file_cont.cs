/*
 * Converts save text to and from bytes and reads and writes files and Resources text. EscapeText
 * turns the five save-format marks into the escape character plus a digit, and taihiki_modosi
 * reverses that. Both build their shared tables on first use. string_byte and byte_string move
 * between text and UTF-8. angouka puts a four-byte mark in front and XORs every data byte with a
 * key stream from kagi; Decrypt strips the mark the same way and returns unmarked input unchanged.
 * A save can therefore be made by escaping, converting to bytes, encrypting and writing with
 * FILE_OUTPUT_BYTE, and read back by running those steps in reverse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// ファイル操作とセーブデータの変換
/// </summary>
public class file_cont
{
    /// <summary>
    /// The false argument means File.WriteAllText and AppendAllText below write no byte-order mark,
    /// so files begin directly with the text.
    /// </summary>
    static readonly UTF8Encoding utf8 = new UTF8Encoding(false);

    /// <summary>
    /// エスケープ文字
    /// </summary>
    const char escape_mozi = '〓';

    /// <summary>
    /// エスケープ表（元の文字 → 置き換え）
    /// </summary>
    static Dictionary<char, string> escape_list = null;

    /// <summary>
    /// エスケープ表の逆（置き換え → 元の文字）
    /// </summary>
    static Dictionary<string, char> modosi_list = null;

    /// <summary>
    /// 暗号化したデータの先頭の印
    /// </summary>
    static readonly byte[] angou_mark = { 0x41, 0x44, 0x56, 0x01 };

    /// <summary>
    /// 暗号の鍵
    /// </summary>
    static readonly byte[] angou_kagi = Encoding.ASCII.GetBytes("archer_taikenban");

    /// <summary>
    /// 起動時の処理
    /// </summary>
    public static void RIHNdae()
    {
    }

    /// <summary>
    /// エスケープ表を作る（セーブ書式の記号 ＃「」％ とエスケープ文字自身）
    /// </summary>
    public static void escape_data_set()
    {
        // A mark's index becomes its code: '＃' at index 1 becomes "〓1". The escape character
        // itself is index 0, so a literal 〓 in the text becomes "〓0" and can never be read back as
        // a code.
        string kigou = "〓＃「」％";
        escape_list = new Dictionary<char, string>();
        modosi_list = new Dictionary<string, char>();
        for (int i = 0; i < kigou.Length; i++)
        {
            // With five marks the codes are "〓0" to "〓4". Every code is therefore exactly two
            // characters, which taihiki_modosi relies on when it reads Substring(i, 2).
            string okikae = string.Format("{0}{1}", escape_mozi, i);
            escape_list[kigou[i]] = okikae;
            modosi_list[okikae] = kigou[i];
        }
    }

    /// <summary>
    /// セーブ書式の記号を含まない文字列にする
    /// </summary>
    public static string EscapeText(string str)
    {
        // The two tables are filled together by escape_data_set, so either one being null means
        // neither is ready.
        if (escape_list == null)
        {
            escape_data_set();
        }
        // Null and empty input both return an empty string.
        if (string.IsNullOrEmpty(str))
        {
            return string.Empty;
        }
        StringBuilder sb = new StringBuilder(str.Length);
        foreach (char c in str)
        {
            string okikae;
            if (escape_list.TryGetValue(c, out okikae))
            {
                sb.Append(okikae);
            }
            else
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// EscapeText を元に戻す
    /// </summary>
    public static string taihiki_modosi(string str)
    {
        if (modosi_list == null)
        {
            escape_data_set();
        }
        if (string.IsNullOrEmpty(str))
        {
            return string.Empty;
        }
        StringBuilder sb = new StringBuilder(str.Length);
        for (int i = 0; i < str.Length; i++)
        {
            char moto;
            // Only the escape character followed by a digit from the table is decoded. A trailing
            // 〓, or one followed by anything else, is copied as is. Round trip: "〓1" escapes to
            // "〓0" then "1", and that decodes back to "〓1".
            if (str[i] == escape_mozi && i + 1 < str.Length && modosi_list.TryGetValue(str.Substring(i, 2), out moto))
            {
                sb.Append(moto);
                // Skips the digit that has just been consumed as part of the code.
                i++;
                continue;
            }
            sb.Append(str[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// 文字列 → バイト列（UTF-8、BOMなし）
    /// </summary>
    public static byte[] string_byte(string str)
    {
        return utf8.GetBytes(str ?? string.Empty);
    }

    /// <summary>
    /// バイト列 → 文字列（UTF-8）
    /// </summary>
    public static string byte_string(byte[] data)
    {
        return data == null ? string.Empty : utf8.GetString(data);
    }

    /// <summary>
    /// 暗号化（印を付け、鍵の列と XOR する）
    /// </summary>
    public static byte[] angouka(byte[] data)
    {
        // A null input is treated as empty, so the result is just the four mark bytes.
        data = data ?? new byte[0];
        byte[] ret = new byte[angou_mark.Length + data.Length];
        Array.Copy(angou_mark, ret, angou_mark.Length);
        for (int i = 0; i < data.Length; i++)
        {
            // The key index starts at the first data byte, not at the mark, and Decrypt uses the
            // same index. XOR is its own inverse, so kagi serves both directions.
            ret[angou_mark.Length + i] = (byte)(data[i] ^ kagi(i));
        }
        return ret;
    }

    /// <summary>
    /// 復号（印のないデータはそのまま返す）
    /// </summary>
    public static byte[] Decrypt(byte[] data)
    {
        if (data == null)
        {
            return new byte[0];
        }
        // Data shorter than the mark, or with any byte that differs from it, counts as
        // unencrypted.
        bool mark_ari = data.Length >= angou_mark.Length;
        for (int i = 0; mark_ari && i < angou_mark.Length; i++)
        {
            mark_ari = data[i] == angou_mark[i];
        }
        if (!mark_ari)
        {
            // Returns a copy, so the caller gets a new array whether or not the data was
            // decrypted.
            return (byte[])data.Clone();
        }
        byte[] ret = new byte[data.Length - angou_mark.Length];
        for (int i = 0; i < ret.Length; i++)
        {
            ret[i] = (byte)(data[angou_mark.Length + i] ^ kagi(i));
        }
        return ret;
    }

    static byte kagi(int i)
    {
        // Cycles through the key bytes and mixes in i*31+7, keeping the low 8 bits. At i=1 this is
        // the key's second byte XOR 38. Equal plaintext bytes at different positions therefore
        // give different output.
        return (byte)(angou_kagi[i % angou_kagi.Length] ^ (i * 31 + 7));
    }

    /// <summary>
    /// バイト列をファイルに書く（上書き）
    /// </summary>
    public static void FILE_OUTPUT_BYTE(string path, byte[] data)
    {
        // Creates the folder first so that writing into a folder that does not exist yet succeeds.
        folder_tukuru(path);
        File.WriteAllBytes(path, data ?? new byte[0]);
    }

    /// <summary>
    /// ファイルをバイト列で読む（ないときは空）
    /// </summary>
    public static byte[] GET_FILE_BYTE(string path)
    {
        // A missing file reads the same as an empty one.
        if (!File.Exists(path))
        {
            return new byte[0];
        }
        return File.ReadAllBytes(path);
    }

    /// <summary>
    /// ファイルがあるか
    /// </summary>
    public static bool CHECK_FILE(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// フォルダがあるか。type 1 ならないときに作る
    /// </summary>
    public static bool CHECK_FOLDER(string path, int type = 0)
    {
        // Only type 1 creates the folder; any other value just checks for it.
        if (type == 1 && !Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        return Directory.Exists(path);
    }

    /// <summary>
    /// 文字列をファイルに書く（UTF-8）。tuika が true なら追記
    /// </summary>
    public static void FILE_OUTPUT(string path, string text, bool tuika = false)
    {
        folder_tukuru(path);
        if (tuika)
        {
            File.AppendAllText(path, text ?? string.Empty, utf8);
        }
        else
        {
            File.WriteAllText(path, text ?? string.Empty, utf8);
        }
    }

    static void folder_tukuru(string path)
    {
        string folder = Path.GetDirectoryName(path);
        // A bare file name has no folder part, so nothing is created for it.
        if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
    }

    /// <summary>
    /// フォルダ内のファイル名を kugiri で繋いで返す（ないときは空）
    /// </summary>
    public static string get_file_index(string path, string kugiri)
    {
        if (!Directory.Exists(path))
        {
            return string.Empty;
        }
        List<string> names = new List<string>();
        foreach (string one in Directory.GetFiles(path))
        {
            names.Add(Path.GetFileName(one));
        }
        // Sorts with an ordinal comparison because Directory.GetFiles gives no guaranteed order.
        // The list then does not depend on culture either.
        names.Sort(string.CompareOrdinal);
        // For example, b.txt and a.txt with kugiri "," give "a.txt,b.txt".
        return string.Join(kugiri, names);
    }

    /// <summary>
    /// パスからファイル名を返す。kakutyousi が false なら拡張子を除く
    /// </summary>
    public static string GET_FILE_NAME(string path, bool kakutyousi = true)
    {
        string name = StringUtil.file_name(path ?? string.Empty);
        return kakutyousi ? name : Path.GetFileNameWithoutExtension(name);
    }

    /// <summary>
    /// Resources のテキストを読む（パスの拡張子は除く。ないときは空）
    /// </summary>
    public static string GET_RESOURCE_TEXT(string path)
    {
        string name = StringUtil.file_name(path);
        int ten = name.LastIndexOf('.');
        // If name is "msg.txt", ten is 3 and the last 7−3=4 characters are cut from the path. A
        // name starting with a dot keeps its extension, because ten is 0 for it.
        if (ten > 0)
        {
            path = path.Substring(0, path.Length - (name.Length - ten));
        }
        // Resources.Load expects a path with no extension, which is why the extension was cut
        // above. A missing asset gives an empty string.
        TextAsset asset = Resources.Load<TextAsset>(path);
        if (asset == null || asset.text == null)
        {
            return string.Empty;
        }
        return asset.text;
    }
}
