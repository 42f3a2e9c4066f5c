/*
 * Static helpers shared by the game scripts: mouse-to-world grid positions, first-index search in
 * lists, a frame delta that can be scaled by the shared Acceleration factor, and inclusive random
 * picks over ranges, lists and separator-delimited strings. Overloaded int, float and double
 * helpers cover modulo, clamping, larger/smaller-of-two and wrap-around counting. The float and
 * double versions settle NaN and infinite inputs by substituting the other operand or 0 before
 * comparing. Acceleration is the only shared state, and only deltaTime reads it. ran_csv relies on
 * StringUtil for splitting and trimming, and text_log relies on loop_su and ClampUpper for its
 * ring buffer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameUtility
{
    /// <summary>
    /// 基礎乗算数
    /// </summary>
    public static int Acceleration = 1;
    /// <summary>
    /// マウスのスクリーン座標をワールド座標に変換するメソッド
    /// </summary>
    /// <returns></returns>
    public static Vector3 mouse_zahyou()
    {
        // マウスのスクリーン座標を取得
        var position = Input.mousePosition;
        // ScreenToWorldPoint reads z as the distance in front of the camera, and
        // Input.mousePosition always carries z 0, so a depth has to be supplied.
        position.z = 0.1f; // スクリーン座標に必要
        // マウスのスクリーン座標をワールド座標に変換
        var screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(position);
        // Both axes are rounded up to whole units and then y is moved down by 5: world (3.2, 7.6)
        // becomes (4, 8) and then (4, 3), while -2.5 rounds up to -2.
        screenToWorldPointPosition.x = Mathf.CeilToInt(screenToWorldPointPosition.x);//小数点以下切り上げ
        screenToWorldPointPosition.y = Mathf.CeilToInt(screenToWorldPointPosition.y);//小数点以下切り上げ
        screenToWorldPointPosition.y -= 5;//中区画表示

        return screenToWorldPointPosition;
    }
    /// <summary>
    /// リスト内の文字列を取り出す
    /// </summary>
    /// <param name="List"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static int list_search(List<string> List,string value)
    {
        // Starting at -1 means a missing value or an empty list returns -1. The loop stops at the
        // first match, so with duplicates the lowest index wins: "b" in [a, b, b] gives 1.
        int rt = -1;
        for (int i = 0; i < List.Count; i++)
        {
            if (List[i] == value)
            {
                rt = i;
                break;
            }
        }
        return rt;
    }
    /// <summary>
    /// リスト内の文字列を取り出す
    /// </summary>
    /// <param name="List"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static int list_search(List<int> List, int value)
    {
        // Same first-match search for ints: 7 in [5, 7, 7] gives 1, and 9 gives -1.
        int rt = -1;
        for (int i = 0; i < List.Count; i++)
        {
            if (List[i] == value)
            {
                rt = i;
                break;
            }
        }
        return rt;
    }
    /// <summary>
    /// Update()中で計算に一定数足したい場合に記述
    /// </summary>
    /// <param name="kasoku_OK_flag">1 なら加速フラグのみ実行</param>
    /// <returns></returns>
    public static float deltaTime(int kasoku_OK_flag = 0)
    {
        float rt = Time.deltaTime;
        // Only exactly 1 applies Acceleration; any other flag returns the raw frame time. A 0.016
        // s frame with Acceleration 3 gives 0.048.
        if (kasoku_OK_flag == 1)
        {
            rt *= (float)Acceleration;
        }
        return rt;
    }
    /// <summary>
    /// 乱数抽選
    /// </summary>
    /// <param name="min">最小数</param>
    /// <param name="max">最大数</param>
    /// <returns></returns>
    public static int RandomInRange(int min, int max, int type = 0)
    {
        int rt = 0;
        //引いた結果が小数点以下だとマイナスの乱数が返ってくる。
        rt = UnityEngine.Random.Range(min, max + 1);
        return rt;
    }
    /// <summary>
    /// リストの内容の中からランダム抽選する
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static int ran_index(List<int> list)
    {
        int rt = -1;
        // max is the last valid index, so the inclusive RandomInRange yields 0 to Count - 1; a
        // 4-item list gives 0..3.
        int max = list.Count - 1;
        int min = 0;

        rt = GameUtility.RandomInRange(min, max);
        return rt;
    }
    /// <summary>
    /// リストの内容の中からランダム抽選する
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static int ran_index(List<string> list)
    {
        int rt = -1;
        int max = list.Count - 1;
        int min = 0;

        rt = GameUtility.RandomInRange(min, max);
        return rt;
    }
    /// <summary>
    /// 複数の文字からランダムに1つを取得する。
    /// </summary>
    /// <returns></returns>
    public static string ran_csv(string strn, string next)
    {
        // hairetu hands next to Regex.Split, so it is read as a regular-expression pattern. For
        // "a,b,c" with "," one of the three items is returned.
        string[] hairetu = StringUtil.hairetu(strn, next);
        int aaa = -1;
        int max = hairetu.Length - 1;
        int min = 0;
        aaa = GameUtility.RandomInRange(min, max);

        return hairetu[aaa];
    }

    /// <summary>
    /// 複数の文字からランダムに1つを取得する。str_motoからは削除
    /// </summary>
    /// <returns></returns>
    public static string ran_csv(string strn, string next, ref string str_moto)
    {
        string rt = GameUtility.ran_csv(strn, next);
        // IndexOf finds the first place the picked text appears as a substring, and that span is
        // removed. csv_trim then collapses the doubled separator and strips edge separators:
        // picking "b" from "a,b,c" leaves "a,,c" and then "a,c". When the text is not found,
        // str_moto is left as it was.
        int i = str_moto.IndexOf(rt);
        if (i >= 0)
        {
            str_moto = str_moto.Remove(i, rt.Length);
            str_moto = StringUtil.csv_trim(str_moto, next);
        }
        return rt;
    }
    /// <summary>
    /// modを使う上で、有効の値にする。
    /// modなら0でなく、現在の値を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="aite"></param>
    /// <returns></returns>
    public static int Modulo(int now, int aite)
    {
        // A zero divisor returns 0 instead of throwing DivideByZeroException. C# % keeps the sign
        // of the dividend, so Modulo(-7, 3) is -1, not 2.
        if (aite == 0) { return 0; }
        if (float.IsNaN(now)) { return 0; }//値が有効かどうか
        if (float.IsInfinity(now)) { return 0; }

        return (now % aite);
    }
    /// <summary>
    /// modを使う上で、有効の値にする。
    /// modなら0でなく、現在の値を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="aite"></param>
    /// <returns></returns>
    public static float Modulo(float now, float aite)
    {
        // For floats, a zero divisor, a NaN dividend or an infinite dividend would each produce
        // NaN, so all three return 0. Modulo(5.5f, 2f) is 1.5.
        if (aite == 0) { return 0; }
        if (float.IsNaN(now)) { return 0; }//値が有効かどうか
        if (float.IsInfinity(now)) { return 0; }

        return (now % aite);
    }
    /// <summary>
    /// modを使う上で、有効の値にする。
    /// modなら0でなく、現在の値を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="aite"></param>
    /// <returns></returns>
    public static double Modulo(double now, double aite)
    {
        // Same guards as the float overload, using the double checks.
        if (aite == 0) { return 0; }
        if (double.IsNaN(now)) { return 0; }//値が有効かどうか
        if (double.IsInfinity(now)) { return 0; }

        return (now % aite);
    }

    /// <summary>
    /// 数値[now]が数値[max]を超えないようにする
    /// </summary>
    /// <param name="now">対象数字</param>
    /// <param name="max">最大数</param>
    /// <returns></returns>
    public static int ClampUpper(int now, int max)
    {
        // Only the upper bound is applied: (12, 10) gives 10, and (-3, 10) stays -3.
        if (now > max)
        {
            now = max;
        }
        return now;
    }
    /// <summary>
    /// 数値[now]が数値[max]を超えないようにする
    /// </summary>
    /// <param name="now">対象数字</param>
    /// <param name="max">最大数</param>
    /// <returns></returns>
    public static float ClampUpper(float now, float max)
    {
        // Non-finite inputs are settled before comparing. A NaN or infinite now is replaced by
        // max, and a NaN or infinite max leaves now as it is. When both are NaN, or both infinite,
        // the result is 0. NaN is tested first, so (NaN, +∞) returns +∞. The sign of an infinity
        // is not looked at, so (-∞, 10) also gives 10.
        if (float.IsNaN(now))//値が有効かどうか
        {
            if (float.IsNaN(max))
            {
                return 0;
            }
            return max;
        }
        if (float.IsNaN(max))//値が有効かどうか
        {
            return now;
        }
        if (float.IsInfinity(now))
        {
            if (float.IsInfinity(max))
            {
                return 0;
            }
            return max;
        }
        if (float.IsInfinity(max))
        {
            return now;
        }
        if (now > max)
        {
            now = max;
        }
        return now;
    }
    /// <summary>
    /// 数値[now]が数値[max]を超えないようにする
    /// </summary>
    /// <param name="now">対象数字</param>
    /// <param name="max">最大数</param>
    /// <returns></returns>
    public static double ClampUpper(double now, double max)
    {
        // Same non-finite rules as the float overload, with double checks.
        if (double.IsNaN(now))//値が有効かどうか
        {
            if (double.IsNaN(max))
            {
                return 0;
            }
            return max;
        }
        if (double.IsNaN(max))//値が有効かどうか
        {
            return now;
        }
        if (double.IsInfinity(now))
        {
            if (double.IsInfinity(max))
            {
                return 0;
            }
            return max;
        }
        if (double.IsInfinity(max))
        {
            return now;
        }
        if (now > max)
        {
            now = max;
        }
        return now;
    }
    /// <summary>
    /// 今で渡した数値が最小数値未満になる場合、最小値を代わりに返す
    /// </summary>
    /// <param name="now">対象数値</param>
    /// <param name="min">最小値</param>
    /// <returns>最小数値未満になっていれば置き換えて返す</returns>
    public static int ClampLower(int now, int min)
    {
        // (-2, 1) gives 1; text_log uses this to force a scroll count of at least 1.
        if (now < min)
        {
            now = min;
        }
        return now;
    }
    /// <summary>
    /// 今で渡した数値が最小数値未満になる場合、最小値を代わりに返す
    /// </summary>
    /// <param name="now">対象数値</param>
    /// <param name="min">最小値</param>
    /// <returns>最小数値未満になっていれば置き換えて返す</returns>
    public static float ClampLower(float now, float min)
    {
        // Same substitution order as ClampUpper: a NaN or infinite now becomes min, a NaN or
        // infinite min leaves now, and both bad gives 0. So (+∞, 0) returns 0.
        if (float.IsNaN(now))
        {
            if (float.IsNaN(min))
            {
                return 0;
            }
            return min;
        }
        if (float.IsNaN(min))//値が有効かどうか
        {
            return now;
        }
        if (float.IsInfinity(now))
        {
            if (float.IsInfinity(min))
            {
                return 0;
            }
            return min;
        }
        if (float.IsInfinity(min))
        {
            return now;
        }
        if (now < min)
        {
            now = min;
        }
        return now;
    }
    /// <summary>
    /// 今で渡した数値が最小数値未満になる場合、最小値を代わりに返す
    /// </summary>
    /// <param name="now"></param>
    /// <param name="min"></param>
    /// <returns></returns>
    public static double ClampLower(double now, double min)
    {
        if (double.IsNaN(now))//値が有効かどうか
        {
            if (double.IsNaN(min))
            {
                return 0;
            }
            return min;
        }
        if (double.IsNaN(min))//値が有効かどうか
        {
            return now;
        }
        if (double.IsInfinity(now))
        {
            if (double.IsInfinity(min))
            {
                return 0;
            }
            return min;
        }
        if (double.IsInfinity(min))
        {
            return now;
        }
        if (now < min)
        {
            now = min;
        }
        return now;
    }
    /// <summary>
    /// 数値max以上を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static int Maximum(int now, int max)
    {
        // Returns the larger of the two, so the second argument works as a floor: (3, 5) gives 5
        // and (8, 5) gives 8.
        if (now > max)
        {
            return now;
        }
        return max;
    }
    /// <summary>
    /// 数値max以上を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static float Maximum(float now, float max)
    {
        // The same NaN and infinity substitutions as ClampUpper run first; only then is the larger
        // finite value picked.
        if (float.IsNaN(now))//値が有効かどうか
        {
            if (float.IsNaN(max))
            {
                return 0;
            }
            return max;
        }
        if (float.IsNaN(max))//値が有効かどうか
        {
            return now;
        }
        if (float.IsInfinity(now))
        {
            if (float.IsInfinity(max))
            {
                return 0;
            }
            return max;
        }
        if (float.IsInfinity(max))
        {
            return now;
        }

        if (now > max)
        {
            return now;
        }
        return max;
    }
    /// <summary>
    /// 数値max以上を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static double Maximum(double now, double max)
    {
        if (double.IsNaN(now))//値が有効かどうか
        {
            if (double.IsNaN(max))
            {
                return 0;
            }
            return max;
        }
        if (double.IsNaN(max))//値が有効かどうか
        {
            return now;
        }
        if (double.IsInfinity(now))
        {
            if (double.IsInfinity(max))
            {
                return 0;
            }
            return max;
        }
        if (double.IsInfinity(max))
        {
            return now;
        }

        if (now > max)
        {
            return now;
        }
        return max;
    }
    /// <summary>
    /// 数値min以下を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="min"></param>
    /// <returns></returns>
    public static int Minimum(int now, int min)
    {
        // Returns the smaller of the two: (3, 5) gives 3 and (8, 5) gives 5.
        if (now < min)
        {
            return now;
        }
        return min;
    }
    /// <summary>
    /// 数値min以下を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="min"></param>
    /// <returns></returns>
    public static float Minimum(float now, float min)
    {
        // Non-finite handling matches the other float helpers before the smaller value is picked.
        if (float.IsNaN(now))//値が有効かどうか
        {
            if (float.IsNaN(min))
            {
                return 0;
            }
            return min;
        }
        if (float.IsNaN(min))//値が有効かどうか
        {
            return now;
        }
        if (float.IsInfinity(now))
        {
            if (float.IsInfinity(min))
            {
                return 0;
            }
            return min;
        }
        if (float.IsInfinity(min))
        {
            return now;
        }
        if (now < min)
        {
            return now;
        }
        return min;
    }
    /// <summary>
    /// 数値min以下を返す。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="min"></param>
    /// <returns></returns>
    public static double Minimum(double now, double min)
    {
        if (double.IsNaN(now))//値が有効かどうか
        {
            if (double.IsNaN(min))
            {
                return 0;
            }
            return min;
        }
        if (double.IsNaN(min))//値が有効かどうか
        {
            return now;
        }
        if (double.IsInfinity(now))
        {
            if (double.IsInfinity(min))
            {
                return 0;
            }
            return min;
        }
        if (double.IsInfinity(min))
        {
            return now;
        }

        if (now < min)
        {
            return now;
        }
        return min;
    }
    /// <summary>
    /// 回数を循環させる。
    /// </summary>
    /// <param name="now"></param>
    /// <param name="kasan"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static int loop_su(int now, int kasan, int min, int max)
    {
        // Reversed bounds are swapped so the range always runs min..max. Equal bounds return min
        // whatever now and kasan are.
        if (max < min)
        {
            //max,minの位置が吸うぎゃくならひっくり返す。
            int hoga = min;
            min = max;
            max = hoga;
        }
        else if (max == min)
        {
            return min;
        }
        now += kasan;
        // abc is the number of values in the inclusive range, for example 10 for 0..9. A result
        // already inside the range is returned without any modulo.
        int abc = max - min + 1;
        if (now > max)
        {
            // Overshoot wraps from min: now 9 plus 3 in 0..9 gives 12, then (12 - 0) % 10 = 2, so
            // the result is 2. Larger steps wrap several times in the same way.
            int a = now - min;
            int b = a % abc;
            now = b + min;
        }
        else if (now < min)
        {
            // Undershoot wraps back from max: now 0 minus 1 in 0..99 gives -1, then (99 - (-1)) %
            // 100 = 0, so the result is 99. text_log walks its ring buffer backwards this way.
            int a = max - now;
            int b = a % abc;
            now = max - b;
        }
        return now;
    }
}
