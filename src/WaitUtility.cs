/*
 * Provides coroutine waits and a millisecond timer registry. WaitFrames and WaitSeconds are
 * yielded from coroutines, while the timer methods share the static check_time map. A key must be
 * registered with get_chach_iti before chk_wait_over reads it, and del_check_time removes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaitUtility : MonoBehaviour {
	/// <summary>
	/// Maps each key to the last recorded time, in milliseconds from keisan_time.
	/// </summary>
	public static Dictionary<string, float> check_time = new Dictionary<string, float> ();

	public static IEnumerator WaitFrames(int wait_flame = 1){
		
		for (int i = 0; i < wait_flame; i++) yield return null;
	}


	/// <summary>
	/// 条件付きウエイト
	/// </summary>
	public static IEnumerator WaitSeconds(double wait_sec = 0.01f,int kasoku_OK_flag = 0,int kasoku_key_OK_flag = 0){
		float time_roop = 0;
		float time_flame = (float)wait_sec;
		key_get key = key_get.key ();
		key.key_kekka = string.Empty;

		// With wait_sec at zero, the loop still runs once because the test uses <=.
		while (time_roop <= time_flame) {
			if (kasoku_key_OK_flag == 1) {
				int hozon_kasoku = GameUtility.Acceleration;
				key.no_wait_flag = 1;
				key.renda_kyoka_str.Add ("キャンセル");
				key.get_key_type ();
				if (StringUtil.check (key.key_kekka, "キャンセル")) {
					// The raised value is put back to the saved one after this step's time is
					// added.
					GameUtility.Acceleration = hozon_kasoku + 100;
					yield return null;
				}
				key.key_kekka = string.Empty;
				yield return key.get ();

				time_roop += GameUtility.deltaTime (kasoku_OK_flag);
				GameUtility.Acceleration = hozon_kasoku;
			} else {
				yield return null;
				time_roop += GameUtility.deltaTime (kasoku_OK_flag);
			}
		}
	}

	/// <summary>
	/// 指定した時間が経過しているかをチェック
	/// </summary>
	/// <param name="back_time_iti">チェック時間保存用 文字列番地</param>
	/// <param name="over_time">待ち時間 （ミリセカンド）</param>
	public static bool chk_wait_over(string back_time_iti,float over_time = 100){
		float now_time = keisan_time ();
		float over_flag_time = 0;
		float now_back_time = 0;

		// Throws KeyNotFoundException for a key that was never registered or has been deleted.
		now_back_time = check_time [back_time_iti];
		over_flag_time = now_back_time + over_time;

		// Example: with a saved time of 1000 and over_time of 100, a call at 1150 returns true and
		// saves 1150, while a call at 1050 returns false.
		if (now_time > over_flag_time) {
			check_time [back_time_iti] = now_time;
			return true;
		}else if(now_time <  now_back_time){
			check_time [back_time_iti] = now_time;
			return true;
		}

		return false;
	}

	/// <summary>
	/// 時間チェック用　番地取得
	/// </summary>
	public static string get_chach_iti(string back_time_iti = ""){
		float now_time = keisan_time ();

		if (back_time_iti == string.Empty) {
			back_time_iti = string.Empty + now_time;
		}

		// On a collision, an underscore and a random number from 0 to 19 are appended, and the
		// check repeats until the key is unused.
		while(true){
			if (check_time.ContainsKey (back_time_iti)) {
				int a = Random.Range (0, 20);
				back_time_iti = back_time_iti + "_" + a;
			}else{
				break;
			}
		}

		check_time.Add (back_time_iti, now_time);

		return back_time_iti;
	}

	//時間計算用
	public static float keisan_time(){
		// realtimeSinceStartup is in seconds and ignores time scaling, so multiplying by 1000
		// gives milliseconds.
		return Time.realtimeSinceStartup * 1000;
	}


	public static void del_check_time(string back_time_iti){
		check_time.Remove (back_time_iti);
	}
}
