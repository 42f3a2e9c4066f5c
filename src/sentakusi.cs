/*
 * Runs a paged grid menu as a Unity coroutine. sentaku draws the items of sentaku_list one page at
 * a time as text, frame and box pictures, registers click boxes and waits on key_get input each
 * pass. It then moves a cursor index until an item is decided or the menu is cancelled, leaving
 * the outcome in kekka. Pictures sit on layer numbers computed above a base layer, and the whole
 * layer range is deleted when the page changes and when the menu ends. Helper methods draw the
 * cursor, scroll arrows and page counter from names built on sentaku_pic_name_kiso. yes_no builds
 * a two-choice instance and stores its answer in a static field.
 */
using  System . Collections ;
using  System . Collections . Generic ;
using  System . Text . RegularExpressions ;
using  System ;
using  UnityEngine ;
/// <summary>
/// Holds the layout settings and item list for one menu; set them, run sentaku, then read kekka
/// once it finishes.
/// </summary>
public class sentakusi  
{


	/// <summary>
	/// Passed to dorrow.pic_box as box_test_col when each item's box picture is drawn.
	/// </summary>
	public int test_box = 0;
	/// <summary>
	/// 1 draws the cursor with pic_cursor_box as one picture sized to the item frame; any other
	/// value uses pic_cursor_kakko, which places two corner pictures outside the frame.
	/// </summary>
	public int cursor_box_flag = 0;
	/// <summary>
	/// Result of sentaku: the kettei of the decided item, or "キャンセル" when the menu is cancelled.
	/// </summary>
	public string kekka = string . Empty ;
	public int mozi_size = 10;
	/// <summary>
	/// Top-left corner of the first grid cell; later rows are drawn at smaller y, so y decreases
	/// downward in this coordinate space.
	/// </summary>
	public float main_zahyou_x = 300f;
	public float main_zahyou_y = 520f;
	/// <summary>
	/// Columns and rows per page; their product is the number of items on one page, so the defaults
	/// 1 × 6 give six items per page.
	/// </summary>
	public int main_koumoku_x = 1;
	public int main_koumoku_y = 6;
	/// <summary>
	/// Width and height of one item cell; frames are scaled to these, and the back frame, scroll
	/// arrows and page counter are positioned from them.
	/// </summary>
	public float main_whindow_sizu_x = 200f;
	public float main_whindow_sizu_y = 50f;
	/// <summary>
	/// Gaps go only between neighboring cells, so n cells span n cell sizes plus n − 1 gaps.
	/// </summary>
	public float main_aida_x = 10f;
	public float main_aida_y = 10f;
	/// <summary>
	/// Inset of top-left aligned text from the cell corner, and the outward offset of the corner
	/// cursors in pic_cursor_kakko.
	/// </summary>
	public float main_waku_x = 10f;
	public float main_waku_y = 10f;
	public float wakusaizu = 22f;
	/// <summary>
	/// Values above 0 show the description box with the setumei of the item under the cursor.
	/// </summary>
	public int print_setumei_flag = 1;
	/// <summary>
	/// Exactly 1 shows the page counter, and only when there is more than one page.
	/// </summary>
	public int print_page_flag = 1;
	public string  title = string . Empty ;
	/// <summary>
	/// Prefix of the picture names this menu builds; sentaku fills it from picture.get_pic_name
	/// when it is empty.
	/// </summary>
	public string  sentaku_pic_name_kiso = string . Empty ;
	public string  sentaku_del_name = string . Empty ;

	/// <summary>
	/// Reassigned by pic_scrll_yazirusi on each drawing pass with the scroll arrow names; sentaku
	/// stops their movement with pic_move.Stop when a decide key arrives.
	/// </summary>
	public List < string > cursor_stop_list = new List < string >  (  )  ;

	/// <summary>
	/// kettei of the item to start on; sentaku clears it after use, so it only affects the next
	/// run.
	/// </summary>
	public string  syoki_sentaku_naiyou = string . Empty ;

	public List < senn_naiyou > sentaku_list = new List < senn_naiyou >  (  )  ;

	/// <summary>
	/// Layer distance between consecutive item slots; the per-slot offsets below must stay under
	/// it, or a slot's pictures reach into the next slot's layers.
	/// </summary>
	public int layer_kasaage = 10;
	public int ko_layer_no_haikei = 1;
	/// <summary>
	/// Offsets added to a slot's base layer: the frame (2) sits below the text (3), and the click
	/// box (4) sits on top.
	/// </summary>
	public int ko_layer_no_whindow = 2;
	public int ko_layer_no_mozi = 3;
	public int ko_layer_no_box = 4;

	public string ko_name_haikei = "背景";
	/// <summary>
	/// Suffixes appended to a slot's base name from roop_kiso_pic_name_get; the click boxes and the
	/// cursor look pictures up by these same names.
	/// </summary>
	public string ko_name_no_whindow = "ウィンドウ";
	public string ko_name_no_mozi = "文字";
	public string ko_name_no_box = "BOX";


