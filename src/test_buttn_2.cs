/*
 * Test button behaviour. A click starts picture_test2, which scales the Canvas up and then waits
 * on start_sc.play_archer. pic_test_a is a separate coroutine: it builds a 31-entry selection
 * list, waits for the choice, then sets pivot, scale, position and delete group on one test
 * picture through picture and PictureOps. The static counter keeps picture_test2 from running
 * twice at once across all instances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class test_buttn_2 : MonoBehaviour
{

    /// <summary>
    /// Non-zero while picture_test2 is running. Any further call exits at once until the counter is
    /// reset to 0 after play_archer completes.
    /// </summary>
    static public int ugokii_pic_test_a = 0;
    public Dictionary<string, string> test_dic = new Dictionary<string, string>();
    static public IEnumerator picture_test2()
    {
        if (ugokii_pic_test_a > 0)
        { yield break; }

        GameObject target = GameObject.Find("Canvas");
        RectTransform target_rectTrans = target.GetComponent<RectTransform>();
        Vector3 surr_vec = new Vector3(3000, 3000, 0);
        // GameObject.Find returns null when no object named "Canvas" exists, and the GetComponent
        // call above would then throw.
        target_rectTrans.localScale = surr_vec;

        ugokii_pic_test_a++;
        // Yielding the returned IEnumerator makes Unity run it as a nested coroutine, so the
        // counter is reset only after it finishes.
        yield return start_sc.play_archer();


        ugokii_pic_test_a = 0;
        DebugLog.Log("");
    }
    public void onclicl()
    {
        DebugLog.Log("");
        // The coroutine runs on this MonoBehaviour, so it stops if this GameObject is deactivated
        // or destroyed.
        StartCoroutine(picture_test2());
    }

    static public IEnumerator pic_test_a()
    {

        //何もない選択肢
        sentakusi sentaku = new sentakusi();
        sentaku.sentaku_pic_name_kiso = "画面Ａ";

        //書くなしの場合

        sentaku.main_koumoku_y = 10;
        sentaku.syoki_sentaku_naiyou = "データaaaC4";
        sentaku.main_koumoku_x = 2;
        // main_koumoku_y is assigned twice; the later value, 7, is the one in effect.
        sentaku.main_koumoku_y = 7;

        sentaku.test_box = 0; //黒くする。

        //新しい方法
        int aiaa_max = 31;
        for (int j = 0; j < aiaa_max; j++)
        {
            sentakusi.senn_naiyou ko = sentaku.naiyou();
            ko.kettei = string.Format("データ {0}", j);
            ko.hyouzi = string.Format("データ表示 {0}", j + 1);
            ko.setumei = string.Format("データの{0}でした", j);
            ko.purint_type = string.Empty;
            // Only entry 1 gets both flags. The stored value uses j while the shown label uses j +
            // 1, so entry 0 is stored as "データ 0" and shown as "データ表示 1".
            if (j == 1) { ko.syoki_flag = 1; ko.not_sentaku_flag = 1; }
            sentaku.sentaku_list.Add(ko);
        }
        sentaku.main_zahyou_x_tyuuou(1);
        // Waits until the selection coroutine finishes before the picture steps run.
        yield return sentaku.sentaku(-1);

        //数値上限テストなうなう

        string pic_name_kiso = "一時変更テスト";
        string delete_name = "aafaa";

        string hozon_folder = picture.picture_path + "pipoya_spicon_001-070";
        string aa1 = picture.picture_path + "chara";
        int imax = 1000;
        // imax ends up as 1, so the loop handles only "一時変更テスト_0".
        imax = 1;
        for (int i = 0; i < imax; i++)
        {
            string pic_name = pic_name_kiso + "_" + i;
            //画像の中央を起点にする。
            picture.ch_pivot(pic_name, 1);


            //拡大
            PictureOps.EffectSettings syori102 = new PictureOps.EffectSettings();
            syori102.PosX = 100;
            syori102.PosY = 100;
            syori102.syori_sec = 0;
            syori102.delay_sec = 0;
            syori102.itizi_type = 0;
            PictureOps.Scale(pic_name, syori102);
            //移動
            PictureOps.EffectSettings syori103 = new PictureOps.EffectSettings();
            syori103.PosX = 600;
            syori103.PosY = 200;
            syori103.syori_sec = 0;
            syori103.delay_sec = 0;
            syori103.type = 0;
            syori103.itizi_type = 0;
            PictureOps.Move(pic_name, syori103);

            picture.set_del_group(pic_name, delete_name, 0);
        }
        DebugLog.Log("");
        yield return WaitUtility.WaitSeconds(0.1, 0, 0);
        imax = 0;
        string stop_name = string.Empty;
        for (int i = 0; i < imax; i++)
        {
            string pic_name = pic_name_kiso + "_" + i;
            stop_name = pic_move.cursor_idle(pic_name);
        }

        yield return null;


    }

    public class SampleData
    {
        public string SampleText = "nsnknkn";
    }
}
