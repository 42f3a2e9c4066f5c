/*
 * Collects labelled entries that each carry two float keys and an int tie-breaker, then orders
 * them in place with a bubble sort. AddItem and AddItemFromText append to data_list. start sorts
 * in one call, while start_iee runs the same passes as a coroutine that can pause for frames
 * between comparisons. Both use check_suti to decide whether neighbours swap and change_data to
 * swap them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemSorter {
	//====================================
	//　並び替え
	//====================================
	//data_A_sorttype	   : 0=大きい順,1=小さい順
	//data_B_sorttype	   : 0=大きい順,1=小さい順
	// sort_A   :	並び替えデータA
	// sort_B	:	並び替えデータB
	// Rank		: ランダムデータ……データの一番最後に残る時の処理
	public struct data_list_ko
	{
		public string Label;
		public float sort_A;
		public float sort_B;
		public int Rank;
	}

	public List<data_list_ko> data_list = new List<data_list_ko>();

	public void clear()
	{
		// Assigns a new list instead of emptying the old one, so anyone still holding the previous
		// list keeps its items.
		data_list = new List<data_list_ko>();
	}

	public void AddItem(string iti, float data_A, float data_B, int ran = 0)
	{
		data_list_ko aa;
		aa = new data_list_ko();
		aa.Label = iti;
		aa.sort_A = data_A;
		aa.sort_B = data_B;
		aa.Rank = ran;

		data_list.Add(aa);
	}

	public void AddItemFromText(string iti, string data_A, string data_B, int ran = 0)
	{
		data_list_ko aa;
		aa = new data_list_ko();
		aa.Label = iti;
		aa.sort_A = StringUtil.str_flo(data_A);
		aa.sort_B = StringUtil.str_flo(data_B);
		aa.Rank = ran;

		data_list.Add(aa);
	}

	/// <summary>
	/// Repeats full neighbour passes until a pass makes no swap. For each key, type 0 gives largest
	/// first and type 1 smallest first. E.g. sort_A values 1,3,2 with type 0: the first pass swaps
	/// 1 and 3, then 1 and 2, giving 3,2,1; the second pass swaps nothing, so the loop ends.
	/// </summary>
	public void start(int data_A_sorttype = 0, int data_B_sorttype = 0)
	{
		int moto_iti;
		int saki_iti;
		int koukan_flag = -1;
		while (true) {
			//A 小さい順……主キーより同じか小さい順
			//B 小さい順……主キーが一緒で副キーより同じか小さい順
			//A 大きい順……主キーより同じか大きい順
			//B 大きい順……主キーが一緒で副キーより同じか大きい順

			bool change_end = false;
			for (moto_iti = 0; moto_iti < (data_list.Count - 1); moto_iti++) {
				saki_iti = moto_iti + 1;
				if (check_suti(moto_iti, saki_iti, data_A_sorttype,data_B_sorttype) == 1) {
					change_data(moto_iti, saki_iti);
					change_end = true;
				}
			}

			if (change_end == false) {
				break;
			}
		}
	}

	/// <summary>
	/// Returns 1 when the pair must swap. sort_A decides first, sort_B only when sort_A ties, and
	/// Rank only when both tie; the higher Rank then moves forward whatever the sort types are.
	/// Fully equal entries return 0, which lets the passes stop.
	/// </summary>
	public int check_suti(int moto_iti, int saki_iti, int data_A_sorttype, int data_B_sorttype)
	{
		int retuen_in=0;
		if (data_list[moto_iti].sort_A == data_list[saki_iti].sort_A) {
			if (data_list[moto_iti].sort_B == data_list[saki_iti].sort_B) {
				if (data_list[moto_iti].Rank < data_list[saki_iti].Rank) {
					return retuen_in = 1;
				}
				return retuen_in;
			} else if (data_list[moto_iti].sort_B < data_list[saki_iti].sort_B) {
				if (data_B_sorttype == 0) {
					return retuen_in = 1;
				}
				return retuen_in;
			} else {
				if (data_B_sorttype == 0) {
					return retuen_in;
				}
				return retuen_in = 1;
			}
		} else if (data_list[moto_iti].sort_A < data_list[saki_iti].sort_A) {
			if (data_A_sorttype == 0) {
				return retuen_in = 1;
			}
			return retuen_in;
		} else {
			if (data_A_sorttype == 0) {
				return retuen_in;
			}
			return retuen_in = 1;
		}
	}

	public void change_data(int moto_iti, int saki_iti)
	{
		data_list_ko ko;
		ko = data_list[moto_iti];
		data_list[moto_iti] = data_list[saki_iti];
		data_list[saki_iti] = ko;
	}

	public IEnumerator start_iee(int data_A_sorttype = 0, int data_B_sorttype = 0)
	{
		int moto_iti;
		int saki_iti;
		// Every comparison passes this token to chk_wait_over and yields a frame when it reports
		// true, so a long sort is spread over frames.
		string wait_iti = WaitUtility.get_chach_iti();
		while (true) {
			//A 小さい順……主キーより同じか小さい順
			//B 小さい順……主キーが一緒で副キーより同じか小さい順
			//A 大きい順……主キーより同じか大きい順
			//B 大きい順……主キーが一緒で副キーより同じか大きい順

			bool irekae_flag = false;
			for (moto_iti = 0; moto_iti < (data_list.Count - 1); moto_iti++) {
				if(WaitUtility.chk_wait_over(wait_iti,100)){
					yield return WaitUtility.WaitFrames();
				}

				saki_iti = moto_iti + 1;
				if (check_suti(moto_iti, saki_iti, data_A_sorttype,data_B_sorttype) == 1) {
					change_data(moto_iti, saki_iti);
					irekae_flag = true;
				}
			}

			if (irekae_flag == false) {
				break;
			}
		}

		WaitUtility.del_check_time(wait_iti);

		yield return null;
	}
}