	/// <summary>
	/// Returns an item with empty strings and zero flags. A call with no arguments binds to this
	/// overload rather than the all-optional one, because C# prefers the candidate that fills no
	/// defaults.
	/// </summary>
	public   senn_naiyou naiyou (    )  
	{
		senn_naiyou defo = new senn_naiyou (  ) { kettei = string . Empty, hyouzi = string . Empty, setumei = string . Empty, purint_type = string . Empty, syoki_flag = 0 };
		return defo;
	}
	
/// <summary>
/// Builds an item from the given values, leaving not_sentaku_flag and pass_flag at 0. senn_naiyou
/// is a struct, so a caller must finish setting fields before adding it to sentaku_list.
/// </summary>
public  senn_naiyou naiyou ( string  kettei = "" , string  hyouzi = "" , string  setumei = "" , string  purint_type = "" , int  syoki_flag = 0 )  
	{
	senn_naiyou anser = new senn_naiyou (  ) { kettei = kettei, hyouzi = hyouzi, setumei = setumei, purint_type = purint_type, syoki_flag = syoki_flag }; return anser;
	}
	
/// <summary>
/// Coroutine that runs the menu until a decision or a cancel; yield it from another coroutine and
/// read kekka afterwards. A layer_no_kiso of −1 places everything 1000 above the highest existing
/// layer.
/// </summary>
public   IEnumerator sentaku ( int  layer_no_kiso = - 1 )  
	{
		if (layer_no_kiso == - 1)
		{
			layer_no_kiso = pic_get . max_layer(  )  + 1000;
		}

		if (sentaku_pic_name_kiso == string . Empty)
		{
			sentaku_pic_name_kiso = picture . get_pic_name (string . Empty) ;
		}
		if (sentaku_del_name == string . Empty)
		{
			sentaku_del_name = picture . get_del_name(string . Empty, 1 ) ;
		}

		List < string > del_pic_name = new List < string >  (  )  ;


		// Items per page, and page_max as the zero-based index of the last page: 13 items at 12
		// per page give (13 − 1) / 12 = 1, which means two pages.
		int itikoumoku_saidai = main_koumoku_x * main_koumoku_y ;
		int data_sum = sentaku_list . Count ;
		// Index of the last item; the wrap-around and the stepping limits below compare against
		// it.
		int data_sum_roop = this . sentaku_list . Count  - 1;
		int page_max = ( data_sum - 1 ) / itikoumoku_saidai;


		// Page counter position: one cell width right of the grid's left edge and one cell height
		// above its top.
		float page_x = this . main_zahyou_x  + this . main_whindow_sizu_x ;
		float page_y = this . main_zahyou_y ;
		page_y = page_y +  main_whindow_sizu_y ;

		float scroll_migi_x = main_zahyou_x ;
		float scroll_hidari_x = main_zahyou_x ;
		float scroll_y = main_zahyou_y ;
		// Right edge of the full grid, while scroll_hidari_x stays at the left edge. With 2
		// columns of 200, a gap of 10 and a start at 300, the right edge is 300 + 400 + 10 = 710.
		scroll_migi_x = 0 ;
		scroll_migi_x = scroll_migi_x + main_whindow_sizu_x * main_koumoku_x;
		scroll_migi_x = scroll_migi_x + main_aida_x * ( main_koumoku_x  - 1) ;
		scroll_migi_x = scroll_migi_x + main_zahyou_x;
		// Bottom of a full page of rows: 520 − 6 × 50 − 5 × 10 = 170 with the defaults. The arrows
		// are later centered between this value and main_zahyou_y.
		scroll_y = 0 ;
		scroll_y = scroll_y + main_zahyou_y;
		scroll_y = scroll_y - main_whindow_sizu_y * main_koumoku_y;
		scroll_y = scroll_y - main_aida_y * ( main_koumoku_y  - 1) ;

		int layer_no_ura_kasaage = 10 ;

		// Layer plan: the back frame is at base + 1, and slot pictures start at base + 10 in steps
		// of layer_kasaage. Description, cursor, scroll arrows and page counter follow, 10 apart,
		// above a ceiling 1000 past the last slot. With base 5000 and six slots, the ceiling is
		// 6060, giving 6070, 6080, 6090 and 6100.
		int mein_waku_layer_no = 0;
		mein_waku_layer_no = layer_no_kiso + 1;

		int print_layer_no = layer_no_kiso + layer_no_ura_kasaage;
		int saidai_koumoku_layer_no = itikoumoku_saidai * this . layer_kasaage;
		saidai_koumoku_layer_no += layer_no_kiso;
		saidai_koumoku_layer_no = saidai_koumoku_layer_no + 1000;

		int setumei_layer_no = saidai_koumoku_layer_no + 10 ;
		int cursor_layer_no = saidai_koumoku_layer_no + 20 ;
		int scroll_layer_no = saidai_koumoku_layer_no + 30 ;
		int page_layer_no = saidai_koumoku_layer_no + 40 ;

		// Upper end of the layer range deleted on a page change and on exit; it also covers the
		// page counter at scroll_layer_no + 10.
		int max_layer_no = scroll_layer_no + 1000 ;

		// Fixed position and size of the description box, independent of the grid layout.
		float setumei_x = 400 ;
		float setumei_y = 40 ;
		float setumei_saizu_x = 760 ;
		float setumei_saizu_y = 80 ;

		// syori_iti is the absolute index of the item under the cursor; cursor_iti is its slot
		// within the page and data_index_iti is its page.
		int syori_iti = 0;
		int cursor_iti = 0;
		int data_index_iti = 0;
		int data_index_max = data_sum_roop / itikoumoku_saidai ;

		// Pending single steps: ue_roop moves back and sita_roop moves forward one item per pass,
		// without drawing or waiting for input. Row moves, page moves and wrap-around are all
		// carried out this way.
		int ue_roop = 0 ;
		int sita_roop = 0 ;

		int default_iti = 0;
		int chk_default_iti_flag_max = 0;
		// Picks the starting item. The first item whose kettei equals syoki_sentaku_naiyou wins
		// outright; otherwise it is the first item with the highest syoki_flag above 0; otherwise
		// item 0. Flags 0, 2, 2 pick index 1 because the comparison is strictly greater.
		for (int a = 0 ; a  < data_sum;a++)
		{
			if (sentaku_list [ a ] . kettei == syoki_sentaku_naiyou)
			{
				default_iti = a;
				break;
			}
			if (sentaku_list [ a ] . syoki_flag > chk_default_iti_flag_max)
			{
				chk_default_iti_flag_max = sentaku_list [ a ] . syoki_flag;
				default_iti = a;
			}

		}
		// The cursor starts at 0 and reaches the default item by stepping forward that many times,
		// so the page holding it is the first one drawn.
		sita_roop = default_iti;
		syoki_sentaku_naiyou = "";


		string key_kekka = string . Empty ;
		float cursor_size_x = 0 ;
		float cursor_size_y = 0 ;
		Vector2 cursor_zahyou;
		float cursor_x = 0 ;
		float cursor_y = 0 ;
		int cursor_pivot = 0 ;
		string cursor_tage_pic_name = string . Empty ;

		//キー読み込み
		key_get key_syori = key_get . key (  )  ;

		//カーソルの前の位置をリストに
		List < string > cursor_pic_name_list = new List < string >  (  )  ;

		int pic_creae_flag = 0;

		// Starts one below the first page index so that the first drawing pass always builds
		// pictures.
		int old_page_no = data_index_iti - 1 ;

		int roop_a = 0 ;
		// Each pass normalizes the index, then either takes one pending step or draws and waits
		// for input, then turns the input into index changes. Only decide and cancel leave the
		// loop.
		while (true)
		{
			int syori_tobasi_flag = 0 ;

			//初期位置の処理 
			{
				// Moving before the first item sets the index to 0 and queues steps to the last
				// item; moving past the last item wraps to 0. With 5 items, left from index 0
				// gives −1, and four forward steps then land on index 4.
				if ( syori_iti < 0)//0より小さい場合最後にする
				{
					syori_iti = 0;

					sita_roop = data_sum_roop ;
					ue_roop = 0 ;
				}
				else if ( syori_iti > data_sum_roop)//最後より↑になった場合0にする
				{
					syori_iti = 0;

					sita_roop = 0;
					ue_roop = 0 ;
				}



				//ループの動き
				if ( sita_roop > 0)//ループで下に行きたい場合
				{
					// Stepping stops at either end of the list instead of wrapping, so a row or
					// page move near the end lands on the last or first item.
					if ( syori_iti == data_sum_roop)//ページ跨ぎは例外処理
					{
						sita_roop = 0;
					}
					else
					{
						key_kekka = "下";
						// The queued step is handled by the "右" branch below as a one-item move.
						// syori_tobasi_flag makes this pass skip drawing and waiting for input.
						key_kekka = "右";
						sita_roop --  ;
						syori_tobasi_flag = 1 ;
					}
				}
				else if ( ue_roop > 0)//ループで上に行きたい場合
				{
					if ( syori_iti == 0)//ページ跨ぎは例外処理
					{
						ue_roop = 0 ;
					}
					else
					{
						key_kekka = "上";
						// Mirror of the forward step, moving back one item per pass until the
						// count runs out or index 0 is reached.
						key_kekka = "左";
						ue_roop -- ;
						syori_tobasi_flag = 1 ;
					}
				}

			}

			if ( syori_tobasi_flag == 0 )
			{
				//ページ割り出しの処理
				{
					//カーソルの初期位置を指定
					cursor_iti = syori_iti % itikoumoku_saidai ;
					//表示中のページ算出
					data_index_iti = syori_iti / itikoumoku_saidai ;

					//ページの作成を必要か。前回の位置と違えば削除して作る
					pic_creae_flag = 0 ;
					// Slot and page come from the absolute index: with 6 per page, index 8 is slot
					// 2 of page 1. Pictures are rebuilt only when the page changes; moving within
					// a page redraws only the cursor, description, arrows and click boxes.
					if ( old_page_no != data_index_iti )
					{
						pic_creae_flag = 1 ;
					}
					old_page_no = data_index_iti ;


					if ( pic_creae_flag  == 1 )
					{
						// Deletes every picture between the base layer and max_layer_no, including
						// the previous cursor and arrows, before the new page is drawn.
						del_pic_name = pic_get.layer_picname ( layer_no_kiso , max_layer_no ) ;
						picture.del_picture ( del_pic_name ) ;
						del_pic_name = new List < string >
						{
						}
						;
					}


				}



				//ページの絵作り
				//起点の値
				float itizi_kiso_x = main_zahyou_x;
				float itizi_kiso_y = main_zahyou_y;

				float itizi_kiso_x_zure = 0;
				float itizi_kiso_y_zure = 0;

				// A fresh click-box table is taken every pass, so the boxes below are registered
				// again even when no pictures are rebuilt.
				Dictionary < int , Dictionary < string , string > > click_box_oya = key_syori . click_box_list_oya (  )  ;

				float gyou_y_size_min= 0 ;

				string roop_kiso_pic_name;
				int roop_kiso_layer_no;
				int roop_layer_no;
				string roop_pic_name;


				PictureOps . EffectSettings print_syori;

				if ( pic_creae_flag == 1)//ページが変わってなければ、処理を飛ばす
				{
					//ページ作成
					for (roop_a = 0 ; roop_a < itikoumoku_saidai  ;roop_a++)
					{
						// Absolute item for this slot. On a partial last page the loop breaks
						// early, leaving roop_a at the number of drawn slots for the back frame
						// below.
						int data_no = data_index_iti * itikoumoku_saidai;
						data_no += roop_a;
						if ( data_no >= data_sum )
						{
							//容量以上の場合
							break ;
						}



						roop_kiso_pic_name = roop_kiso_pic_name_get ( roop_a );
						// Each slot's layers start layer_kasaage apart from print_layer_no; with
						// the defaults, slot 2 sits at base + 10 + 20 = base + 30.
						roop_kiso_layer_no = print_layer_no;
						roop_kiso_layer_no += layer_kasaage * roop_a;

						roop_layer_no = 0 ;
						float kiso_x = 0, kiso_y = 0, print_x = 0, print_y = 0;

						int pivot_no = 1;
						// Cell corner: x grows to the right, and y shrinks downward by the
						// accumulated offsets.
						kiso_x = itizi_kiso_x + itizi_kiso_x_zure;
						kiso_y = itizi_kiso_y - itizi_kiso_y_zure;
						int mozi_pivot_no = pivot_no;
						// "左上" places the text at the corner, inset by main_waku_x/y, with the
						// slot pivot; any other type centers it in the cell with pivot 0.
						if ( sentaku_list [ data_no ] . purint_type == "左上" )
						{
							print_x = kiso_x + main_waku_x ;
							print_y = kiso_y - main_waku_y;
						}
						else
						{
							print_x = kiso_x + this . main_whindow_sizu_x / 2;
							print_y = kiso_y - this . main_whindow_sizu_y / 2;

							mozi_pivot_no = 0;
						}





						//==========文字

						roop_pic_name = roop_kiso_pic_name;
						roop_pic_name += ko_name_no_mozi;
						roop_layer_no = roop_kiso_layer_no + ko_layer_no_mozi;

						string tutudu = sentaku_list [ data_no ] . hyouzi;
						picture.text_print ( roop_pic_name , tutudu , roop_layer_no );
						picture . ch_pivot(roop_pic_name, mozi_pivot_no);

						print_syori = PictureOps . syori_set (  )  ;
						print_syori . PosX = print_x;
						print_syori . PosY = print_y;
						PictureOps . Move(roop_pic_name, print_syori);


						// Items with not_sentaku_flag above 0 are drawn in grey (122, 122, 122)
						// and never get the decide click.
						if ( sentaku_list [ data_no ] . not_sentaku_flag > 0 )
						{
							//選択不可能
							print_syori = PictureOps . syori_set (  )  ;
							Color moto_iro = pic_get . GetColor255(roop_pic_name, 1);
							print_syori . RedValue = moto_iro.r;
							print_syori . GreenValue = moto_iro.g;
							print_syori . BlueValue = moto_iro.b;
							print_syori . RedValue = 122;
							print_syori . GreenValue = 122;
							print_syori . BlueValue = 122;
							PictureOps . color(roop_pic_name, print_syori);

						}










						//==========ウィンドウ
						float size_x = this . main_whindow_sizu_x ;
						float size_y = this . main_whindow_sizu_y ;

						float evasiztex = kiso_x;
						float evasiztey = kiso_y;

						print_x = evasiztex;
						print_y = evasiztey;

						//枠表示
						roop_pic_name = roop_kiso_pic_name;
						roop_pic_name += ko_name_no_whindow;
						roop_layer_no = roop_kiso_layer_no + ko_layer_no_whindow;
						// The frame picture is placed at the cell corner and scaled to the cell
						// size; the cursor later reads its corners back to size and place itself.
						picture.waku_print ( roop_pic_name , roop_layer_no , 0 ) ;


						print_syori = PictureOps . syori_set (  )  ;
						print_syori . PosX = print_x;
						print_syori . PosY = print_y;
						PictureOps . Move(roop_pic_name, print_syori);

						print_syori = PictureOps . syori_set (  )  ;
						print_syori . PosX = size_x;
						print_syori . PosY = size_y;
						PictureOps . Scale(roop_pic_name, print_syori);


						picture . ch_pivot(roop_pic_name, pivot_no);

						gyou_y_size_min = GameUtility . ClampLower(gyou_y_size_min, size_y);

						float evasiztesix = size_x;
						float evasiztesiy = size_y;
						float evasiztex2 = print_x;
						float evasiztey2 = print_y;
						print_x = evasiztex2;
						print_y = evasiztey2;
						//エレメントへ
						roop_pic_name = roop_kiso_pic_name;
						roop_pic_name += ko_name_no_box;
						roop_layer_no = roop_kiso_layer_no + ko_layer_no_box;
						// The box picture covers the same rectangle as the frame and is the
						// picture named in this slot's click box.
						dorrow . pic_dorrow_set tukuru_zukei_data = dorrow . dorrow_set (  )  ;
						tukuru_zukei_data . x = print_x;
						tukuru_zukei_data . y = print_y;
						tukuru_zukei_data . size_x = evasiztesix;
						tukuru_zukei_data . size_y = evasiztesiy;
						tukuru_zukei_data . pivot = pivot_no ;
						tukuru_zukei_data . box_test_col = test_box;

						dorrow . pic_box(roop_pic_name, tukuru_zukei_data, roop_layer_no, 10);

						//ほかの処理
						int naka_ichi = 0;
						// Advances the grid position. After the last column, the next cell starts
						// a new row one cell height plus main_aida_y lower; otherwise it moves
						// right by one cell width plus main_aida_x. With 2 columns of 200 and a
						// gap of 10 from x 300, the slots go to 300, 510, then 300 on the next
						// row.
						naka_ichi = roop_a % main_koumoku_x;
						naka_ichi = naka_ichi + 1;
						if ( naka_ichi == main_koumoku_x)
						{
							//一番右にいる場合。改行する
							itizi_kiso_y_zure = itizi_kiso_y_zure + size_y;
							itizi_kiso_y_zure = itizi_kiso_y_zure + main_aida_y;

							itizi_kiso_x_zure = 0;
						}
						else
						{
							//x軸を進める
							itizi_kiso_x_zure = itizi_kiso_x_zure + size_x;
							itizi_kiso_x_zure = itizi_kiso_x_zure + main_aida_x;
						}
					}




					//後ろの枠
					{
						// Back frame around the drawn items, extended 40 to the left and right and
						// 20 above and below. It sits on the layer just above the base, so it
						// stays under every slot.
						string back_waku_pic_name = sentaku_pic_name_kiso + "_後ろ枠";

						float garasuchi_back_waku_zahyou_x = 0;
						float garasuchi_back_waku_zahyou_y = 0;

						//枠の絵の基準座標
						garasuchi_back_waku_zahyou_x = this . main_zahyou_x  - 40f;
						garasuchi_back_waku_zahyou_y = this . main_zahyou_y  + 20f;

						//枠の絵のサイズ
						//x軸
						int yoko_koumoku = GameUtility . ClampUpper ( roop_a , this . main_koumoku_x ) ;
						//y軸
						int tate_koumoku = ( roop_a - 1 ) / main_koumoku_x + 1;

						// Far corner from the columns and rows actually used: 5 items in 2 columns
						// give (5 − 1) / 2 + 1 = 3 rows.
						float garasuchi_kakoisu_zahyou_x = this . main_zahyou_x;
						float garasuchi_kakoisu_zahyou_y = this . main_zahyou_y;
						garasuchi_kakoisu_zahyou_x = garasuchi_kakoisu_zahyou_x + this . main_whindow_sizu_x  * yoko_koumoku;
						garasuchi_kakoisu_zahyou_x = garasuchi_kakoisu_zahyou_x + ( yoko_koumoku - 1) * this . main_aida_x;
						garasuchi_kakoisu_zahyou_x = garasuchi_kakoisu_zahyou_x + 40f;


						garasuchi_kakoisu_zahyou_y = garasuchi_kakoisu_zahyou_y - this . main_whindow_sizu_y  * tate_koumoku;
						garasuchi_kakoisu_zahyou_y = garasuchi_kakoisu_zahyou_y - ( tate_koumoku - 1) * this . main_aida_y;
						garasuchi_kakoisu_zahyou_y = garasuchi_kakoisu_zahyou_y - 20f;

						// Width and height of the back frame from its top-left corner to the far
						// corner; y is subtracted the other way because rows go down.
						float abc_x = garasuchi_kakoisu_zahyou_x - garasuchi_back_waku_zahyou_x;
						float abc_y = garasuchi_back_waku_zahyou_y - garasuchi_kakoisu_zahyou_y;

						picture.waku_print ( back_waku_pic_name , mein_waku_layer_no , 0 ) ;


						print_syori = PictureOps . syori_set (  )  ;
						print_syori . PosX = garasuchi_back_waku_zahyou_x;
						print_syori . PosY = garasuchi_back_waku_zahyou_y;
						PictureOps . Move(back_waku_pic_name, print_syori);


						print_syori = PictureOps . syori_set (  )  ;
						print_syori . PosX = abc_x;
						print_syori . PosY = abc_y;
						PictureOps . Scale(back_waku_pic_name, print_syori);

						// Tinted 200 in each color channel, with alpha 200.
						print_syori = PictureOps . syori_set (  )  ;
						print_syori . RedValue = 200;
						print_syori . GreenValue = 200;
						print_syori . BlueValue = 200;
						print_syori . AlphaValue = 200;

						PictureOps . color(back_waku_pic_name, print_syori);
						PictureOps . alpha(back_waku_pic_name, print_syori);

						picture . ch_pivot(back_waku_pic_name, 1);
					}


				}

				//クリックボックス
				for (roop_a = 0 ; roop_a < itikoumoku_saidai  ;roop_a++)
				{
					int data_no = data_index_iti * itikoumoku_saidai;
					data_no += roop_a;
					if ( data_no >= data_sum )
					{
						//容量以上の場合
						break ;
					}



					roop_kiso_pic_name = roop_kiso_pic_name_get ( roop_a );
					roop_kiso_layer_no = print_layer_no;
					roop_kiso_layer_no += layer_kasaage * roop_a;

					roop_layer_no = 0 ;



					//エレメントへ
					roop_pic_name = roop_kiso_pic_name;
					roop_pic_name += ko_name_no_box;

					// Each visible slot gets one click box, keyed by slot index. Only the slot
					// under the cursor gets the decide action; hovering another slot returns its
					// distance as "左_n" or "右_n".
					Dictionary < string , string > box_ko = key_syori . click_box_list_ko (  ) ;
					box_ko [ "配列NO" ] = roop_pic_name ;
					box_ko [ "右クリック" ] = "";
					box_ko [ "優先順位" ] = roop_layer_no + "";


					// Signed distance from the cursor slot: hovering slot 4 with the cursor at
					// slot 1 yields "右_3", which the input handling turns into a move of three
					// items.
					int iti_sa = roop_a - cursor_iti ;
					if ( iti_sa == 0)
					{
						box_ko [ "左クリック" ] = "";
						//決定処理。条件は選択不可能を選択していないこと

						if ( sentaku_list [ data_no ] . not_sentaku_flag > 0 )
						{
							//選択不可能
						}
						else
						{
							box_ko [ "左クリック" ] = "決定" ;
						}

						box_ko [ "マウス重ね" ] = "" ;

					}
					else if ( iti_sa < 0)
					{
						//負になったので、取り出す
						iti_sa = iti_sa * -1;
						box_ko [ "左クリック" ] = "";
						box_ko [ "マウス重ね" ] = "左_" + iti_sa;

					}
					else 
					{
						//右
						box_ko [ "左クリック" ] = "" ;
						box_ko [ "マウス重ね" ] = "右_" + iti_sa ;
					}








					// Dictionary.Add throws on a duplicate key, so these slot keys must not
					// collide with the layer-number keys the scroll arrows add.
					click_box_oya . Add ( roop_a , box_ko ) ;

				}


				{
					//カーソル用
					cursor_tage_pic_name = roop_kiso_pic_name_get ( cursor_iti);
					// The cursor and the description are redrawn every pass, targeting the frame
					// picture of the cursor slot.
					cursor_tage_pic_name += ko_name_no_whindow;

					Vector2 win_hidariue = (Vector2)pic_get.GetPosition(cursor_tage_pic_name, 1, 0, 0f, 0f);
					Vector2 win_migisita = (Vector2)pic_get.GetPosition(cursor_tage_pic_name, 3, 0, 0f, 0f);

					cursor_size_x = win_migisita.x- win_hidariue.x;
					cursor_size_y = win_hidariue.y- win_migisita.y;

					//ほかの処理

					if (print_setumei_flag > 0)
					{
						float waku_x;
						float waku_y;

						int pivot_no = 0;
						//絵作成と文字
						string setumei_pic_name = sentaku_pic_name_kiso + "説明表示_文字";


						roop_layer_no = setumei_layer_no + 1;
						// The description text comes from the item under the cursor and is drawn
						// one layer above its frame.
						string setumei_bun = sentaku_list[syori_iti].setumei;
						picture.text_print(setumei_pic_name, setumei_bun, roop_layer_no);
						picture.ch_pivot(setumei_pic_name, pivot_no);

						print_syori = PictureOps.syori_set();
						print_syori.PosX = setumei_x;
						print_syori.PosY = setumei_y;
						PictureOps.Move(setumei_pic_name, print_syori);




						//枠
						string setumei_waku_pic_name = sentaku_pic_name_kiso + "説明表示_ウィンドウ";


						roop_layer_no = setumei_layer_no - 0;
						float evasiztex = setumei_saizu_x;
						float evasiztey = setumei_saizu_y;
						waku_x = setumei_x;
						waku_y = setumei_y;

						//枠表示
						picture.waku_print(setumei_waku_pic_name, roop_layer_no, 0);


						print_syori = PictureOps.syori_set();
						print_syori.PosX = waku_x;
						print_syori.PosY = waku_y;
						PictureOps.Move(setumei_waku_pic_name, print_syori);

						print_syori = PictureOps.syori_set();
						print_syori.PosX = evasiztex;
						print_syori.PosY = evasiztey;
						PictureOps.Scale(setumei_waku_pic_name, print_syori);

						picture.ch_pivot(setumei_waku_pic_name, pivot_no);



					}

					//カーソル
					if ( cursor_box_flag == 1)
					{
						// The returned names are kept so the cursor animation can be stopped on a
						// decision.
						cursor_pic_name_list = pic_cursor_box ( cursor_tage_pic_name ,cursor_layer_no  , sentaku_pic_name_kiso ) ;
					}
					else
					{
						cursor_pic_name_list = pic_cursor_kakko ( cursor_tage_pic_name ,cursor_layer_no  , sentaku_pic_name_kiso ) ;
					}


				}


				//次のページ送りへ

				{
					// Vertical middle of a full page: with the defaults, 520 − (520 − 170) / 2 =
					// 345.
					float keisan_scroll_y = 0;
					keisan_scroll_y = main_zahyou_y;
					keisan_scroll_y = keisan_scroll_y - scroll_y;
					keisan_scroll_y = keisan_scroll_y / 2;

					keisan_scroll_y = main_zahyou_y - keisan_scroll_y;

					// Draws or removes the arrows for the current page and adds their click boxes
					// to click_box_oya.
					pic_scrll_yazirusi ( data_index_iti , page_max , scroll_layer_no , scroll_hidari_x , scroll_migi_x , keisan_scroll_y,pic_creae_flag,ref click_box_oya );


					if ( this . print_page_flag == 1 && page_max > 0)
					{
						pic_page ( data_index_iti , page_max , page_layer_no , page_x , page_y );
					}

				}




				// Waits on key_get for a key or click-box action, then takes the result string and
				// clears it so it is not read twice.
				key_syori.get_key_type();
				//待機処理
				yield return key_syori . get ( click_box_oya ) ;
				key_kekka = key_syori.key_kekka;
				key_syori.key_kekka = "";
			}

			{
				//ループ入力を検知
				if (StringUtil . check ( key_kekka , "上") )
				{
					//最後に行きたい
					if (main_koumoku_x == 1)
					{
						key_kekka = "左";
					}
					else
					{
						// With several columns, "上" and "下" queue main_koumoku_x single steps,
						// which is one row, stopping early at the first or last item. In a single
						// column they become a plain one-item "左" or "右" move.
						ue_roop = main_koumoku_x;
					}

				}
				else if (StringUtil . check ( key_kekka , "下") )
				{
					if (main_koumoku_x == 1)
					{
						key_kekka = "右";
					}
					else
					{
						//最初に行きたい
						sita_roop = main_koumoku_x;
					}

				}
			}

			// Direction inputs may carry a step count after "左_" or "右_", as the hover entries do.
			// The parsed count goes through ClampLower with 1 before it moves syori_iti, and an
			// index pushed outside the list is wrapped at the top of the next pass.
			if ( StringUtil . check ( key_kekka , "左") )
			{
				int bangou = 0;
				bangou = StringUtil . str_int ( StringUtil . kirdasi_back ( key_kekka , "左_" , 0 , 0 ) ) ;

				bangou = GameUtility.ClampLower(bangou, 1);
				syori_iti = syori_iti - bangou;
			}
			else if ( StringUtil . check ( key_kekka , "右") )
			{
				int bangou = 0;
				bangou = StringUtil . str_int ( StringUtil . kirdasi_back ( key_kekka , "右_" , 0 , 0 ) ) ;

				bangou = GameUtility.ClampLower(bangou, 1);
				syori_iti = syori_iti + bangou;
			}
			//決定処理
			if ( StringUtil . check ( key_kekka , "決定") )
			{
				// Decide stops the cursor and arrow animations. It then ends the menu with the
				// item's kettei, unless the item is greyed, in which case the loop continues.
				pic_move . Stop ( cursor_pic_name_list , 0f , "_move" , "_move" ) ;
				pic_move . Stop ( cursor_stop_list , 0f , "_move" , "_move" ) ;

				//選択不可能だった場合の処理
				if ( sentaku_list [ syori_iti  ] . not_sentaku_flag > 0 )
				{
					//選択不可能
				}
				else
				{
					kekka = "";
					kekka = kekka + sentaku_list [ syori_iti  ] . kettei;
					break;
				}


			}
			else if ( StringUtil . check( key_kekka , "キャンセル") )
			{
				// Cancel ends the menu with kekka set to "キャンセル".
				kekka = "";
				kekka = "キャンセル";
				break;
			}
			else if ( StringUtil . check( key_kekka , "サブキー") )
			{
				kekka = "";
				kekka = "ページ移動";
			}


			//ページ送り
			if ( StringUtil . check ( key_kekka , "ページ移動") )
			{
				// Arrow clicks send "ページ移動_1" or "ページ移動_-1", and the sign queues a full page of
				// single steps forward or back, stopping at the last or first item. From index 3
				// with 12 per page, moving to the next page lands on 15 if that item exists.
				int bangou = 0;
				bangou = StringUtil . str_int ( StringUtil . kirdasi_back ( key_kekka , "ページ移動_" , 0 , 0 ) ) ;

				if ( bangou > 0)
				{
					sita_roop = itikoumoku_saidai;
				}
				else if ( bangou < 0)
				{
					ue_roop = itikoumoku_saidai;
				}



			}



		}
		//画像を削除
		del_pic_name = pic_get.layer_picname ( layer_no_kiso , max_layer_no ) ;
		// On exit, every picture in the menu's layer range is deleted.
		picture.del_picture ( del_pic_name ) ;



		yield return null;
	}
	
/// <summary>
/// Draws two cursor pictures on the target frame's top-left and bottom-right corners, pushed
/// outward by main_waku_x/y, each with an idle animation. Returns both names so they can be stopped
/// later.
/// </summary>
public   List < string > pic_cursor_kakko ( string  taget_pic_name , int  layer_no , string  sentaku_pic_name_kiso )  
	{
		List < string > cursor_stop_list = new List < string >  (  )  ;

		string pic_name = "";
		int max_layer_no = layer_no;


		Vector2 once_point;
		Vector2 twice_point;

		float goukei_three_sizu_x = 100;
		float goukei_three_sizu_y = 100;


		{
			PictureOps . EffectSettings print_syori;



			// GetPosition with 1 here and 3 below reads the corners that sentaku also treats as
			// top-left and bottom-right of the frame.
			once_point = (Vector2)pic_get . GetPosition ( taget_pic_name , 1 , 0 , 0f , 0f ) ;
			//===左上
			{
				pic_name = sentaku_pic_name_kiso + "_カーソル_左上";
				max_layer_no = layer_no + 1;



				picture . pic_cursor ( pic_name , 1 , max_layer_no ) ;

				picture . ch_pivot ( pic_name , 1 ) ;

				cursor_stop_list . Add ( pic_name ) ;


				print_syori = PictureOps . syori_set (  )  ;
				print_syori . PosX = once_point . x -  main_waku_x/1 ;
				print_syori . PosY = once_point . y +  main_waku_y/1;
				PictureOps . Move ( pic_name , print_syori ) ;

				print_syori = PictureOps . syori_set (  )  ;
				print_syori . PosX = goukei_three_sizu_x;
				print_syori . PosY = goukei_three_sizu_y;
				PictureOps . Scale ( pic_name , print_syori ) ;

				//カーソルを点滅
				pic_move . cursor_idle_kakko ( pic_name , 0);



			}




			twice_point = (Vector2)pic_get . GetPosition ( taget_pic_name , 3 , 0 , 0f , 0f ) ;



			//===右下
			{
				pic_name = sentaku_pic_name_kiso + "_カーソル_右下";
				max_layer_no = layer_no + 1;



				picture . pic_cursor ( pic_name , 1 , max_layer_no ) ;

				picture . ch_pivot ( pic_name , 1 ) ;

				cursor_stop_list . Add ( pic_name ) ;


				print_syori = PictureOps . syori_set (  )  ;
				print_syori . PosX = twice_point . x + main_waku_x/1;
				print_syori . PosY = twice_point . y -  main_waku_y/1;
				PictureOps . Move ( pic_name , print_syori ) ;



				print_syori = PictureOps . syori_set (  )  ;
				// A scale of −100 on both axes mirrors the picture used at the top-left corner,
				// which has a scale of 100.
				print_syori . PosX = goukei_three_sizu_x * -1;
				print_syori . PosY = goukei_three_sizu_y * -1;
				PictureOps . Scale ( pic_name , print_syori ) ;

				//カーソルを点滅
				pic_move . cursor_idle_kakko ( pic_name , 1);



			}



		}
		return cursor_stop_list;
	}
	
/// <summary>
/// Draws one cursor picture over the whole target. It is placed at the target's corner 1, scaled to
/// its size from GetSize, set to alpha 200 and given an idle animation; the single name is
/// returned.
/// </summary>
public   List < string > pic_cursor_box ( string  taget_pic_name , int  layer_no , string  sentaku_pic_name_kiso )  
	{
		List < string > cursor_stop_list = new List < string >  (  )  ;

		int max_layer_no = layer_no;

		Vector2 once_point;
		Vector2 size;


		PictureOps . EffectSettings print_syori;
		once_point = (Vector2)pic_get . GetPosition ( taget_pic_name , 1 , 0 , 0f , 0f ) ;
		size = pic_get . GetSize ( taget_pic_name , 0 ) ;


		{
			//===左上
			string pic_name = sentaku_pic_name_kiso + "_カーソル_左上";
			max_layer_no = layer_no;


			picture . pic_cursor ( pic_name , 0 , max_layer_no ) ;

			picture . ch_pivot ( pic_name , 1 ) ;

			cursor_stop_list . Add ( pic_name ) ;


			print_syori = PictureOps . syori_set (  )  ;
			print_syori . PosX = once_point . x;
			print_syori . PosY = once_point . y;
			PictureOps . Move ( pic_name , print_syori ) ;



			print_syori = PictureOps . syori_set( ) ;
			print_syori . PosX = size . x;
			print_syori . PosY = size . y;
			PictureOps . Scale(pic_name, print_syori);

			PictureOps . alpha(pic_name, 200, 0, 0, 0, "");


			//カーソルを点滅
			pic_move . cursor_idle ( pic_name , 0 ) ;



		}







		return cursor_stop_list;
	}
	
/// <summary>
/// Draws the left and right page arrows beside the grid and registers their click boxes, first
/// resetting the instance field cursor_stop_list to their names. Arrow pictures are rebuilt only
/// when pic_creae_flag is 1, since otherwise they remain from the page's first pass; click boxes
/// are added on every call.
/// </summary>
public   void pic_scrll_yazirusi ( int  page_no_now , int  page_max , int  layer_no , float  hidari_max , float  migi_max , float  y_zahyou , int  pic_creae_flag , ref Dictionary < int , Dictionary < string , string > > click_box_oya )  
	{
		//止めてもいいかカウント
		cursor_stop_list = new List < string >  (  )  ;

		string pic_name = "";

		int max_layer_no = layer_no;


		PictureOps . EffectSettings print_syori;



		//矢印
		//大きさ
		int syazahyouX = 75;
		int syazahyouY = 75;


		//記号
		int syori_layer_no_hidari = layer_no;
		int syori_layer_no_migi = layer_no + 1;

		key_get key_syori = key_get . key (  )  ;


		pic_move . idou_set yajijuusyori;





		//==0は表示なし
		{
			//矢印１
			// 変数定義

			//計算
			Vector2 set_zahyou;
			set_zahyou . x = hidari_max;
			set_zahyou . y = y_zahyou;
			pic_name = sentaku_pic_name_kiso + "_スクロール_左";

			//stop
			cursor_stop_list . Add ( pic_name ) ;

			// No left arrow and no click box on the first page. Any earlier arrow was already
			// removed by the page-change deletion, because scroll_layer_no lies inside that layer
			// range.
			if ( page_no_now == 0)
			{
			}
			else
			{	
			//画像作成
			if ( pic_creae_flag == 1 )
			{
				picture . pic_cursor ( pic_name , 2 , syori_layer_no_hidari ) ;
				picture . ch_pivot ( pic_name , 0 ) ;

				print_syori = PictureOps . syori_set (  )  ;
				// A scale of 75 with the y axis negated, followed by a 270 degree rotation, gives
				// the left arrow flipped relative to the right one, which uses +75.
				print_syori . PosX = syazahyouX;
				print_syori . PosY = syazahyouY * ( -1 );
				PictureOps . Scale ( pic_name , print_syori ) ;


				Vector2 yaji_size = pic_get . GetSize ( pic_name , 0 );
				//移動
				print_syori = PictureOps . syori_set (  )  ;
				print_syori . RotationZ = 270f;
				PictureOps . Rotate ( pic_name , print_syori ) ;

				print_syori = PictureOps . syori_set (  )  ;
				// Placed half its width outside the grid's left edge, and set moving a further
				// quarter of its width outward with syori_sec 1.
				print_syori . PosX = hidari_max - yaji_size.x / 2;
				print_syori . PosY = y_zahyou;
				PictureOps . Move ( pic_name , print_syori ) ;

				yajijuusyori = new pic_move . idou_set (  )  ;

				yajijuusyori . x = yaji_size.x / 4 * ( -1 );
				yajijuusyori . y = 0;
				yajijuusyori . syori_sec = 1;
				yajijuusyori . modosi_NO_flag = 0;

				pic_move.Move(pic_name, yajijuusyori);


			}



			Dictionary < string , string > box_ko = key_syori . click_box_list_ko (  )  ;



			box_ko [ "配列NO" ] = pic_name ;
			box_ko [ "右クリック" ] = "";
			box_ko [ "優先順位" ] = syori_layer_no_hidari + "";

			box_ko [ "左クリック" ] = "ページ移動_-1" ;
			box_ko [ "マウス重ね" ] = "" ;


			// Keyed by layer number rather than slot index, so it does not clash with the item
			// boxes.
			click_box_oya . Add ( syori_layer_no_hidari , box_ko ) ;
			}

		}



		//==２は表示なし
		{
			//矢印１
			// 変数定義


			//計算
			Vector2 set_zahyou;
			set_zahyou . x = migi_max;
			set_zahyou . y = y_zahyou;





			pic_name = sentaku_pic_name_kiso + "_スクロール_右";
			cursor_stop_list . Add ( pic_name ) ;


			// On the last page the right arrow is deleted and gets no click box.
			if ( page_no_now == page_max)
			{
				picture . del_picture ( pic_name ) ;
			}
			else
			{
				//画像作成
				if (pic_creae_flag == 1)
				{
					picture.pic_cursor(pic_name, 2, syori_layer_no_migi);
					picture.ch_pivot(pic_name, 0);

					print_syori = PictureOps.syori_set();
					print_syori.PosX = syazahyouX;
					print_syori.PosY = syazahyouY;
					PictureOps.Scale(pic_name, print_syori);


					Vector2 yaji_size = pic_get . GetSize ( pic_name , 0 );
					//移動
					print_syori = PictureOps.syori_set();
					print_syori.RotationZ = 270f;
					PictureOps.Rotate(pic_name, print_syori);

					print_syori = PictureOps.syori_set();
					// Mirror of the left arrow: half its width right of the grid edge, moving a
					// quarter width further right.
					print_syori.PosX = migi_max + yaji_size.x / 2;
					print_syori.PosY = y_zahyou;
					PictureOps.Move(pic_name, print_syori);


					yajijuusyori = new pic_move.idou_set();

					yajijuusyori.x = yaji_size.x / 4;
					yajijuusyori.y = 0;
					yajijuusyori.syori_sec = 1;
					yajijuusyori.modosi_NO_flag = 0;

					pic_move.Move(pic_name, yajijuusyori);




				}


				Dictionary < string , string > box_ko = key_syori . click_box_list_ko (  )  ;



				box_ko [ "配列NO" ] = pic_name ;
				box_ko [ "右クリック" ] = "";
				box_ko [ "優先順位" ] = syori_layer_no_migi + "";

				box_ko [ "左クリック" ] = "ページ移動_1" ;
				box_ko [ "マウス重ね" ] = "" ;


				click_box_oya . Add ( syori_layer_no_migi , box_ko ) ;

			}





		}






		//繰り返し作業完了
		return;
	}







