/*
 * Builds a fixed table of gallery pictures, shows one page of them as a grid of thumbnails inside
 * a frame, and lets the player move a cursor, change pages and open a picture in an enlarged
 * viewer. data_get fills cg_data_list with entries tagged by page. eturan_get rebuilds that list
 * and copies the entries of one page into print_data_list, marking each as viewable when its flag
 * number appears in the saved flag text. cg_menu is the coroutine that drives the grid: it draws
 * thumbnails and click boxes, waits for one input result, maps it to cursor and page moves, and
 * hands a viewable entry's index to the pic_picup coroutine. pic_picup shows that picture over a
 * dark overlay with command labels and lets the player move it, zoom it and hide the labels until
 * a サブキー result ends it. Both coroutines delete the pictures they created when they exit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The shown methods rewrite these fields themselves. cg_menu sets layer_no_kiso, and data_get and
/// eturan_get rebuild the two lists, so the values are only meaningful between those calls.
/// </summary>
public class adv_cg_check
{
	/// <summary>
	/// One gallery entry. Its sizes are passed straight to PictureOps.Scale, so they use whatever
	/// units that call takes. data_get overrides most of the defaults.
	/// </summary>
	public class cg_data
	{
		/// <summary>
		/// Picture path passed to picture.pic_print for both the thumbnail and the enlarged view.
		/// </summary>
		public string cg_path = string.Empty;

		/// <summary>
		/// Number that eturan_get looks for in the saved flag text. The default -11111 remains only
		/// if it is never set; every entry data_get builds sets 1, 2 or 3.
		/// </summary>
		public int cg_flag = -11111;

		/// <summary>
		/// When this is 1, the thumbnail scale comes from pic_get.size_biritu applied to size_x and
		/// size_y. Any other value passes size_x and size_y to Scale unchanged. data_get sets 0 for
		/// every entry.
		/// </summary>
		public int size_tokusyuflag;

		public float size_x = 25f;

		public float size_y = 25f;

		/// <summary>
		/// Gaps after each thumbnail. aida_size_x is added to the horizontal offset of the next
		/// item. aida_size_y is added to the item height when cg_menu tracks the tallest item of a
		/// row.
		/// </summary>
		public float aida_size_x = 20f;

		public float aida_size_y = 20f;

		/// <summary>
		/// Scale given to the main picture when pic_picup opens this entry. data_get uses 30 for
		/// most entries and 60 for the archer3 group.
		/// </summary>
		public float picup_size_x = 100f;

		public float picup_size_y = 100f;

		public int kyousei_kaigyou_flag;

		/// <summary>
		/// Page index of the entry. eturan_get keeps only entries whose page_flag equals the
		/// requested page.
		/// </summary>
		public int page_flag;
	}

	/// <summary>
	/// One visible grid slot on the current page.
	/// </summary>
	public class list_data
	{
		/// <summary>
		/// Index into the full cg_data_list, not a position on the page. eturan_get rebuilds both
		/// lists together, so the index points into the list built in the same call.
		/// </summary>
		public int cg_data_iti;

		/// <summary>
		/// 1 when the entry's flag number was found in the saved flag text, otherwise 0. A value of
		/// 0 dims the thumbnail and blocks opening it.
		/// </summary>
		public int eturan_OK_flag;
	}

	/// <summary>
	/// Lowest layer used by the grid screen. cg_menu sets it to pic_get.max_layer() + 10, and it is
	/// also the lower bound of the cleanup at the end of cg_menu.
	/// </summary>
	public int layer_no_kiso;

	/// <summary>
	/// Highest page index. data_get grows it; cg_menu uses it as the upper bound of page moves, and
	/// pic_scrll_yazirusi hides the right arrow when the current page equals it. data_get does not
	/// reset it, so a value from an earlier call carries over.
	/// </summary>
	public int max_page;

	/// <summary>
	/// Scale given to the background frame by cg_menu. The frame's corners then bound the thumbnail
	/// layout.
	/// </summary>
	public float waku_size_x = 700f;

	public float waku_size_y = 500f;

	/// <summary>
	/// Name prefix for every picture the grid creates. Thumbnails are named prefix_i and their
	/// click boxes prefix_i_BOX, and cg_menu rebuilds these names to find them again by slot index.
	/// </summary>
	public string pic_name_kiso = "CG閲覧モード";

	/// <summary>
	/// Cursor picture names collected by pic_cursor_box and passed to pic_move.Stop before the
	/// viewer opens.
	/// </summary>
	public List<string> cursor_stop_list = new List<string>();

	public List<cg_data> cg_data_list = new List<cg_data>();

	/// <summary>
	/// Slots of the current page in cg_data_list order. Its indices are the cursor positions used
	/// by cg_menu.
	/// </summary>
	public List<list_data> print_data_list = new List<list_data>();

	/// <summary>
	/// Rebuilds cg_data_list from a hard-coded table of 19 entries: indices 0 to 7 are on page 0, 8
	/// to 13 on page 1 and 14 to 18 on page 2. page_no is raised between groups, and each entry
	/// takes the thumb size in force when it is built. Moving an entry across a page_no++ or a size
	/// change therefore changes its page or size.
	/// </summary>
	public void data_get()
	{
		int page_no = 0;
		cg_data_list = new List<cg_data>();
		// These starting sizes are overwritten before use. Every entry gets 10, except the archer3
		// group, which gets 15.
		float thumb_size_x = 5f;
		float thumb_size_y = 5f;
		thumb_size_x = 10f;
		thumb_size_y = 10f;
		cg_data data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer1";
		data.cg_flag = 1;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		// max_page is passed through GameUtility.Maximum with the current page_no after every
		// entry, so it follows the pages this table uses.
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		// Every entry goes through this StringUtil.check and kirdasi_front pair with the "."
		// separator. Names written with and without a suffix, such as archer1 and archer1d.png, go
		// through the same step.
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer1d.png";
		data.cg_flag = 1;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer1a.png";
		data.cg_flag = 1;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer1b.png";
		data.cg_flag = 3;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		thumb_size_x = 10f;
		thumb_size_y = 10f;
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer2.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer2a.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer2b.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer2c.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		// Entries from here on belong to page 1. The number of entries above this line decides how
		// many thumbnails page 0 shows.
		page_no++;
		thumb_size_x = 10f;
		thumb_size_y = 10f;
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer2d.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer2e.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		// The archer3 group uses larger thumbnails and, below, a picup scale of 60 instead of 30.
		thumb_size_x = 15f;
		thumb_size_y = 15f;
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer3.png";
		data.cg_flag = 1;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 60f;
		data.picup_size_y = 60f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer3a.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 60f;
		data.picup_size_y = 60f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer3b.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 60f;
		data.picup_size_y = 60f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer3c.png";
		data.cg_flag = 2;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 60f;
		data.picup_size_y = 60f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		// Entries from here on belong to page 2, with thumbnails back at 10.
		page_no++;
		thumb_size_x = 10f;
		thumb_size_y = 10f;
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer4.png";
		data.cg_flag = 3;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer4a.png";
		data.cg_flag = 3;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer4b.png";
		data.cg_flag = 3;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer4d.png";
		data.cg_flag = 3;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
		data = new cg_data();
		data.cg_path = "d_pic/";
		data.cg_path += "archer4c.png";
		data.cg_flag = 3;
		data.size_x = thumb_size_x;
		data.size_y = thumb_size_y;
		data.size_tokusyuflag = 0;
		data.page_flag = page_no;
		max_page = GameUtility.Maximum(max_page, page_no);
		data.picup_size_x = 30f;
		data.picup_size_y = 30f;
		if (StringUtil.check(data.cg_path, "."))
		{
			data.cg_path = StringUtil.kirdasi_front(data.cg_path, ".");
		}
		cg_data_list.Add(data);
	}

	/// <summary>
	/// Rebuilds print_data_list for now_page. It calls data_get first, so cg_data_list is rebuilt
	/// and the stored indices point into the same list the caller will read.
	/// </summary>
	public void eturan_get(int now_page)
	{
		data_get();
		// The saved flag text is wrapped in ＿ on both ends so the first and last numbers are
		// delimited the same way as the middle ones.
		string flag_text = save_g.cg_flag;
		flag_text = $"＿{flag_text}＿";
		print_data_list = new List<list_data>();
		for (int i = 0; i < cg_data_list.Count; i++)
		{
			cg_data data = cg_data_list[i];
			// Entries of other pages are skipped, so print_data_list holds only this page's slots,
			// in table order.
			if (data.page_flag != now_page)
			{
				continue;
			}
			int eturan_flag = 0;
			// Searching for ＿n＿ rather than n makes each number match only as a whole token. With
			// saved text 1＿3, the search text is ＿1＿3＿. It contains ＿1＿ and ＿3＿ but neither ＿13＿
			// nor ＿2＿, so entries with cg_flag 1 or 3 are viewable and those with 2 are not.
			if (StringUtil.check(flag_text, $"＿{data.cg_flag}＿"))
			{
				eturan_flag = 1;
			}
			list_data print_data = new list_data();
			// i is the index in the full cg_data_list. On page 1, the first slot stores 8, not 0.
			print_data.cg_data_iti = i;
			print_data.eturan_OK_flag = eturan_flag;
			print_data_list.Add(print_data);
		}
	}

	/// <summary>
	/// Coroutine that runs the grid screen until a cancel result. Each pass either replays a queued
	/// one-step move (ue_roop or sita_roop) or draws, registers click boxes and yields to
	/// key_syori.get for one result. The result string is then handled as a cursor move, then
	/// confirm or cancel, then a page change, in that order. Thumbnails drawn on the first pass are
	/// reused until a page change sets create_flag again.
	/// </summary>
	public IEnumerator cg_menu()
	{
		// Basing the layers on the current highest layer puts the whole screen above what is
		// already shown. The cursor sits 1000 layers higher so it stays above every thumbnail and
		// its box.
		layer_no_kiso = pic_get.max_layer() + 10;
		int cursor_layer_no = layer_no_kiso + 1000;
		string sentaku_pic_name_kiso = "CG閲覧カーソル";
		int cursor_iti = 0;
		int now_page = 0;
		eturan_get(now_page);
		string pic_name_iti_kiso = string.Empty;
		string pic_name = string.Empty;
		string pic_path = string.Empty;
		int pic_layer_no_iti = 0;
		int pic_layer_no = 0;
		// Layer step between thumbnails. Slot i uses layer_no_kiso + 10 + 10*i for its picture and
		// one more for its click box; with layer_no_kiso 100, slot 2 uses 130 and 131.
		int pic_layer_no_kasaage = 10;
		// Counters for results that are replayed on the next pass without waiting for input; see
		// the top of the loop.
		int ue_roop = 0;
		int sita_roop = 0;
		string waku_pic_name_win = pic_name_kiso + "_後ろ枠";
		int waku_layer_no = layer_no_kiso;
		float main_usiro_waku_x = 0f;
		float main_usiro_waku_y = 0f;
		float main_usiro_waku_size_x = 0f;
		float main_usiro_waku_size_y = 0f;
		main_usiro_waku_x = 400f;
		main_usiro_waku_y = 320f;
		main_usiro_waku_size_x = waku_size_x;
		main_usiro_waku_size_y = waku_size_y;
		// Background frame: it is placed at (400, 320), scaled by waku_size_x and waku_size_y, and
		// tinted with full color and alpha. Its pivot is set to 0 before its corners are read.
		picture.waku_print(waku_pic_name_win, waku_layer_no);
		PictureOps.EffectSettings print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = main_usiro_waku_x;
		print_syori.PosY = main_usiro_waku_y;
		PictureOps.Move(waku_pic_name_win, print_syori);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = main_usiro_waku_size_x;
		print_syori.PosY = main_usiro_waku_size_y;
		PictureOps.Scale(waku_pic_name_win, print_syori);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = 255f;
		PictureOps.color(waku_pic_name_win, print_syori);
		PictureOps.alpha(waku_pic_name_win, print_syori);
		picture.ch_pivot(waku_pic_name_win, 0);
		// These two corner positions bound the thumbnail layout and the arrow row. Both are
		// shifted by +20 in x and -20 in y before use.
		Vector2 main_hidari_ue = pic_get.GetPosition(waku_pic_name_win, 1, 0);
		Vector2 main_migi_sita = pic_get.GetPosition(waku_pic_name_win, 3, 0);
		main_hidari_ue.x += 20f;
		main_hidari_ue.y -= 20f;
		main_migi_sita.x += 20f;
		main_migi_sita.y -= 20f;
		key_get key_syori = key_get.key();
		List<string> del_pic_list = new List<string>();
		// A value of 1 makes the next drawing pass delete the previous thumbnails and draw the
		// page again. It starts at 1, and only a page change sets it back to 1.
		int create_flag = 1;
		while (true)
		{
			key_syori.key_kekka = string.Empty;
			string key_kekka = string.Empty;
			// Click box table for this pass. It is filled below with one entry per slot plus the
			// arrow entries, then handed to key_syori.get.
			Dictionary<int, Dictionary<string, string>> click_box_oya = key_syori.click_box_list_oya();
			// A pending sita_roop or ue_roop replaces the input for one pass. The second
			// assignment wins, so the result becomes 右 or 左 and moves the cursor by one slot
			// without drawing or waiting. This is how 上 and 下 results become one-step cursor
			// moves.
			if (sita_roop > 0)
			{
				key_kekka = "下";
				key_kekka = "右";
				sita_roop--;
			}
			else if (ue_roop > 0)
			{
				key_kekka = "上";
				key_kekka = "左";
				ue_roop--;
			}
			else
			{
				float hyouzi_x = 0f;
				float hyouzi_y = 0f;
				float hyouzi_zure_x = 0f;
				float hyouzi_zure_y = 0f;
				float size_y_itigyou_max = 0f;
				// Thumbnail drawing. hyouzi_zure_x and hyouzi_zure_y are the offset from the
				// frame's top-left corner. size_y_itigyou_max is the height, including the gap, of
				// the tallest item in the current row.
				if (create_flag == 1)
				{
					// Names from the previous page are deleted first. The list is then refilled
					// with every thumbnail and box drawn now, so the next redraw can remove them.
					picture.del_picture(del_pic_list);
					del_pic_list = new List<string>();
					for (int i = 0; i < print_data_list.Count; i++)
					{
						list_data print_data = print_data_list[i];
						cg_data data = cg_data_list[print_data.cg_data_iti];
						pic_name_iti_kiso = pic_name_kiso + $"_{i}";
						pic_layer_no_iti = layer_no_kiso + 10 + pic_layer_no_kasaage * i;
						pic_name = pic_name_iti_kiso;
						pic_layer_no = pic_layer_no_iti;
						pic_path = data.cg_path;
						picture.pic_print(pic_name, pic_path, pic_layer_no);
						picture.ch_pivot(pic_name, 1);
						del_pic_list.Add(pic_name);
						PictureOps.EffectSettings pic_set = PictureOps.syori_set(default(PictureOps.EffectSettings));
						if (data.size_tokusyuflag == 1)
						{
							Vector2 size_ratio = pic_get.size_biritu(pic_name, data.size_x, data.size_y);
							pic_set.PosX = size_ratio.x;
							pic_set.PosY = size_ratio.y;
						}
						else
						{
							pic_set.PosX = data.size_x;
							pic_set.PosY = data.size_y;
						}
						PictureOps.Scale(pic_name, pic_set);
						// The size read back after scaling, not size_x and size_y, drives the
						// layout and the click box size.
						Vector2 hyouzi_size = pic_get.GetSize(pic_name);
						int kaigyou_flag = 0;
						float right_edge = 0f;
						right_edge += main_hidari_ue.x;
						right_edge += hyouzi_zure_x;
						right_edge += hyouzi_size.x;
						// Wrap rule: when this item would end past the frame's right corner, it
						// starts a new row. The x offset is reset, and the y offset moves down by
						// the tallest item of the row. For example, with left x 70, right x 770
						// and items 100 wide with a gap of 20, offsets run 0, 120, …, 600; the
						// item at 720 would end at 890, which is more than 770, so it wraps.
						if (right_edge > main_migi_sita.x)
						{
							kaigyou_flag = 1;
						}
						if (kaigyou_flag == 1)
						{
							hyouzi_zure_x = 0f;
							hyouzi_zure_y -= size_y_itigyou_max;
							size_y_itigyou_max = 0f;
						}
						hyouzi_x = main_hidari_ue.x;
						hyouzi_x += hyouzi_zure_x;
						hyouzi_y = main_hidari_ue.y;
						hyouzi_y += hyouzi_zure_y;
						pic_set = PictureOps.syori_set(default(PictureOps.EffectSettings));
						pic_set.PosX = hyouzi_x;
						pic_set.PosY = hyouzi_y;
						PictureOps.Move(pic_name, pic_set);
						// Entries that are not viewable are still drawn, but tinted black at alpha
						// 100.
						if (print_data.eturan_OK_flag == 0)
						{
							pic_set = PictureOps.syori_set(default(PictureOps.EffectSettings));
							pic_set.RedValue = 0f;
							pic_set.GreenValue = 0f;
							pic_set.BlueValue = 0f;
							pic_set.AlphaValue = 100f;
							PictureOps.color(pic_name, pic_set);
							PictureOps.alpha(pic_name, pic_set);
						}
						// Click box one layer above the thumbnail and the same size. It is named
						// prefix_i_BOX so the click table and the cursor can find it by slot
						// index.
						pic_name = pic_name_iti_kiso + "_BOX";
						pic_layer_no = pic_layer_no_iti + 1;
						dorrow.pic_dorrow_set zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
						zukei_set.x = hyouzi_x;
						zukei_set.y = hyouzi_y;
						zukei_set.size_x = hyouzi_size.x;
						zukei_set.size_y = hyouzi_size.y;
						zukei_set.pivot = 1;
						zukei_set.box_test_col = 0;
						dorrow.pic_box(pic_name, zukei_set, pic_layer_no);
						del_pic_list.Add(pic_name);
						// Advance past this item and its gap. The row-height tracker keeps the
						// largest height plus aida_size_y seen since the last wrap.
						hyouzi_zure_x += hyouzi_size.x;
						hyouzi_zure_x += data.aida_size_x;
						size_y_itigyou_max = GameUtility.Maximum(size_y_itigyou_max, hyouzi_size.y + data.aida_size_y);
					}
				}
				// Cleared after the first drawing pass, so later passes only rebuild click boxes,
				// arrows and the cursor over the existing thumbnails.
				create_flag = 0;
				// Click boxes are rebuilt on every pass because what each one reports depends on
				// the current cursor position.
				for (int j = 0; j < print_data_list.Count; j++)
				{
					pic_name = pic_name_kiso + $"_{j}" + "_BOX";
					pic_layer_no_iti = layer_no_kiso + 10 + pic_layer_no_kasaage * j + 1;
					Dictionary<string, string> box_ko = key_syori.click_box_list_ko();
					box_ko["配列NO"] = pic_name;
					box_ko["右クリック"] = string.Empty;
					// A box's priority is its own layer number.
					box_ko["優先順位"] = $"{pic_layer_no_iti}";
					// cursor_offset is the slot's distance from the cursor. The box under the
					// cursor confirms on left click only if the slot is viewable. Other boxes
					// report 左_n or 右_n on hover, which the handler below turns into an n-slot
					// move. For example, with the cursor on 1, hovering slot 4 gives 右_3 and the
					// cursor lands on 4; with the cursor on 3, hovering slot 0 gives 左_3.
					int cursor_offset = j - cursor_iti;
					if (cursor_offset == 0)
					{
						if (print_data_list[j].eturan_OK_flag != 0)
						{
							box_ko["左クリック"] = "決定";
						}
						box_ko["マウス重ね"] = string.Empty;
					}
					else if (cursor_offset < 0)
					{
						cursor_offset *= -1;
						box_ko["左クリック"] = string.Empty;
						box_ko["マウス重ね"] = $"左_{cursor_offset}";
					}
					else
					{
						box_ko["左クリック"] = string.Empty;
						box_ko["マウス重ね"] = $"右_{cursor_offset}";
					}
					click_box_oya.Add(j, box_ko);
				}
				int layer_no_page = layer_no_kiso + 10;
				float hidari_max = main_hidari_ue.x;
				float migi_max = main_migi_sita.x;
				float scroll_y = main_migi_sita.y;
				// The arrow row uses the y of main_migi_sita and spans both corners' x. Creation
				// flag 1 makes the arrows redraw on every pass.
				pic_scrll_yazirusi(now_page, max_page, layer_no_page, hidari_max, migi_max, scroll_y, 1, ref click_box_oya);
				string taget_pic_name = pic_name_kiso + $"_{cursor_iti}" + "_BOX";
				// The cursor is re-placed on the current slot's box on every pass. This must come
				// after the boxes exist, because the cursor copies their position and size.
				pic_cursor_box(taget_pic_name, cursor_layer_no, sentaku_pic_name_kiso);
				key_syori.get_key_type();
				// Waits for one input result. key_kekka is then copied and cleared on key_syori so
				// it is not read again.
				yield return key_syori.get(click_box_oya);
				key_kekka = key_syori.key_kekka;
				key_syori.key_kekka = string.Empty;
			}
			// 上 and 下 are not handled directly. They queue a one-step move that the next pass
			// performs as 左 or 右.
			if (StringUtil.check(key_kekka, "上"))
			{
				ue_roop = 1;
			}
			else if (StringUtil.check(key_kekka, "下"))
			{
				sita_roop = 1;
			}
			if (StringUtil.check(key_kekka, "左"))
			{
				// The count after 左_ comes from a hover result. ClampLower with 1 raises a missing
				// or zero count to a one-slot step.
				int move_count = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "左_"));
				move_count = GameUtility.ClampLower(move_count, 1);
				cursor_iti -= move_count;
				// Moving before the first slot becomes a request for the previous page, with the
				// cursor held at 0. If there is no previous page, the page code below changes
				// nothing.
				if (cursor_iti < 0)
				{
					key_kekka = "ページ移動_-1";
					cursor_iti = 0;
				}
			}
			else if (StringUtil.check(key_kekka, "右"))
			{
				int move_count = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "右_"));
				move_count = GameUtility.ClampLower(move_count, 1);
				cursor_iti += move_count;
				// Moving past the last slot becomes a request for the next page, with the cursor
				// held on the last slot. For example, with 5 slots and the cursor on 3, 右_3 gives
				// 6, which is past 4, so the page moves forward if now_page is below max_page.
				if (cursor_iti > print_data_list.Count - 1)
				{
					key_kekka = "ページ移動_1";
					cursor_iti = print_data_list.Count - 1;
				}
			}
			if (StringUtil.check(key_kekka, "決定"))
			{
				// Confirm on a dimmed slot is ignored, and continue also skips the page handling
				// for that pass.
				if (print_data_list[cursor_iti].eturan_OK_flag == 0)
				{
					continue;
				}
				// Cursor animations are stopped before the viewer runs, and the grid loop resumes
				// only after pic_picup finishes. cursor_iti is mapped through cg_data_iti to the
				// full-table index.
				pic_move.Stop(cursor_stop_list, 0f, "_move", "_move");
				yield return pic_picup(print_data_list[cursor_iti].cg_data_iti);
			}
			else
			{
				// キャンセル is the only result that leaves this loop. The cleanup after the loop runs
				// only then.
				if (StringUtil.check(key_kekka, "キャンセル"))
				{
					break;
				}
				// サブキー becomes a page-move request. Its direction comes from what str_int returns
				// for the text after ページ移動_.
				if (StringUtil.check(key_kekka, "サブキー"))
				{
					key_kekka = "ページ移動";
				}
			}
			// The page keys are turned into the same ページ移動_n form used by arrow clicks and by
			// cursor overflow.
			if (StringUtil.check(key_kekka, "ページ次へ"))
			{
				key_kekka = "ページ移動_1";
			}
			else if (StringUtil.check(key_kekka, "ページ前へ"))
			{
				key_kekka = "ページ移動_-1";
			}
			// Any result that is not a page request ends the pass here.
			if (!StringUtil.check(key_kekka, "ページ移動"))
			{
				continue;
			}
			// Only the sign of the parsed step is used, so a page move is one page at a time and
			// stays within 0 to max_page. For example, on page 2 with max_page 2, a step of 1
			// changes nothing.
			int page_step = StringUtil.str_int(StringUtil.kirdasi_back(key_kekka, "ページ移動_"));
			int prev_page = now_page;
			if (page_step > 0)
			{
				if (now_page < max_page)
				{
					now_page++;
				}
			}
			else if (page_step < 0 && now_page > 0)
			{
				now_page--;
			}
			// Only an actual change reloads the slots, moves the cursor to the first slot and
			// schedules a redraw. A refused move keeps the current drawing.
			if (prev_page != now_page)
			{
				eturan_get(now_page);
				cursor_iti = 0;
				create_flag = 1;
			}
		}
		// Cleanup deletes every picture on layers from layer_no_kiso up to 10 above the current
		// highest layer. This covers thumbnails, boxes, arrows, the frame and the cursor at +1000.
		int layer_no_MAX = pic_get.max_layer() + 10;
		List<string> pic_all_list = pic_get.layer_picname(layer_no_kiso, layer_no_MAX);
		picture.del_picture(pic_all_list);
	}

	/// <summary>
	/// Draws the selection cursor over a target picture. It reads the target's position
	/// (GetPosition with 1, 0) and size, creates the cursor on the given layer, then moves and
	/// scales it to match. It sets alpha 200 and starts the idle animation. The cursor name is the
	/// same on every call.
	/// </summary>
	public void pic_cursor_box(string taget_pic_name, int layer_no, string sentaku_pic_name_kiso)
	{
		int cursor_layer_no = layer_no;
		Vector2 target_pos = pic_get.GetPosition(taget_pic_name, 1, 0);
		Vector2 target_size = pic_get.GetSize(taget_pic_name);
		PictureOps.EffectSettings settings;
		string cursor_pic_name = sentaku_pic_name_kiso + "_カーソル_左上";
		cursor_layer_no = layer_no;
		picture.pic_cursor(cursor_pic_name, 0, cursor_layer_no);
		picture.ch_pivot(cursor_pic_name, 1);
		// Recorded so cg_menu can stop the cursor animation through pic_move.Stop. The name is
		// appended on every call.
		cursor_stop_list.Add(cursor_pic_name);
		settings = PictureOps.syori_set(default(PictureOps.EffectSettings));
		settings.PosX = target_pos.x;
		settings.PosY = target_pos.y;
		PictureOps.Move(cursor_pic_name, settings);
		settings = PictureOps.syori_set(default(PictureOps.EffectSettings));
		settings.PosX = target_size.x;
		settings.PosY = target_size.y;
		PictureOps.Scale(cursor_pic_name, settings);
		PictureOps.alpha(cursor_pic_name, 200f);
		pic_move.cursor_idle(cursor_pic_name);
	}

	/// <summary>
	/// Draws the page arrows under the grid and adds their click boxes to click_box_oya. The left
	/// arrow is removed on page 0 and the right arrow on page_max. Otherwise each arrow gets a 70
	/// by 44 frame, a box, a text glyph and a click box reporting ページ移動_-1 or ページ移動_1. With
	/// pic_creae_flag other than 1, only the click boxes are added.
	/// </summary>
	public void pic_scrll_yazirusi(int page_no_now, int page_max, int layer_no, float hidari_max, float migi_max, float y_zahyou, int pic_creae_flag, ref Dictionary<int, Dictionary<string, string>> click_box_oya)
	{
		int left_layer_no = layer_no;
		// Each arrow takes three layers (frame, box and text): the left arrow uses layer_no to +2,
		// the right arrow layer_no+3 to +5. These numbers are also the click table keys, and
		// Dictionary.Add throws on a duplicate key, so they must differ from the slot indices
		// cg_menu adds.
		int right_layer_no = layer_no + 3;
		int print_layer_no = 0;
		key_get key_syori = key_get.key();
		string scroll_pic_name_kiso = pic_name_kiso + "_スクロール";
		// The arrow row sits 10 above the given y.
		y_zahyou += 10f;
		PictureOps.EffectSettings print_syori;
		dorrow.pic_dorrow_set zukei_set;
		Dictionary<string, string> box_ko;
		Vector2 left_pos = default(Vector2);
		left_pos.x = hidari_max;
		left_pos.y = y_zahyou;
		string arrow_pic_name = scroll_pic_name_kiso + "_スクロール_左";
		string box_pic_name = arrow_pic_name + "_box";
		string moji_pic_name = arrow_pic_name + "_文字";
		string waku_pic_name = arrow_pic_name + "_枠";
		// On the first page, the left arrow's four pictures are deleted and no left click box is
		// added.
		if (page_no_now == 0)
		{
			picture.del_picture(arrow_pic_name);
			picture.del_picture(box_pic_name);
			picture.del_picture(moji_pic_name);
			picture.del_picture(waku_pic_name);
		}
		else
		{
			if (pic_creae_flag == 1)
			{
				float arrow_waku_size_x = 70f;
				float arrow_waku_size_y = 44f;
				float hyouzi_x = left_pos.x;
				float hyouzi_y = left_pos.y;
				// The frame is shifted 20 left of hidari_max. Its pivot is set after the move, and
				// the box and text are then placed at the frame position read back with
				// GetPosition(…, 0, 0).
				hyouzi_x -= 20f;
				print_layer_no = left_layer_no;
				picture.waku_print(waku_pic_name, print_layer_no);
				print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
				print_syori.PosX = hyouzi_x;
				print_syori.PosY = hyouzi_y;
				PictureOps.Move(waku_pic_name, print_syori);
				print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
				print_syori.PosX = arrow_waku_size_x;
				print_syori.PosY = arrow_waku_size_y;
				PictureOps.Scale(waku_pic_name, print_syori);
				picture.ch_pivot(waku_pic_name, 1);
				Vector2 waku_pos = pic_get.GetPosition(waku_pic_name, 0, 0);
				print_layer_no = left_layer_no + 1;
				zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
				zukei_set.x = waku_pos.x;
				zukei_set.y = waku_pos.y;
				zukei_set.size_x = arrow_waku_size_x;
				zukei_set.size_y = arrow_waku_size_y;
				zukei_set.pivot = 0;
				zukei_set.box_test_col = 0;
				dorrow.pic_box(box_pic_name, zukei_set, print_layer_no);
				print_layer_no = left_layer_no + 2;
				string print_msg = "＜";
				hyouzi_x = waku_pos.x;
				hyouzi_y = waku_pos.y;
				picture.text_print(moji_pic_name, print_msg, print_layer_no);
				picture.ch_pivot(moji_pic_name, 0);
				print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
				print_syori.PosX = hyouzi_x;
				print_syori.PosY = hyouzi_y;
				PictureOps.Move(moji_pic_name, print_syori);
				print_syori.PosX = 200f;
				print_syori.PosY = 200f;
				PictureOps.Scale(moji_pic_name, print_syori);
			}
			box_ko = key_syori.click_box_list_ko();
			box_ko["配列NO"] = box_pic_name;
			box_ko["右クリック"] = string.Empty;
			box_ko["優先順位"] = $"{left_layer_no}";
			box_ko["左クリック"] = "ページ移動_-1";
			box_ko["マウス重ね"] = string.Empty;
			// Keyed by left_layer_no. Its left click reports ページ移動_-1, which cg_menu parses as a
			// one-page step back.
			click_box_oya.Add(left_layer_no, box_ko);
		}
		Vector2 right_pos = default(Vector2);
		right_pos.x = migi_max;
		right_pos.y = y_zahyou;
		arrow_pic_name = scroll_pic_name_kiso + "_スクロール_右";
		box_pic_name = arrow_pic_name + "_box";
		moji_pic_name = arrow_pic_name + "_文字";
		waku_pic_name = arrow_pic_name + "_枠";
		// On the last page, the right arrow is deleted and the method returns before adding its
		// click box.
		if (page_no_now == page_max)
		{
			picture.del_picture(arrow_pic_name);
			picture.del_picture(box_pic_name);
			picture.del_picture(moji_pic_name);
			picture.del_picture(waku_pic_name);
			return;
		}
		if (pic_creae_flag == 1)
		{
			float arrow_waku_size_x = 70f;
			float arrow_waku_size_y = 44f;
			float hyouzi_x = right_pos.x;
			float hyouzi_y = right_pos.y;
			hyouzi_x -= 20f;
			print_layer_no = right_layer_no;
			picture.waku_print(waku_pic_name, print_layer_no);
			print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
			print_syori.PosX = hyouzi_x;
			print_syori.PosY = hyouzi_y;
			PictureOps.Move(waku_pic_name, print_syori);
			print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
			print_syori.PosX = arrow_waku_size_x;
			print_syori.PosY = arrow_waku_size_y;
			PictureOps.Scale(waku_pic_name, print_syori);
			// Mirrors the left arrow with pivot 2. The box size comes from print_syori, which
			// still holds the 70 by 44 scale set just above.
			picture.ch_pivot(waku_pic_name, 2);
			Vector2 waku_pos = pic_get.GetPosition(waku_pic_name, 0, 0);
			print_layer_no = right_layer_no + 1;
			zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
			zukei_set.x = waku_pos.x;
			zukei_set.y = waku_pos.y;
			zukei_set.size_x = print_syori.PosX;
			zukei_set.size_y = print_syori.PosY;
			zukei_set.pivot = 0;
			zukei_set.box_test_col = 0;
			dorrow.pic_box(box_pic_name, zukei_set, print_layer_no);
			print_layer_no = right_layer_no + 2;
			string print_msg = "＞";
			Vector2 waku_size = pic_get.GetSize(waku_pic_name);
			hyouzi_x += waku_size.x / 2f;
			hyouzi_y -= waku_size.y / 2f;
			picture.text_print(moji_pic_name, print_msg, print_layer_no);
			picture.ch_pivot(moji_pic_name, 0);
			print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
			print_syori.PosX = waku_pos.x;
			print_syori.PosY = waku_pos.y;
			PictureOps.Move(moji_pic_name, print_syori);
			print_syori.PosX = 200f;
			print_syori.PosY = 200f;
			PictureOps.Scale(moji_pic_name, print_syori);
		}
		// Keyed by right_layer_no, three above the left key, so both arrows can be in the table at
		// once.
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = box_pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["優先順位"] = $"{right_layer_no}";
		box_ko["左クリック"] = "ページ移動_1";
		box_ko["マウス重ね"] = string.Empty;
		click_box_oya.Add(right_layer_no, box_ko);
	}

	/// <summary>
	/// Coroutine for the enlarged view of cg_data_list[ID]. It draws a dark overlay, command labels
	/// with boxes, and the main picture, then loops on input. Direction results move the picture,
	/// zoom results rescale it and 消去 toggles the labels. サブキー leaves the loop and deletes every
	/// picture listed in pic_delet_list. It uses its own layer base and name prefix, separate from
	/// the grid's.
	/// </summary>
	public IEnumerator pic_picup(int ID)
	{
		cg_data data = cg_data_list[ID];
		string pic_path = data.cg_path;
		// This local base shadows the field. Taking it from the current highest layer makes the
		// viewer draw above the grid and its cursor, which are still on screen.
		int layer_no_kiso = pic_get.max_layer() + 10;
		int layer_no = 0;
		float idou_ryou = 20f;
		// The move step is idou_ryou times idou_ryou_hosei: 20 × 0.1 = 2 per input.
		float idou_ryou_hosei = 1f;
		idou_ryou_hosei = 0.1f;
		string pic_name_kiso = "CG閲覧＿CGモード";
		string pic_name = string.Empty;
		string pic_name_MAIN = string.Empty;
		key_get key_syori = key_get.key();
		Dictionary<int, Dictionary<string, string>> click_box_oya = key_syori.click_box_list_oya();
		List<string> pic_delet_list = new List<string>();
		List<string> pic_command_list = new List<string>();
		List<string> pic_command_list_box = new List<string>();
		float alfa_cm = 55f;
		float alfa_mozi = 255f;
		float command_ensyutu_time = 1f;
		// Full-screen overlay: an 800 by 600 box on the base layer with pivot 4, tinted black at
		// alpha 200, under the main picture and the labels.
		pic_name = pic_name_kiso + "_背景黒かけ";
		pic_delet_list.Add(pic_name);
		layer_no = layer_no_kiso;
		dorrow.pic_dorrow_set zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = 0f;
		zukei_set.y = 0f;
		zukei_set.size_x = 800f;
		zukei_set.size_y = 600f;
		zukei_set.pivot = 4;
		zukei_set.box_test_col = 0;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		PictureOps.EffectSettings print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		print_syori.AlphaValue = 200f;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		float hyouzi_x = 0f;
		float hyouzi_y = 0f;
		int layer_no_kasaage = 5;
		// roop_a numbers the labels. Label k has its text on base + 20 + 5k + 5 and its box one
		// layer below. The first label uses base + 25 and base + 24, and the last, 戻る with k = 8,
		// uses base + 65 and base + 64.
		int roop_a = -1;
		int command_print_NOT_flag = 0;
		roop_a++;
		string pic_name_kiso_kiso = pic_name_kiso + "_ズームイン";
		int layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		// Text names go to pic_command_list and box names to pic_command_list_box, so the 消去
		// toggle can give each group its own alpha.
		pic_command_list.Add(pic_name);
		string print_msg = "拡大:Z";
		hyouzi_x = 600f;
		hyouzi_y = 40f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		// The label's measured size sets its box size: 20 wider for the zoom labels and 戻る, 10
		// wider for the others, and 10 taller in every case.
		Vector2 mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 20f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		// Boxes are drawn with box_test_col 1 and then tinted white at alfa_cm (55), the same
		// alpha the 消去 toggle restores.
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		Dictionary<string, string> box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		roop_a++;
		pic_name_kiso_kiso = pic_name_kiso + "_ズームアウト";
		layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		pic_command_list.Add(pic_name);
		print_msg = "縮小:X";
		hyouzi_x = 700f;
		hyouzi_y = 40f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 20f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		roop_a++;
		pic_name_kiso_kiso = pic_name_kiso + "_上";
		layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		pic_command_list.Add(pic_name);
		print_msg = "↑";
		hyouzi_x = 700f;
		hyouzi_y = 120f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 10f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		roop_a++;
		pic_name_kiso_kiso = pic_name_kiso + "_下";
		layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		pic_command_list.Add(pic_name);
		print_msg = "↓";
		hyouzi_x = 700f;
		hyouzi_y = 80f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 10f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		roop_a++;
		pic_name_kiso_kiso = pic_name_kiso + "_右";
		layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		pic_command_list.Add(pic_name);
		print_msg = "→";
		hyouzi_x = 746f;
		hyouzi_y = 100f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 10f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		roop_a++;
		pic_name_kiso_kiso = pic_name_kiso + "_左";
		layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		pic_command_list.Add(pic_name);
		print_msg = "←";
		hyouzi_x = 654f;
		hyouzi_y = 100f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 10f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		roop_a++;
		pic_name_kiso_kiso = pic_name_kiso + "_左";
		layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		pic_command_list.Add(pic_name);
		print_msg = "←";
		hyouzi_x = 654f;
		hyouzi_y = 100f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 10f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		roop_a++;
		pic_name_kiso_kiso = pic_name_kiso + "_消す";
		layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		pic_command_list.Add(pic_name);
		print_msg = "操作未表示:V";
		hyouzi_x = 80f;
		hyouzi_y = 20f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 10f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		roop_a++;
		pic_name_kiso_kiso = pic_name_kiso + "_戻る";
		layer_no_kiso_kiso = layer_no_kiso + 20;
		pic_name = pic_name_kiso_kiso + "_文字";
		layer_no = layer_no_kiso_kiso + roop_a * layer_no_kasaage + 5;
		pic_delet_list.Add(pic_name);
		pic_command_list.Add(pic_name);
		print_msg = "戻る:C";
		hyouzi_x = 60f;
		hyouzi_y = 60f;
		picture.text_print(pic_name, print_msg, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = hyouzi_x;
		print_syori.PosY = hyouzi_y;
		PictureOps.Move(pic_name, print_syori);
		print_syori.RedValue = 0f;
		print_syori.GreenValue = 0f;
		print_syori.BlueValue = 0f;
		PictureOps.color(pic_name, print_syori);
		mozi_size = pic_get.GetSize(pic_name);
		pic_name = pic_name_kiso_kiso + "_BOX";
		layer_no--;
		pic_delet_list.Add(pic_name);
		pic_command_list_box.Add(pic_name);
		zukei_set = dorrow.dorrow_set(default(dorrow.pic_dorrow_set));
		zukei_set.x = hyouzi_x;
		zukei_set.y = hyouzi_y;
		zukei_set.size_x = mozi_size.x + 20f;
		zukei_set.size_y = mozi_size.y + 10f;
		zukei_set.pivot = 0;
		zukei_set.box_test_col = 1;
		dorrow.pic_box(pic_name, zukei_set, layer_no);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.RedValue = 255f;
		print_syori.GreenValue = 255f;
		print_syori.BlueValue = 255f;
		print_syori.AlphaValue = alfa_cm;
		PictureOps.color(pic_name, print_syori);
		PictureOps.alpha(pic_name, print_syori);
		box_ko = key_syori.click_box_list_ko();
		box_ko["配列NO"] = pic_name;
		box_ko["右クリック"] = string.Empty;
		box_ko["左クリック"] = "決定";
		box_ko["優先順位"] = $"{layer_no}";
		// The main picture sits between the overlay and the labels at base + 10. It is moved to
		// (400, 300) with pivot 0 and scaled by the entry's picup size.
		pic_name = pic_name_kiso + "_メインピクチャ";
		pic_name_MAIN = pic_name;
		pic_delet_list.Add(pic_name);
		string main_pic_name = pic_name;
		layer_no = layer_no_kiso + 10;
		picture.pic_print(pic_name, pic_path, layer_no);
		picture.ch_pivot(pic_name, 0);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = 400f;
		print_syori.PosY = 300f;
		PictureOps.Move(pic_name, print_syori);
		print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.PosX = data.picup_size_x;
		print_syori.PosY = data.picup_size_y;
		PictureOps.Scale(pic_name, print_syori);
		// Input is read only after a 0.5 second wait.
		yield return WaitUtility.WaitSeconds(0.5);
		while (true)
		{
			key_syori.key_kekka = string.Empty;
			// Key settings are reapplied after get_key_type on every pass. V reports 消去, the
			// listed results are added to renda_kyoka_str, and right click is set to report サブキー.
			key_syori.get_key_type();
			key_syori.key_type_string["V"] = "消去";
			key_syori.renda_kyoka_str.Add("上");
			key_syori.renda_kyoka_str.Add("下");
			key_syori.renda_kyoka_str.Add("左");
			key_syori.renda_kyoka_str.Add("右");
			key_syori.renda_kyoka_str.Add("決定");
			key_syori.renda_kyoka_str.Add("キャンセル");
			key_syori.migi_click = "サブキー";
			yield return key_syori.get(click_box_oya);
			string kekka = key_syori.key_kekka;
			float idouno_bunryou = 0f;
			// Results containing 上_ or 下_ are turned into 決定 and キャンセル before the direction
			// checks, so they zoom instead of moving the picture.
			if (StringUtil.check(kekka, "上_"))
			{
				kekka = "決定";
			}
			else if (StringUtil.check(kekka, "下_"))
			{
				kekka = "キャンセル";
			}
			if (StringUtil.check(kekka, "上"))
			{
				print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
				// Each direction calls Move with type 1 and an offset of 2 on one axis: up gives
				// +2 in y, down -2 in y, left -2 in x and right +2 in x. It then flashes the
				// matching label box through command_ensyutu.
				idouno_bunryou = idou_ryou * idou_ryou_hosei;
				print_syori.PosX = 0f;
				print_syori.PosY = idouno_bunryou * 1f;
				print_syori.type = 1;
				PictureOps.Move(pic_name_MAIN, print_syori);
				pic_name_kiso_kiso = pic_name_kiso + "_上";
				pic_name = pic_name_kiso_kiso + "_BOX";
				command_ensyutu(pic_name);
			}
			else if (StringUtil.check(kekka, "下"))
			{
				print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
				idouno_bunryou = idou_ryou * idou_ryou_hosei;
				print_syori.PosX = 0f;
				print_syori.PosY = idouno_bunryou * -1f;
				print_syori.type = 1;
				PictureOps.Move(pic_name_MAIN, print_syori);
				pic_name_kiso_kiso = pic_name_kiso + "_下";
				pic_name = pic_name_kiso_kiso + "_BOX";
				command_ensyutu(pic_name);
			}
			else if (StringUtil.check(kekka, "左"))
			{
				print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
				idouno_bunryou = idou_ryou * idou_ryou_hosei;
				print_syori.PosX = idouno_bunryou * -1f;
				print_syori.PosY = 0f;
				print_syori.type = 1;
				PictureOps.Move(pic_name_MAIN, print_syori);
				pic_name_kiso_kiso = pic_name_kiso + "_左";
				pic_name = pic_name_kiso_kiso + "_BOX";
				command_ensyutu(pic_name);
			}
			else if (StringUtil.check(kekka, "右"))
			{
				print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
				idouno_bunryou = idou_ryou * idou_ryou_hosei;
				print_syori.PosX = idouno_bunryou * 1f;
				print_syori.PosY = 0f;
				print_syori.type = 1;
				PictureOps.Move(pic_name_MAIN, print_syori);
				pic_name_kiso_kiso = pic_name_kiso + "_右";
				pic_name = pic_name_kiso_kiso + "_BOX";
				command_ensyutu(pic_name);
			}
			// (連打) marks a repeated result. Zoom steps then wait 0.1 seconds.
			int rendala_flag = 0;
			if (StringUtil.check(kekka, "(連打)"))
			{
				rendala_flag = 1;
			}
			// 決定 acts like zoom in and キャンセル like zoom out, so キャンセル does not leave the viewer.
			int zuum_flag = 0;
			if (StringUtil.check(kekka, "ズームイン"))
			{
				zuum_flag = 1;
			}
			else if (StringUtil.check(kekka, "ズームアウト"))
			{
				zuum_flag = -1;
			}
			else if (StringUtil.check(kekka, "決定"))
			{
				zuum_flag = 1;
			}
			else if (StringUtil.check(kekka, "キャンセル"))
			{
				zuum_flag = -1;
			}
			else if (StringUtil.check(kekka, "消去"))
			{
				// Toggle: when the labels are hidden, text returns to alfa_mozi (255) and boxes to
				// alfa_cm (55). When they are shown, both groups get alpha -255.
				if (command_print_NOT_flag == 1)
				{
					command_print_NOT_flag = 0;
					print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
					print_syori.AlphaValue = alfa_mozi;
					PictureOps.alpha(pic_command_list, print_syori);
					print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
					print_syori.AlphaValue = alfa_cm;
					PictureOps.alpha(pic_command_list_box, print_syori);
				}
				else
				{
					command_print_NOT_flag = 1;
					print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
					print_syori.AlphaValue = -255f;
					PictureOps.alpha(pic_command_list, print_syori);
					PictureOps.alpha(pic_command_list_box, print_syori);
				}
			}
			// Zoom in calls Scale with type 1 and +5 on both axes, with no upper limit, then
			// flashes the zoom-in label.
			if (zuum_flag > 0)
			{
				print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
				print_syori.PosX = 5f;
				print_syori.PosY = 5f;
				print_syori.type = 1;
				PictureOps.Scale(pic_name_MAIN, print_syori);
				pic_name_kiso_kiso = pic_name_kiso + "_ズームイン";
				pic_name = pic_name_kiso_kiso + "_BOX";
				command_ensyutu(pic_name);
				if (rendala_flag == 1)
				{
					yield return WaitUtility.WaitSeconds(0.1);
				}
			}
			else if (zuum_flag < 0)
			{
				Vector2 nowing_size = pic_get.GetSize(pic_name_MAIN);
				// Zoom out runs only while both measured sizes are at least 21, so a picture at 21
				// can still shrink by 5 but one at 20 cannot. The repeat wait below runs even when
				// nothing shrank.
				if (nowing_size.x >= 21f && nowing_size.y >= 21f)
				{
					print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
					print_syori.PosX = -5f;
					print_syori.PosY = -5f;
					print_syori.type = 1;
					PictureOps.Scale(pic_name_MAIN, print_syori);
					pic_name_kiso_kiso = pic_name_kiso + "_ズームアウト";
					pic_name = pic_name_kiso_kiso + "_BOX";
					command_ensyutu(pic_name);
				}
				if (rendala_flag == 1)
				{
					yield return WaitUtility.WaitSeconds(0.1);
				}
			}
			zuum_flag = 0;
			// サブキー is the only exit from the viewer loop.
			if (StringUtil.check(kekka, "サブキー"))
			{
				break;
			}
		}
		// Deletes the overlay, labels, boxes and main picture by name. The grid's pictures are
		// left for cg_menu.
		picture.del_picture(pic_delet_list);
	}

	/// <summary>
	/// Flashes a label box. The first alpha call sets 255 with itizi_type 1. The same settings are
	/// then reused with alpha 0 and syori_sec 1.0 for a second alpha call.
	/// </summary>
	public void command_ensyutu(string pic_name)
	{
		PictureOps.EffectSettings print_syori = PictureOps.syori_set(default(PictureOps.EffectSettings));
		print_syori.AlphaValue = 255f;
		print_syori.itizi_type = 1;
		PictureOps.alpha(pic_name, print_syori);
		print_syori.AlphaValue = 0f;
		print_syori.syori_sec = 1.0;
		PictureOps.alpha(pic_name, print_syori);
	}
}
