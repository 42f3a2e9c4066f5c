/*
 * Debug button handler: OnClick goes through strt_oncli to start a coroutine. The coroutine looks
 * up the picture cache entry "aararara" and logs the keys of its syori_move and syori_move_yoyaku
 * collections.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class test_button : MonoBehaviour
{

    public List<int> cashList = new List<int>();
    struct kouzoutai
    {
        public int FirstValue;
        public int SecondValue;
    }
    public int CurrentIndex;

    static public IEnumerator test_button_IETEST()
    {
        DebugLog.Log("");

        string pic_namennn = "aararara";
        DebugLog.Log("");
        // The cache is indexed by a fixed picture name, so the output depends on that picture
        // having been registered earlier.
        picture.pic_cach cac = picture.pic_cach_list[pic_namennn];
        foreach (var item in cac.data.syori_move)
        {
            string aaaaaa = string.Format("{0}", item.Key);
            DebugLog.Log(aaaaaa);
        }

        DebugLog.Log("");
        foreach (var item in cac.data.syori_move_yoyaku)
        {
            string aaaaaa2 = string.Format("{0}", item.Key);
            DebugLog.Log(aaaaaa2);
        }

        // There is no earlier yield, so StartCoroutine runs all the logging at once in the calling
        // frame and the coroutine then ends.
        yield break;
    }
    public void strt_oncli()
    {
        StartCoroutine(test_button_IETEST());
    }
    // Start is called before the first update
    void Start()
    {
        CurrentIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    //ボタン
    public void OnClick()
    {

        strt_oncli();

    }
}