	/// <param name="page_no_now">今何ページか</param>
	/// <param name="page_max">いくつページあるか</param>
	/// <param name="layer_no">基本layer.iti</param>
	/// <param name="tyuou_x">表示位置X</param>
	/// <param name="tyuou_y">表示位置Y</param>
	public   void pic_page ( int  page_no_now , int  page_max , int  layer_no , float  tyuou_x , float  tyuou_y )  
	{
		// These names are fixed rather than built from sentaku_pic_name_kiso, so menus open at the
		// same time share one page counter.
		string setumei_waku_pic_name = "ページ表記＿ウィンドウ";
		string setumei_pic_name = "ページ表記＿文字";

		//表示する文字列入手

		string page_hyouki = "";
		// Shows the 1-based current page over the page count, padded by StringUtil.PadToLength
		// against the count's text; index 0 with page_max 11 shows page 1 of 12.
		page_hyouki = page_hyouki + StringUtil . PadToLength ( page_no_now + 1 + "", (page_max + 1) + "", " ");
		page_hyouki = page_hyouki + "/" + (page_max + 1) + "";
		int roop_layer_no = layer_no;
		//絵作成と文字
		PictureOps . EffectSettings print_syori;
		float twice_point_x, twice_point_y, evasiztex, evasiztey;
		int pivot_no = 0;
		twice_point_x = tyuou_x;
		twice_point_y = tyuou_y;
		roop_layer_no = layer_no + 1;
		evasiztex = twice_point_x;
		evasiztey = twice_point_y;
		picture . text_print ( setumei_pic_name , page_hyouki , roop_layer_no ) ;
		picture . ch_pivot ( setumei_pic_name , pivot_no ) ;

		print_syori = PictureOps . syori_set (  )  ;
		print_syori . PosX = evasiztex;
		print_syori . PosY = evasiztey;
		PictureOps . Move ( setumei_pic_name , print_syori ) ;
		// The measured width of the text sizes the frame below.
		Vector2 animazahyou = pic_get . GetSize ( setumei_pic_name , 0 );

		//側の枠
		Vector2 size;

		roop_layer_no = layer_no;
		float evasiztesix = main_whindow_sizu_x;
		float evasiztesiy = main_whindow_sizu_y;
		float evasiztex1 = twice_point_x;
		float evasiztey1 = twice_point_y;
		evasiztex = evasiztex1;
		evasiztey = evasiztey1;

		picture . waku_print ( setumei_waku_pic_name , roop_layer_no , 0 ) ;


		print_syori = PictureOps . syori_set (  )  ;
		print_syori . PosX = evasiztex;
		print_syori . PosY = evasiztey;
		PictureOps . Move ( setumei_waku_pic_name , print_syori ) ;

		print_syori = PictureOps . syori_set (  )  ;
		print_syori . PosX = evasiztesix;

		// The frame is as wide as the text plus 30 and as tall as one item cell, one layer below
		// the text.
		print_syori . PosX = animazahyou.x + 20  + 10;
		print_syori . PosY = evasiztesiy;
		PictureOps.Scale(setumei_waku_pic_name, print_syori);

		picture . ch_pivot ( setumei_waku_pic_name , pivot_no ) ;
	}

/// <summary>
/// Base name for a slot's pictures: prefix, underscore, slot number, underscore. The drawing,
/// click-box and cursor code all append the same suffixes to it, so slot 1's frame is prefix +
/// "_1_" + "ウィンドウ".
/// </summary>
public   string roop_kiso_pic_name_get ( int  roop_a )  
	{
		string roop_kiso_pic_name;
		roop_kiso_pic_name = sentaku_pic_name_kiso;
		roop_kiso_pic_name += "_";
		roop_kiso_pic_name += roop_a ;
		roop_kiso_pic_name += "_";
		return roop_kiso_pic_name;
	}
	
/// <summary>
/// Shifts main_zahyou_x left by half the width of one row, so the row is centered on the old value,
/// or on 400 when now_flag is 0. The row width uses GameUtility.Minimum of the item count and
/// main_koumoku_x: two 200-wide columns with a gap of 10 span 410, giving 400 − 205 = 195.
/// </summary>
public   void main_zahyou_x_tyuuou ( int  now_flag = 0 )  
	{
		int koumoku_kosuu;
		if ( now_flag == 0)
		{
			main_zahyou_x = 400f;
		}
		int tyouzi = this.sentaku_list.Count;
		// With no items the full column count is used, so the width is not computed from zero
		// cells and −1 gaps.
		if ( tyouzi > 0 )
		{
			koumoku_kosuu = GameUtility . Minimum ( tyouzi , this.main_koumoku_x ) ;
		}
		else
		{
			koumoku_kosuu = main_koumoku_x;
		}
		float hidari = this.main_zahyou_x;
		float migi = this.main_zahyou_x;
		migi = migi + koumoku_kosuu * this . main_whindow_sizu_x ;
		migi = migi + ( koumoku_kosuu - 1 ) * this . main_aida_x ;
		float heikaku = migi - hidari ;
		main_zahyou_x = main_zahyou_x - heikaku/2;
	}
	
/// <summary>
/// Shows a two-choice menu over a full 800 × 600 box at alpha 120 and leaves "はい", "いいえ" or "キャンセル"
/// in yes_no_kekka. hyouzi_setumei becomes the description for both choices.
/// </summary>
public  static  IEnumerator yes_no ( string  hyouzi_setumei = ""  )  
	{
		// Cleared first so the previous answer is not left in place while this call runs.
		yes_no_kekka = string . Empty;
		string title_amikake = "はい_いいえ_選択";
		// The backdrop goes just above the highest existing layer; sentaku's default base is then
		// 1000 higher, so the menu draws over it.
		int titile_layer_nober = pic_get . max_layer(  )  + 1;


		dorrow . pic_dorrow_set title_zukei_set = dorrow . dorrow_set (  )  ;
		title_zukei_set = dorrow . dorrow_set (  )  ;
		title_zukei_set . x = 400;
		title_zukei_set . y = 300f;
		title_zukei_set . size_x = 800f;
		title_zukei_set . size_y = 600f;
		title_zukei_set . pivot = 0;
		dorrow . pic_box ( title_amikake , title_zukei_set , titile_layer_nober , 10 ) ;

		PictureOps . color ( title_amikake , 0f , 0f , 0 , 0 , 0 , 0 , "" ) ;
		PictureOps . alpha ( title_amikake , 120 , 0 , 0 , 0 , "" ) ;


		sentakusi sentaku = new sentakusi (  )  ;

		sentaku . sentaku_pic_name_kiso = "はいいいえ";
		sentaku . main_koumoku_y = 10;
		sentaku . syoki_sentaku_naiyou = "データaaaC4";

		// Two columns in one row put the choices side by side; main_zahyou_x_tyuuou then centers
		// them on x 400.
		sentaku . main_koumoku_x = 2;
		sentaku . main_koumoku_y = 1;
		sentaku . test_box = 0;
		sentaku . main_zahyou_y = 400 ;
		sentaku . print_setumei_flag = 1;
		sentaku . cursor_box_flag = 1;


		senn_naiyou naiyou_ko;

		naiyou_ko = sentaku . naiyou (  )  ;
		naiyou_ko . kettei = "はい";
		naiyou_ko . hyouzi = "はい";
		naiyou_ko . setumei = hyouzi_setumei + "";
		naiyou_ko . purint_type = "";
		sentaku . sentaku_list . Add ( naiyou_ko ) ;

		naiyou_ko = sentaku . naiyou (  )  ;
		naiyou_ko . kettei = "いいえ";
		naiyou_ko . hyouzi = "いいえ";
		naiyou_ko . setumei = hyouzi_setumei + "";
		naiyou_ko . purint_type = "";
		// Neither kettei equals the preset syoki_sentaku_naiyou, so this flag makes the second
		// choice the starting one.
		naiyou_ko.syoki_flag = 1;
		sentaku . sentaku_list . Add ( naiyou_ko ) ;
		sentaku . main_zahyou_x_tyuuou ( 0 ) ;

		// Half-second pauses come before and after the menu; the result is then copied and the
		// backdrop deleted, while the menu removes its own pictures.
		yield return WaitUtility . WaitSeconds ( 0.5f , 0 , 0 ) ;
		yield return sentaku . sentaku (  ) ;

		yield return WaitUtility . WaitSeconds ( 0.5f , 0 , 0 ) ;
		yes_no_kekka = sentaku . kekka;
		picture . del_picture ( title_amikake ) ;
	}
	
/// <summary>
/// Static, so overlapping yes_no calls share and overwrite one result.
/// </summary>
public static string yes_no_kekka = String . Empty ;
	 
	
/// <summary>
/// One menu item. kettei is returned in kekka on a decision, hyouzi is the drawn text and setumei
/// the description. purint_type "左上" gives corner-aligned text, syoki_flag ranks starting choices,
/// and not_sentaku_flag above 0 greys the item and blocks its decision.
/// </summary>
public  struct senn_naiyou
	{
		public string kettei;
		public string hyouzi;
		public string setumei;
		public string purint_type;
		public int syoki_flag;
		public int not_sentaku_flag;
		public int pass_flag;
	}

}
