/*
 * Creates scene objects for the novel's pictures, UI images, text, frames, sliders and multi-part
 * characters from prefabs under Resources. Each one is registered by name in the static
 * pic_cach_list dictionary, which the other routines look up. Each print routine instantiates a
 * prefab, sets a sorting order, fills a pic_cach struct and the pic_datas component on the new
 * root, and replaces any earlier entry of the same name through del_picture. Removal destroys the
 * object, optionally after a delay, and a coroutine drops the dictionary entry unless a newer
 * object has been registered under that name. picture_syori coroutines animate position, colour,
 * scale and rotation, writing into pic_datas and quitting once chk_syori_move sees a newer
 * check_NO; other helpers build unique names, convert 0–255 colours, cut sprite-sheet cells and
 * set pivots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 多次元大奥ノベルの画像表示関連

public class picture : MonoBehaviour
{
	/// <summary>
	/// Shows a texture as a sprite on the MainSpra_pic prefab and registers it under pic_name. It
	/// sorts by layer_no and keeps the texture so pattern() can later cut cells from it. If the
	/// name is already registered, del_picture removes the old entry before the Add below; with no
	/// delay that removal finishes inside del_picture, so the Add does not hit a duplicate key.
	/// </summary>
	static public void pic_print(string pic_name, string pic_path, int layer_no)
	{
		/////////////////////////////////////////////
		// 画像プリント
		/////////////////////////////////////////////
		string prefabs_name;
		// Resources.Load paths are relative to a Resources folder and carry no extension, so this
		// is GameConstants.pre_path followed by the prefab name.
		prefabs_name = "" + GameConstants.pre_path + pre_pic_name;

		GameObject prefabs;
		// The "as GameObject" cast yields null when the prefab is missing, and Instantiate below
		// would then throw.
		prefabs = Resources.Load(prefabs_name) as GameObject;

		int firu_x, firu_y, firu_z;

		firu_x = 0;
		firu_y = 0;
		firu_z = 0;
		Vector3 firu;
		firu = new Vector3(firu_x, firu_y, firu_z);

		GameObject c_obj;
		// Spawned at the world origin with no rotation. Naming the scene object after pic_name
		// keeps it matching its dictionary key.
		c_obj = Instantiate(prefabs, firu, Quaternion.identity);
		c_obj.name = pic_name;

		GameObject c_obj_ko;
		// Transform.Find returns null when no direct child is named "Sprite", and reading
		// .gameObject on it then throws a NullReferenceException, so the prefab must keep that
		// child.
		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;

		SpriteRenderer c_obj_sp_ko;
		c_obj_sp_ko = c_obj_ko.GetComponent<SpriteRenderer>();
		// Sorting is applied to the child renderer, not to the root, because the child is the
		// object that draws.
		c_obj_sp_ko.sortingOrder = layer_no;


		// A bare file name gets the "picture/" folder prefix, while a value for which
		// StringUtil.check finds a "/" is used unchanged as a full Resources path.
		if(StringUtil.check(pic_path,"/") == false)
		{
			pic_path = picture_path + pic_path;
		}


		Texture2D load_texture;
		// If the texture is not found the cast gives null, and reading width on the next lines
		// throws.
		load_texture = Resources.Load(pic_path) as Texture2D;

		float w_hi, w_yoko;

		w_hi = Mathf.Ceil(load_texture.height);
		w_yoko = Mathf.Ceil(load_texture.width);
		// ピボット調整
		// ピポットずれしているレンズフレアを表示できるため
		Rect re;
		// The rectangle spans the whole texture. For a 512×256 texture it is (0, 0, 512, 256).
		re =  new Rect(0,0,load_texture.width,load_texture.height);


		Vector2 pi;
		pi = new Vector2(0.5f,0.5f);
		Sprite sp;
		// With a centre pivot and Sprite.Create's default of 100 pixels per unit, a 512-pixel-wide
		// texture is drawn 5.12 units wide, centred on the child.
		sp = Sprite.Create(load_texture,re,pi);


		c_obj_sp_ko.sprite = sp;

		pic_cach this_pic;
		this_pic = new pic_cach();
		this_pic.pic_name = pic_name;
		this_pic.pic_obj = c_obj;
		this_pic.pic_obj_childe = c_obj_ko;
		// Only this routine stores the texture, and pattern() reads it back from here to build
		// sub-sprites.
		this_pic.pic_texture = load_texture;

		// A 1×1 grid means a later pattern() call that passes 0 divisions falls back to the whole
		// texture.
		this_pic.pattern_tate = 1;
		this_pic.pattern_yoko = 1;


		// Move and scale both go through the root's RectTransform, so the two references here are
		// the same component.
		this_pic.pic_obj_trans	= c_obj.GetComponent<RectTransform>() ;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_scale	= c_obj.GetComponent<RectTransform>() ;// 拡大縮小機能追加
		this_pic.pic_obj_color_obj	= c_obj_ko;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_rote	= c_obj;// 回転オブジェクト
		// The type strings steer later switches. obj_oya_type picks the branch in ch_pivot,
		// set_outline and the scale animation, and obj_type picks which colour component
		// picture_syori writes.
		this_pic.obj_oya_type = "sprite_type";
		this_pic.obj_type = "sprite_type";
		this_pic.obj_print_type = "sprite";


		// pic_datas is a component on the root, so it is a reference. Writes through any later
		// copy of this struct still reach the same live data.
		this_pic.data = c_obj.GetComponent<pic_datas>();
		this_pic.data.obj_c = c_obj_ko;

			// 現在値
		this_pic.data.color255_a = 255;
		// Colour is kept on a 0–255 scale; all channels start at full, so the picture is untinted
		// and opaque.
		this_pic.data.color255_r = 255;
		this_pic.data.color255_g = 255;
		this_pic.data.color255_b = 255;
		// Storing the layer in pic_datas is what lets del_pic_layer find this picture by layer
		// through pic_get.layer_no.
		this_pic.data.layer_no = layer_no;
		this_pic.data.pivot = 0; // 画像も絵をでかしていちにあわす判定にするため
		// file_name and file_path keep the resolved path, after the "picture/" prefix has been
		// added.
		this_pic.data.file_name = StringUtil.file_name (pic_path);
		this_pic.data.file_path = pic_path;

		// Both scale fields start at 100. The scale animation reads them back through
		// pic_get.bairitu100 and bairitu01.
		this_pic.data.bairitu_x = 100;
		this_pic.data.bairitu_y = 100;

		//////////////////////////////////////////////////////
		// 辞書配列に追加
		if (pic_cach_list.ContainsKey (pic_name) == true) 
		{
			// すでにその名前は登録されてので、削除
			del_picture (pic_name);
		}
		// 検索用　セーブロード時のため辞書型宣言
		pic_cach_list.Add(pic_name,this_pic);

	}

	/// <summary>
	/// pic_cach is a struct, so a value read from pic_cach_list is a copy. Routines that change its
	/// own fields (ch_pivot, set_del_group, pattern) write the copy back into the dictionary,
	/// whereas changes to data go straight to the shared component.
	/// </summary>
	public struct pic_cach
	{
		// 関数オブジェクト機能
		// 細かい制御は、関数オブジェクトの辞書配列。機能ごとに変動検知用の辞書配列
		public GameObject pic_obj;// キャシュ画像
		/// <summary>
		/// The drawable child: the object that gets the sprite, text or slider, and that ch_pivot
		/// moves or re-pivots.
		/// </summary>
		public GameObject pic_obj_childe;// キャシュ画像
		public RectTransform pic_obj_trans;// objオブジェクトのトランスフォーム
		public RectTransform pic_obj_scale;// 拡大縮小機能追加
		public GameObject pic_obj_color_obj;// objオブジェクトのトランスフォーム
		/// <summary>
		/// The object whose RectTransform the rotation animation turns. Every print routine here
		/// sets it to the root object.
		/// </summary>
		public GameObject pic_obj_rote;// objオブジェクトのトランスフォーム
		public string pic_name;
		public string obj_type;
		/// <summary>
		/// Holds "sprite_type", "canvas_type", "waku_type" or "midle_sprite_type", as set by the
		/// print routines.
		/// </summary>
		public string obj_oya_type; // waku_type Sprite_type image text
		public string obj_print_type;

		/// <summary>
		/// Set by ch_pivot and passed to it again by the scale animation, so a resized frame keeps
		/// the same corner anchored.
		/// </summary>
		public int pivot_type;

		/// <summary>
		/// Strings in a new pic_cach start as null, so a picture belongs to no group until
		/// set_del_group assigns one.
		/// </summary>
		public string delete_group;
		public string delete_group_sub;

		// ピクセル設定
		public Texture2D pic_texture;


		/// <summary>
		/// Row and column counts of the sprite sheet, saved by pattern() so later calls can omit
		/// them.
		/// </summary>
		public int pattern_tate ;
		public int pattern_yoko ;
		// 変数設定用辞書
		public pic_datas data;


	}

	// 移動処理中テーブル
	public struct pic_syori
	{
		/// <summary>
		/// Per-request animation settings kept in pic_datas.syori_move. check_NO is the token that
		/// chk_syori_move compares each frame, and sec is the duration.
		/// </summary>
		public int kasoku_OK_flag;
		public string check_NO;
		public int itizi_type; // 0=通常 1=一時
		/// <summary>
		/// Matched against "＃idou＃", "＃color＃", "＃color_a＃", "＃bairitu＃" and "＃kakudo＃" in
		/// picture_syori. Any other value does nothing before stop_syori runs.
		/// </summary>
		public string syori_type;
		public float sec;
		/// <summary>
		/// idou_main and idou_goal are the start and end vectors for the move, the scale and the
		/// rotation branches alike.
		/// </summary>
		public Vector3 idou_main;
		public Vector3 idou_goal;
		public Color col_main;
		public Color col_goal;
		public Color col_mai_itizi;
		public Color col_goal_itizi;
	}

	// パットン移動テーブル
	public struct pic_syori_pattan
	{
		// パットン移動テーブル
		public string cash_iti;		// pic_cach_listをさすため
		/// <summary>
		/// cash_iti is the pic_cach_list key of the picture this pattern entry drives;
		/// pattern_syori looks it up.
		/// </summary>
		public string delete_name;

		// 横の位置
		public List<int> x_no;
		// 縦の位置
		public List<int> y_no;
		// 終了秒数
		public List<float> sec;
		// 次のバトンまでの秒数
		public List<float> delay_sec;
		public string roop_flag;
	}

	// pic_syoriで使うgobal
	public static Dictionary<string,pic_cach> pic_cach_list = new Dictionary<string,pic_cach>();
	// pic_syoriで使うgobal

	// キャラクター用
	static public Dictionary<string,chara_cach> chara_cach_list = new Dictionary<string,chara_cach>();
	/// <summary>
	/// Holds only the dictionary keys of the character's parts, not the objects, so each part is
	/// still reached through pic_cach_list.
	/// </summary>
	public struct chara_cach
	{
		public string main;
		public string body;
		public string head;
		public string left_up;
		public string left_hand;
		public string right_up;
		public string right_hand;
		public string left_leg;
		public string left_foot;
		public string right_leg;
		public string right_foot;
		/// <summary>
		/// Filled in build order: root, body, head, left shoulder and hand, right shoulder and
		/// hand, left thigh and foot, right thigh and foot, for 11 names in all.
		/// </summary>
		public List<string> pic_name_list;
	}

	// パットン移動テーブル
	static public Dictionary<string,pic_syori_pattan> syori_list_pattan = new Dictionary<string,pic_syori_pattan>();

	/// <summary>
	/// Folder prefix that pic_print and pic_cursor add to bare picture names.
	/// </summary>
	static public string picture_path = "picture/";
	static public string picture_chara_path = "c_picture/";
	static public string pre_text_name = "Canvas_text";
	static public string pre_text_name_child = "ChText";
	/// <summary>
	/// Prefab names under GameConstants.pre_path, one for each print routine.
	/// </summary>
	static public string pre_pic_name = "MainSpra_pic";
	static public string pre_pic_image = "Canvas_image";
	static public string pre_sprite_name = "Supte_pic";
	static public string pre_waku_name = "text_waku";

	/// <summary>
	/// Shows a Sprite asset in a UI Image on its own Canvas prefab and registers it. The Canvas
	/// sortingOrder carries the layer. Unlike pic_print, the path gets no folder prefix and no
	/// texture is kept, so pattern() has no sheet for this entry. Any same-named entry is replaced
	/// through del_picture, as in pic_print.
	/// </summary>
	static public void pic_image(string pic_name, string pic_path, int layer_no)
	{
		string prefabs_name;
		prefabs_name = "" + GameConstants.pre_path + pre_pic_image;

		GameObject prefabs;
		prefabs = Resources.Load(prefabs_name) as GameObject;

		int firu_x, firu_y, firu_z;

		firu_x = 0;
		firu_y = 0;
		firu_z = 0;
		Vector3 firu;
		firu = new Vector3(firu_x, firu_y, firu_z);


		GameObject c_obj;
		c_obj = Instantiate(prefabs, firu, Quaternion.identity);
		c_obj.name = pic_name;


		Canvas root_script;
		root_script = c_obj.GetComponent<Canvas>();

		// Layering for canvas-based objects is set on the Canvas, not on the child.
		root_script.sortingOrder = layer_no;


		GameObject c_obj_ko;
		c_obj_ko = c_obj.transform.Find("Image").gameObject;


		// 画像設定
		Sprite c_id;
		// A missing sprite leaves c_id null, so the Image below is given no sprite.
		c_id = Resources.Load<Sprite>(pic_path);

		Image i_ko;
		i_ko = c_obj_ko.GetComponent<Image>();


		i_ko.sprite = c_id;

		// SetNativeSize sets the Image rect to the sprite's pixel size, so a 300×200 sprite gets a
		// 300×200 rect.
		i_ko.SetNativeSize();

		pic_cach this_pic;
		this_pic = new pic_cach();
		this_pic.pic_name = pic_name;
		this_pic.pic_obj = c_obj;
		this_pic.pic_obj_childe = c_obj_ko;
		this_pic.obj_oya_type = "canvas_type";
		this_pic.obj_type = "image_type";
		this_pic.obj_print_type = "image";


		this_pic.pic_obj_trans	= c_obj.GetComponent<RectTransform>() ;// objオブジェクトのトランスフォーム
		// Scale shares the root RectTransform, as in pic_print.
		this_pic.pic_obj_scale	= this_pic.pic_obj_trans;
		this_pic.pic_obj_color_obj	= c_obj_ko;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_rote	= c_obj;// 回転オブジェクト


		this_pic.data = c_obj.GetComponent<pic_datas>();
		this_pic.data.obj_c = c_obj_ko;

			// 現在値
		this_pic.data.color255_a = 255;
		this_pic.data.color255_r = 255;
		this_pic.data.color255_g = 255;
		this_pic.data.color255_b = 255;
		this_pic.data.layer_no = layer_no;
		// pivot starts at 0, the same value every print routine here stores.
		this_pic.data.pivot = 0; // 画像も絵をでかしていちにあわす判定にするため
		this_pic.data.file_name = StringUtil.file_name (pic_path);
		this_pic.data.file_path = pic_path;

		this_pic.data.bairitu_x = 100;
		this_pic.data.bairitu_y = 100;

		//////////////////////////////////////////////////////
		// 辞書配列に追加
		if (pic_cach_list.ContainsKey (pic_name) == true) 
		{
			// すでにその名前は登録されてので、削除
			del_picture (pic_name);
		}

		// 検索用　セーブロード時のため辞書型宣言
		pic_cach_list.Add(pic_name,this_pic);
	}



	// テキスト名前と同じオブジェクトに 指定の文字を注力する
	// 入力　打つ変える名前　入力　文字列　層
	static public void text_print(string pic_name, string text, int layer_no)
	{
		// プリントから呼び出しで専用 プリント演出はなし
		////////////////////////////////////////////
		// テキストキャンバスプリント
		////////////////////////////////////////////
		string prefabs_name;
		// Builds a Text canvas, registers it as "text_type", and then fills it through ch_text.
		// ch_text looks the name up in pic_cach_list, so it has to run after the registration
		// below.
		prefabs_name = "" + GameConstants.pre_path + pre_text_name;

		GameObject prefabs;
		prefabs = Resources.Load(prefabs_name) as GameObject;

		int firu_x, firu_y, firu_z;

		firu_x = 0;
		firu_y = 0;
		firu_z = 0;
		Vector3 firu;
		firu = new Vector3(firu_x, firu_y, firu_z);
		GameObject c_obj;
		c_obj = Instantiate(prefabs, firu, Quaternion.identity);
		c_obj.name = pic_name;


		Canvas root_script;
		root_script = c_obj.GetComponent<Canvas>();

		root_script.sortingOrder = layer_no;


		GameObject c_obj_ko;
		// The label lives in the direct child "Text", and that child is what ch_text edits.
		c_obj_ko = c_obj.transform.Find("Text").gameObject;


		pic_cach this_pic;
		this_pic = new pic_cach();
		this_pic.pic_name = pic_name;
		this_pic.pic_obj = c_obj;
		this_pic.pic_obj_childe = c_obj_ko;
		this_pic.obj_oya_type = "canvas_type";
		this_pic.obj_type = "text_type";
		this_pic.obj_print_type = "mozi";

		this_pic.pic_obj_trans	= c_obj.GetComponent<RectTransform>() ;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_scale	= this_pic.pic_obj_trans;// 拡大縮小機能追加
		this_pic.pic_obj_color_obj	= c_obj_ko;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_rote	= c_obj;// 回転オブジェクト

		this_pic.data = c_obj.GetComponent<pic_datas>();
		this_pic.data.obj_c = c_obj_ko;

			// 現在値
		this_pic.data.color255_a = 255;
		this_pic.data.color255_r = 255;
		this_pic.data.color255_g = 255;
		this_pic.data.color255_b = 255;
		this_pic.data.layer_no = layer_no;
		this_pic.data.pivot = 0; // 画像も絵をでかしていちにあわす判定にするため
		// Text has no source file, so the prefab path is recorded in its place.
		this_pic.data.file_name = StringUtil.file_name (prefabs_name);
		this_pic.data.file_path = prefabs_name;

		this_pic.data.bairitu_x = 100;
		this_pic.data.bairitu_y = 100;

		//////////////////////////////////////////////////////
		// 辞書配列に追加
		if (pic_cach_list.ContainsKey (pic_name) == true) 
		{
			// すでにその名前は登録されてので、削除
			del_picture (pic_name);
		}
		// 検索用　セーブロード時のため辞書型宣言
		pic_cach_list.Add (pic_name, this_pic);

		// This call relies on the registration just above, because ch_text returns at once for
		// unknown names or names that are not "text_type".
		ch_text (pic_name, text);

	}
	/// <summary>
	/// Maps cursor_type to a fixed picture name and shows it through pic_print. Type 1 and type 2
	/// pick named images, and any other value, 0 included, falls to the default.
	/// </summary>
	static public void pic_cursor(string pic_name, int cursor_type, int layer_no)
	{
		/////////////////////////////////////////////
		// 画像プリント
		/////////////////////////////////////////////
		string pic_path;
		pic_path = string.Empty;

		switch (cursor_type) {
		case 1:
			// マウス
			pic_path = "betanuri";
			break;
		case 2:
			pic_path = "やじるし";
			break;
		default:
			pic_path = "click_square";
			break;
		}
		// The folder prefix is added here, and because the result contains "/", pic_print does not
		// add it a second time.
		pic_path = picture_path+pic_path;
		// 画像を、指定のレイヤーに表示
		pic_print(pic_name, pic_path, layer_no);  
	}
	/// <summary>
	/// Replaces the text of a registered "text_type" entry and resizes its rect to fit the text.
	/// Unknown names and any other obj_type are ignored without error.
	/// </summary>
	static public void ch_text(string pic_name, string text)
	{
		// 指定の画像に、文字を変換する
		if (pic_cach_list.ContainsKey (pic_name) == false) 
		{
			// なかったので、その命令は受けてはダメ
			return;
		}
		// 画像　以外は受け付けない
		if (pic_cach_list [pic_name].obj_type != "text_type") 
		{
			// なかったので、その命令は受けてはダメ
			return;
		}


		GameObject c_obj_ko;
		c_obj_ko = pic_cach_list[pic_name].pic_obj_childe;
		// 文字サイズ
		c_obj_ko.GetComponent<Text>().fontSize = 20;
		// 文章
		c_obj_ko.GetComponent<Text>().text = text;

		// objの大きさ変換
		Text txt = c_obj_ko.GetComponent<Text>();
		// Width is applied first because Text.preferredHeight is measured at the rect's current
		// width. The second assignment then gets a height that matches the new width, including
		// any wrapping.
		txt.rectTransform.sizeDelta = new Vector2(txt.preferredWidth, txt.rectTransform.sizeDelta.y);
		txt.rectTransform.sizeDelta = new Vector2(txt.preferredWidth, txt.preferredHeight);
	}
	/// <summary>
	/// Shows a texture on the Supte_pic prefab, whose root itself carries the SpriteRenderer. The
	/// root therefore serves as object, child and colour target alike. The path is used as given,
	/// with no folder prefix.
	/// </summary>
	static public void sprite_print(string pic_name, string pic_path, int layer_no)
	{
		/////////////////////////////////////////////
		// 画像プリント
		/////////////////////////////////////////////
		string prefabs_name;
		prefabs_name = "" + GameConstants.pre_path + pre_sprite_name;

		GameObject prefabs;
		prefabs = Resources.Load(prefabs_name) as GameObject;

		// 基本は上に登録した画像と同じ というより表示系はここに。
		int firu_x, firu_y, firu_z;

		firu_x = 0;
		firu_y = 0;
		firu_z = 0;

		Vector3 firu;
		firu = new Vector3(firu_x, firu_y, firu_z);

		GameObject c_obj;
		c_obj = Instantiate(prefabs, firu, Quaternion.identity);
		c_obj.name = pic_name;

		SpriteRenderer SpriteRenderer;
		SpriteRenderer = c_obj.GetComponent<SpriteRenderer>();


		Texture2D load_texture;
		load_texture = Resources.Load(pic_path) as Texture2D;

		// ピボット調整
		// ピポットずれしているレンズフレアを表示できるため
		Rect re;
		re =  new Rect(0,0,load_texture.width,load_texture.height);


		Vector2 pi;
		pi = new Vector2(0.5f,0.5f);
		Sprite sp;
		sp = Sprite.Create(load_texture,re,pi);

		// A centre-pivot sprite covering the whole texture, built the same way as in pic_print.
		SpriteRenderer.sprite = sp;
		// レイヤー変換
		SpriteRenderer.sortingOrder = layer_no;

		pic_cach this_pic;
		this_pic = new pic_cach();
		this_pic.pic_name = pic_name;
		this_pic.pic_obj = c_obj;
		// With no separate child, ch_pivot's default branch changes this object's own
		// RectTransform pivot.
		this_pic.pic_obj_childe = c_obj;
		this_pic.obj_type = "image_type";
		// "midle_sprite_type" matches neither named case in ch_pivot or set_outline, so both take
		// their default branch.
		this_pic.obj_oya_type = "midle_sprite_type";
		this_pic.obj_print_type = "sprite";

		this_pic.pic_obj_trans	= c_obj.GetComponent<RectTransform>() ;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_scale	= this_pic.pic_obj_trans;// 拡大縮小機能追加
		this_pic.pic_obj_color_obj	= c_obj;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_rote	= c_obj;// 回転オブジェクト

		this_pic.data = c_obj.GetComponent<pic_datas>();

			// 現在値
		this_pic.data.color255_a = 255;
		this_pic.data.color255_r = 255;
		this_pic.data.color255_g = 255;
		this_pic.data.color255_b = 255;
		this_pic.data.layer_no = layer_no;
		this_pic.data.pivot = 0; // 画像も絵をでかしていちにあわす判定にするため
		this_pic.data.file_name = StringUtil.file_name (pic_path);
		this_pic.data.file_path = pic_path;

		this_pic.data.bairitu_x = 100;
		this_pic.data.bairitu_y = 100;

		//////////////////////////////////////////////////////
		// 辞書配列に追加
		if (pic_cach_list.ContainsKey (pic_name) == true) 
		{
			// すでにその名前は登録されてので、削除
			del_picture (pic_name);
		}
		// 検索用　セーブロード時のため辞書型宣言
		pic_cach_list.Add (pic_name, this_pic);
	}

	/// <summary>
	/// Shows the text_waku frame prefab, registers it as "waku_type" and sorts its "Sprite" child.
	/// Scale changes on this type resize SpriteRenderer.size instead of the transform scale.
	/// </summary>
	static public void waku_print(string pic_name, int layer_no, int type = 0)
	{
		/////////////////////////////////////////////
		// 枠プリント
		/////////////////////////////////////////////
		string pattern_name; // プレフアブを出す ID
		pattern_name = pre_waku_name;

		string prefabs_name;
		prefabs_name = "" + GameConstants.pre_path + pattern_name;

		GameObject prefabs;
		prefabs = Resources.Load(prefabs_name) as GameObject;

		int firu_x, firu_y, firu_z; // 生成場所を指定しようとしていたが不要に変換

		firu_x = 0;
		firu_y = 0;
		firu_z = 0;
		Vector3 firu;
		firu = new Vector3(firu_x, firu_y, firu_z);
		GameObject c_obj;
		// Instantiated without a position or rotation, so the prefab's own transform values are
		// kept, unlike the other print routines that place at the origin.
		c_obj = Instantiate(prefabs);


		c_obj.name = pic_name;


		GameObject c_obj_ko;
		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;



		SpriteRenderer sp_ko;
		sp_ko = c_obj_ko.GetComponent<SpriteRenderer>();

		// As in pic_print, the draw order is set on the child renderer.
		sp_ko.sortingOrder = layer_no;

		pic_cach this_pic;
		this_pic = new pic_cach();
		this_pic.pic_name = pic_name;
		this_pic.pic_obj = c_obj;
		this_pic.pic_obj_childe = c_obj_ko;
		this_pic.pic_obj_trans = c_obj.GetComponent<RectTransform>();// objオブジェクトのトランスフォーム
		this_pic.pic_obj_scale = c_obj.GetComponent<RectTransform>();// 拡大縮小機能追加
		this_pic.pic_obj_color_obj = c_obj_ko;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_rote = c_obj;// 回転オブジェクト
		// "waku_type" sends ch_pivot and the scale animation into their frame branches.
		this_pic.obj_oya_type = "waku_type";
		this_pic.obj_type = "sprite_type";
		this_pic.obj_print_type = "waku";

		this_pic.data = c_obj.GetComponent<pic_datas>();
		this_pic.data.obj_c = c_obj_ko;

			// 現在値
		this_pic.data.color255_a = 255;
		this_pic.data.color255_r = 255;
		this_pic.data.color255_g = 255;
		this_pic.data.color255_b = 255;
		this_pic.data.layer_no = layer_no;
		this_pic.data.pivot = 0; // 画像も絵をでかしていちにあわす判定にするため
		this_pic.data.file_name = StringUtil.file_name (prefabs_name);
		// Frames have no image file, so the prefab path is recorded instead.
		this_pic.data.file_path = prefabs_name;

		this_pic.data.bairitu_x = 100;
		this_pic.data.bairitu_y = 100;

		//////////////////////////////////////////////////////
		// 辞書配列に追加
		if (pic_cach_list.ContainsKey (pic_name) == true) 
		{
			// すでにその名前は登録されてので、削除
			del_picture (pic_name);
		}
		// 検索用　セーブロード時のため辞書型宣言
		pic_cach_list.Add (pic_name, this_pic);
	} // プリント終了

	/////////////////////////////////////////////
	// キャラ登場部分
	/////////////////////////////////////////////
	// 入力　プレイフレア名　出力ｶﾗｵﾌﾞｼﾞｪｸﾄ
	static public  chara_cach chara_print(string pic_name, int layer_no)
	{
		// Builds a character from the char_set prefab and registers the root and ten body parts in
		// pic_cach_list as "{pic_name}_{part}". The returned chara_cach is also stored in
		// chara_cach_list under pic_name; that Dictionary.Add throws ArgumentException if the name
		// is already there.
		chara_cach out_obj;
		out_obj = new chara_cach ();
		// The name list must exist before the parts append their keys to it.
		out_obj.pic_name_list = new List<string>();

		////////////////////////////////////////////
		// 基礎オブジェクト
		////////////////////////////////////////////
		// ルートテーブル
		string prefabs_name;
		prefabs_name = "" + GameConstants.pre_path + "char_set";

		GameObject prefabs;
		prefabs = Resources.Load(prefabs_name) as GameObject;

		// 基本は上に登録した画像と同じ というより表示系はここに。
		int firu_x, firu_y, firu_z;

		firu_x = 0;
		firu_y = 0;
		firu_z = 0;
		Vector3 firu;
		firu = new Vector3(firu_x, firu_y, firu_z);


		GameObject c_obj;
		c_obj = Instantiate(prefabs, firu, Quaternion.identity);
		c_obj.name = pic_name;
		out_obj.main = pic_name;

		GameObject c_obj_ko;
		GameObject ko_c;
		// ko_c is the root's "Sprite" child. The body, and through it every limb, hangs below it,
		// so each limb chain starts again from here.
		ko_c = c_obj.transform.Find ("Sprite").gameObject;

		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		// The root is registered under pic_name itself with an empty part path. Its draw order
		// becomes layer_no plus the child's own prefab sorting order.
		chara_chah_sets(pic_name, c_obj, c_obj_ko, string.Empty, layer_no);
		out_obj.pic_name_list.Add(pic_name);

		////////////////////////////////////////////
		// 体のパーツ
		////////////////////////////////////////////
		c_obj = ko_c.transform.Find("body").gameObject;

		// Each part follows the same pattern: a joint object whose "Sprite" child draws, with the
		// joint registered as pic_obj so that moving or rotating it carries the child with it.
		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		string result_pic_name;
		string parts_name;
		string parts_path;
		parts_name = "体";
		// For a pic_name of "c1" this gives "c1_体", and the same scheme names every later part.
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.body = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);

		////////////////////////////////////////////
		// 頭
		////////////////////////////////////////////
		c_obj = c_obj.transform.Find("head").gameObject;

		// The head is looked up under the body object left in c_obj, so it moves with the body.
		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "頭";

		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.head = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);


		////////////////////////////////////////////
		// 左肩
		////////////////////////////////////////////
		c_obj = ko_c.transform.Find("body").gameObject;
		// c_obj is reset to the body before each shoulder, because after the previous chain it
		// points at a hand or foot.
		c_obj = c_obj.transform.Find("left_up").gameObject;

		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "左肩";
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.left_up = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);
		////////////////////////////////////////////
		// 左手
		////////////////////////////////////////////
		c_obj = c_obj.transform.Find("left_hand").gameObject;

		// The hand is a child of the shoulder joint, so turning the shoulder also turns the hand.
		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "左手";
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.left_hand = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);
		////////////////////////////////////////////
		////////////////////////////////////////////
		////////////////////////////////////////////
		////////////////////////////////////////////
		// 右肩
		////////////////////////////////////////////
		c_obj = ko_c.transform.Find("body").gameObject;
		c_obj = c_obj.transform.Find("right_up").gameObject;

		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "右肩";
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.right_up = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);
		////////////////////////////////////////////
		// 右手
		////////////////////////////////////////////
		c_obj = c_obj.transform.Find("right_hand").gameObject;

		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "右手";
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.right_hand = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);
		////////////////////////////////////////////
		////////////////////////////////////////////
		////////////////////////////////////////////
		////////////////////////////////////////////
		// 左腿
		////////////////////////////////////////////
		c_obj = ko_c.transform.Find("body").gameObject;
		// The legs hang from the body as well; each foot sits under its thigh.
		c_obj = c_obj.transform.Find("left_leg").gameObject;

		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "左もも";
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.left_leg = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);

		// 左足
		c_obj = c_obj.transform.Find("left_foot").gameObject;

		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "左足";
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.left_foot = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);

		////////////////////////////////////////////
		////////////////////////////////////////////
		////////////////////////////////////////////
		////////////////////////////////////////////
		// 右腿
		////////////////////////////////////////////
		c_obj = ko_c.transform.Find("body").gameObject;
		c_obj = c_obj.transform.Find("right_leg").gameObject;

		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "右もも";
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.right_leg = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);

		// 右足
		c_obj = c_obj.transform.Find("right_foot").gameObject;

		c_obj_ko = c_obj.transform.Find("Sprite").gameObject;
		parts_name = "右足";
		result_pic_name = string.Format("{0}_{1}", pic_name, parts_name);
		out_obj.right_foot = result_pic_name;
		parts_path = string.Empty;

		chara_chah_sets(result_pic_name, c_obj, c_obj_ko, parts_path, layer_no);
		out_obj.pic_name_list.Add(result_pic_name);


		// 一時辞書に登録
		chara_cach_list.Add(pic_name, out_obj);

		// A copy of the struct is returned, but its list is the same List instance that is stored
		// in chara_cach_list.
		return out_obj;
	}


	/// <summary>
	/// Registers one existing part object as a sprite-type entry. oya is the joint that moves and
	/// rotates, and ko is the drawing child. The layer is relative: the child's prefab sortingOrder
	/// is added to layer_no, which keeps the prefab's front-to-back order between parts.
	/// </summary>
	static public pic_cach chara_chah_sets(string pic_name, GameObject oya, GameObject ko, string parts_pic_path, int layer_no)
	{
		// キャラクター部分を一つ一つ制御できるほこうさんを作る


		// キャラは体を基礎にして登場させていく前後も含めて登場させる。
		layer_no = ko.GetComponent<SpriteRenderer>().sortingOrder + layer_no;
		// For example, a part authored at order 3 and shown at layer_no 100 draws at 103. The
		// stored data.layer_no keeps that sum.
		ko.GetComponent<SpriteRenderer>().sortingOrder = layer_no;

		//////////////////////////////////////////////////////
		// 表示を司る、関数テーブル作成
		pic_cach this_pic;
		this_pic = new pic_cach();
		this_pic.pic_name = pic_name;
		this_pic.pic_obj = oya;
		this_pic.pic_obj_childe = ko;
		this_pic.pic_obj_trans = oya.GetComponent<RectTransform>();// objオブジェクトのトランスフォーム
		this_pic.pic_obj_scale = oya.GetComponent<RectTransform>();// 拡大縮小機能追加
		this_pic.pic_obj_color_obj = ko;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_rote = oya;// 回転オブジェクト
		this_pic.obj_oya_type = "sprite_type";
		this_pic.obj_type = "sprite_type";
		this_pic.obj_print_type = "sprite";


		// pic_datas is read from the joint object, so each joint in char_set needs its own
		// pic_datas component.
		this_pic.data = oya.GetComponent<pic_datas>();
		this_pic.data.obj_c = ko;

			// 現在値
		this_pic.data.color255_a = 255;
		this_pic.data.color255_r = 255;
		this_pic.data.color255_g = 255;
		this_pic.data.color255_b = 255;
		this_pic.data.layer_no = layer_no;
		this_pic.data.pivot = 0; // 画像も絵をでかしていちにあわす判定にするため

		this_pic.data.bairitu_x = 100;
		this_pic.data.bairitu_y = 100;

		//////////////////////////////////////////////////////
		// 辞書配列に追加
		if (pic_cach_list.ContainsKey (pic_name) == true) 
		{
			// すでにその名前は登録されてので、削除
			del_picture (pic_name);
		}
		// The Add runs after any old entry is gone. For example, if "c1_体" exists, del_picture
		// starts del_deay_dic with no delay. The coroutine's first step runs inside
		// StartCoroutine, skips its wait loop (0 < 0 is false) and removes the key at once, so
		// this Add does not throw.
		pic_cach_list.Add (pic_name, this_pic);

		return this_pic;
	}

	/// <summary>
	/// Anchors a registered picture at a corner or its centre. type 1 is top-left, 2 top-right, 3
	/// bottom-right, 4 bottom-left, and any other value is the centre. Sprite and frame entries
	/// shift their child by half the size, while other types change the child RectTransform pivot.
	/// The chosen type is then saved in pivot_type.
	/// </summary>
	static public void ch_pivot(string pic_name, int type = 0)
	{

		if (pic_cach_list.ContainsKey (pic_name) == false) 
		{
			// なかったので、その命令は受けてはダメ
			return;
		}
		pic_cach chk;
		// A copy is taken here; pivot_type is written back through a second copy at the end.
		chk = pic_cach_list [pic_name];

		switch (chk.obj_oya_type) 
		{
		case "sprite_type":
			// ピボット機能を消す 
			// obj_typeを渡すと、tetuji系を切り替える
			GameObject c_obj_ko;
			c_obj_ko = chk.pic_obj_childe;

			Vector2 size;
			float x;
			float y;

			// Size comes from pic_get.GetSize with mode 1. The frame case uses mode 0.
			size = pic_get.GetSize(pic_name, 1);
			x = size.x;
			y = size.y;

			Vector3 firu;
			// Halving gives the offset from the centre to an edge. If GetSize returns (200, 100),
			// type 1 gives (100, −50). That moves the centred sprite right and down, so its
			// top-left corner sits on the parent's origin.
			x /= 2f;
			y /= 2f;

			switch (type)
			{
				// The signs place the chosen corner on the parent's origin: a positive x pushes
				// the image right, a negative y pushes it down.
				case 1:
					// 左上
					x *= 1;
					y *= -1;
					break;
				case 2:
					// 右上
					x *= -1;
					y *= -1;
					break;
				case 3:
					// 右下
					x *= -1;
					y *= 1;
					break;
				case 4:
					// 左下
					x *= 1;
					y *= 1;
					break;
				default:
					// 中央
					x = 0;
					y = 0;
					break;		
			}

			firu = new Vector3(x, y, 0f);

			RectTransform rot;
			rot = c_obj_ko.GetComponent<RectTransform>();


			// Only the child moves, so the root's position, which the move animation drives, keeps
			// its meaning.
			rot.localPosition = firu;
			break;
		case "waku_type":
			// 枠用　PicNew_waku
			// やりたいことは、template分の大きさを見るんじゃなくて、子供を見て判定する。
			// そうでなければ、テキストウインドウに合うように配置できない。
			GameObject c_obj_waku;
			c_obj_waku = chk.pic_obj_childe;

			Vector2 size_waku;
			float waku_x;
			float waku_y;

			// Frames measure with GetSize mode 0, so the offset follows the resized frame rather
			// than the template.
			size_waku = pic_get.GetSize(pic_name,0);
			waku_x = size_waku.x;
			waku_y = size_waku.y;

			waku_x /= 2f;
			waku_y /= 2f;

			switch (type)
			{
				case 1:
					// 左上
					waku_x *= 1;
					waku_y *= -1;
					break;
				case 2:
					// 右上
					waku_x *= -1;
					waku_y *= -1;
					break;
				case 3:
					// 右下
					waku_x *= -1;
					waku_y *= 1;
					break;
				case 4:
					// 左下
					waku_x *= 1;
					waku_y *= 1;
					break;
				default:
					// 中央
					waku_x = 0;
					waku_y = 0;
					break;		
			}

			firu = new Vector3(waku_x, waku_y, 0f);

			RectTransform rot_waku;
			rot_waku = c_obj_waku.GetComponent<RectTransform>();


			rot_waku.localPosition = firu;

			break;
		default:
			// 画像用　PicNew
			GameObject c_obj;
			c_obj = chk.pic_obj_childe;

			RectTransform p;
			p = c_obj.GetComponent<RectTransform>();

			// Canvas entries keep their child in place and move the pivot instead. Pivot (0, 1) is
			// top-left, (1, 0) is bottom-right, and (0.5, 0.5) is the centre.
			Vector2 pi = p.pivot;

			switch (type)
			{
			case 1:
				// 左上
				pi.x = 0;
				pi.y = 1;
				break;
			case 2:
				// 右上
				pi.x = 1;
				pi.y = 1;
				break;
			case 3:
				// 右下
				pi.x = 1;
				pi.y = 0;
				break;
			case 4:
				// 左下
				pi.x = 0;
				pi.y = 0;
				break;
			default:
				// 中央
				pi.x = 0.5f;
				pi.y = 0.5f;
				break;		
			}

			p.pivot = pi;
			break;
		}
	
		// 共通
		pic_cach data;
		// The dictionary is read again instead of reusing chk, and the updated struct is written
		// back, since a struct copy alone would lose pivot_type.
		data = pic_cach_list[pic_name];
		data.pivot_type = type;
		pic_cach_list[pic_name] = data;

}
	// ID名を変更する
	static  public	string get_pic_name(string pic_name = "")
	{
		// Returns a name not yet in pic_cach_list. An empty request becomes "picture_" plus
		// key_list_time(), for example "picture_307250". While the name is taken, "_" and a random
		// number from 0 to 19 are appended, for example "picture_307250_7", and the check repeats.
		double new_n;
		new_n = key_list_time();
		if (pic_name == string.Empty) 
		{
			pic_name = "picture_" + new_n;
		}

		// 数字が一緒なら、ランダム同士になるので、同じ場合はランダム数字を足す
		while (true) 
		{
			if (pic_cach_list.ContainsKey (pic_name) == true) {
				int no;
				// With int arguments, UnityEngine.Random.Range excludes the upper bound, so the
				// suffix runs from 0 to 19.
				no = Random.Range (0, 20);
				pic_name = pic_name + "_" + no;
				// ランダム作成
			} else {
				// その名前はなく、被らないので抜ける
				break;
			}
		}
		return pic_name;
	}

	/////////////////////////////////////////////
	// 文字削除
	/////////////////////////////////////////////
	static public void del_pic_layer(int layer_min, int layer_max = -111111, float delay_time = 0f)
	{
		// レイヤを指定して消す

		int pic_layer;
		// Deletes every picture whose layer falls in a range, or on a single layer when layer_max
		// keeps its −111111 default. For example, del_pic_layer(5) removes layer 5 only, and
		// del_pic_layer(10, 5) is swapped to 5..10 and removes both ends. All removals use
		// delay_time.
		pic_layer = 0;

		bool range_flag;
		range_flag = true;

		if(layer_max ==-111111)
		{
			range_flag = false;
		}

		List<string> del_name_list;
		del_name_list = new List<string>();

		List<string> pic_cach_list_key;
		// The keys are copied and matches collected first, and deletion runs only after the scan,
		// so the dictionary is not changed while it is being enumerated.
		pic_cach_list_key = new List<string>(pic_cach_list.Keys);

		if(range_flag && layer_min > layer_max)
		{
			int chan_n;
			chan_n = layer_min;
			layer_min = layer_max;
			layer_max = chan_n;

		}

		foreach (string key in pic_cach_list_key) 
		{
			

			if (pic_cach_list.ContainsKey (key)) 
			{
				// The layer is read back through pic_get.layer_no, not from the cached struct.
				pic_layer = pic_get.layer_no(key, 0);
				if(range_flag)
				{
					if( layer_min <= pic_layer &&  pic_layer <= layer_max)
					{
						del_name_list.Add(key);
					}
				}
				else
				{
					if( layer_min == pic_layer)
					{
						del_name_list.Add(key);
					}
				}

			} 
		}

		for (int i = 0; i < del_name_list.Count; i++) 
		{
			del_picture(del_name_list[i], delay_time);
		}
	}

	/////////////////////////////////////////////
	// 文字削除
	/////////////////////////////////////////////
	static public void del_group_pic(string group_name, float delay_time = 0f, int sub_type = 0)
	{
		// グループ削除
		// delete_group

		string group;
		// Deletes every picture whose delete_group (sub_type 0) or delete_group_sub (any other
		// sub_type) equals group_name, each after delay_time. Ungrouped entries hold null, so they
		// match only a null group_name.
		group = string.Empty;

		List<string> del_name_list;
		del_name_list = new List<string>();

		List<string> pic_cach_list_key;
		pic_cach_list_key = new List<string>(pic_cach_list.Keys);

		foreach (string key in pic_cach_list_key) 
		{
			if (pic_cach_list.ContainsKey (key)) 
			{
				if(sub_type == 0)
				{
					// Each key is read afresh from the dictionary, because the group fields live
					// in the stored struct.
					group = pic_cach_list[key].delete_group;
				}
				else
				{
					group = pic_cach_list[key].delete_group_sub;
				}

				if(group_name == group)
				{
					del_name_list.Add(key);
				}
			} 
		}

		for (int i = 0; i < del_name_list.Count; i++) 
		{
			del_picture(del_name_list[i], delay_time);
		}
	}

	/////////////////////////////////////////////
	// 文字削除
	/////////////////////////////////////////////
	static public void del_picture(string pic_name,double delay_sec = 0, int kasoku_OK_flag = 0)
	{
		// Single-name form, which wraps the name in a one-item list for the list overload.
		List<string> hairetu;
		hairetu = new List<string>();
		hairetu.Add(pic_name);
		del_picture (hairetu, delay_sec, kasoku_OK_flag);
	}

	/////////////////////////////////////////////
	// 文字削除
	/////////////////////////////////////////////
	static public void del_picture(List<string> pic_name_list, double delay_sec = 0, int kasoku_OK_flag = 0)
	{
		// 任意のプレフアブを消す。
		string pic_name;

		// For each name that PictureOps.HasPicture reports, the object is destroyed after
		// delay_sec and the key is dropped by del_deay_dic. Unknown names are skipped. Unused
		// assets are unloaded after the loop in every case.
		for (int i = 0; i < pic_name_list.Count; i++) {
			pic_name = pic_name_list [i];
			if (PictureOps.HasPicture (pic_name) == true) 
			{

				pic_cach this_pic;
				this_pic = pic_cach_list [pic_name];

				float time_flame;

				time_flame = (float)delay_sec;

				// The coroutine runs on TextFormatter.main_mono. It counts its own time with the
				// kasoku flag and removes the key only after that wait.
				TextFormatter.main_mono.StartCoroutine (del_deay_dic(pic_name,delay_sec,kasoku_OK_flag));

				// Destroy's delay is Unity's own timer, separate from the coroutine's count.
				// Destroying a root also takes its children with it, such as the parts of a
				// character.
				Destroy(this_pic.pic_obj,time_flame);
			}
		}


		// 画像を削除した時、自動リソースをクリアしてみる
		Resources.UnloadUnusedAssets();
	}


	// 指定秒後に辞書から削除
	static public IEnumerator del_deay_dic(string pic_name, double delay_sec = 0, int kasoku_OK_flag = 0)
	{
		// The object registered now is captured before waiting. A picture shown again under the
		// same name during the delay holds a different object, and the check after the wait leaves
		// it registered.
		GameObject del_obj = pic_cach_list [pic_name].pic_obj; // 同じ名前で出し直した画像は消さない
		float sec_roop;
		float sec_time;
		sec_roop = 0; // 時間ループ カウント数
		sec_time = (float)delay_sec; // 時間ループ カウント数

		// With a delay of 0 the loop body never runs, so the removal below happens within the
		// StartCoroutine call itself.
		while (sec_roop < sec_time) 
		{
			// Time advances through GameUtility.deltaTime with the kasoku flag, so this wait can
			// run at a different rate from plain frame time.
			sec_roop += GameUtility.deltaTime(kasoku_OK_flag);
		yield return null; // 次のフレームまで待つ
		}


		if (pic_cach_list.ContainsKey (pic_name) == false) 
		{

		} 
		else if (pic_cach_list [pic_name].pic_obj == del_obj)
		{
			// The key is removed only if it still maps to the captured object; an already-missing
			// key is left alone.
			pic_cach_list.Remove (pic_name);
		}
	}

	/////////////////////////////////////////////
	// 削除グループ設定
	/////////////////////////////////////////////
	static public void set_del_group(string pic_name, string group_name, int sub_type = 0)
	{
		// Assigns the main group (sub_type 0) or the sub group (any other value) that
		// del_group_pic and get_del_name read. Unknown names are ignored.
		if (pic_cach_list.ContainsKey (pic_name) == false) 
		{
			// なかったので、その命令は受けてはダメ
			return;
		}

		pic_cach this_pic;
		this_pic = pic_cach_list [pic_name];

		if(sub_type == 0)
		{
			this_pic.delete_group = group_name;
		}
		else
		{
			this_pic.delete_group_sub = group_name;
		}

		// The struct copy has to be stored back, or the new group would be lost.
		pic_cach_list [pic_name] = this_pic;
	}

	/////////////////////////////////////////////
	// 削除グループ取得
	/////////////////////////////////////////////
	static public string get_del_name(string delete_name = "", int sub_chk = 1)
	{
		// Returns a group name that no picture uses yet. An empty request starts from
		// key_list_time() as text. The name is checked against delete_group, and against
		// delete_group_sub as well when sub_chk is 1. On a clash, "_" and a number from 0 to 19
		// are appended, and the scan repeats until nothing matches.
		double new_n;
		new_n = key_list_time();
		if (delete_name == string.Empty) 
		{
			delete_name =  "" + new_n;
		}

		string dd;
		dd = string.Empty;

		int a;

		// 数字が一緒なら、ランダム同士になるので、同じ場合はランダム数字を足す
		while (true) 
		{
			// The clash flag is reset on each pass, so the loop ends on the first pass that finds
			// no match.
			a = 0;
			List<string> pic_cach_list_key;
			pic_cach_list_key = new List<string>(pic_cach_list.Keys);
			foreach (string key in pic_cach_list_key) 
			{
				if (pic_cach_list.ContainsKey (key) == false) 
				{
					continue;
				}

				dd = pic_cach_list[key].delete_group;
				if(delete_name == dd)
				{
					a = 1;
					break;
				}
				// With any sub_chk other than 1, sub-group names are ignored and may repeat.
				if(sub_chk == 1)
				{
					dd = pic_cach_list[key].delete_group_sub;
					if(delete_name == dd)
					{
						a = 1;
						break;
					}
				}
			}

			if(a == 1)
			{
				int no;
				no = Random.Range (0, 20);
				delete_name = delete_name + "_" + no;
				// ランダム作成
			}
			else
			{

				// その名前はなく、被らないので抜ける
				break;
			}
		}
		return delete_name;
	}

	/// <summary>
	/// Returns the root's local position plus the given offset, without moving anything. For
	/// example, a picture at (100, 50, 0) with x 10 and y −20 gives (110, 30, 0). An unknown name
	/// throws KeyNotFoundException.
	/// </summary>
	static public Vector3 get_pic_zahyou_sabun(string name, int x, int y, int z = 0)
	{
		// 座標を計算してもらう
		Vector3 out_na;
		pic_cach syori;
		syori = pic_cach_list[name];

		GameObject pic_obj;
		pic_obj = syori.pic_obj;

		RectTransform rot;
		rot = pic_obj.GetComponent<RectTransform>();

		Vector3 garu;
		garu = rot.localPosition;

		out_na = garu;

		out_na.x = out_na.x + x;
		out_na.y = out_na.y + y;
		out_na.z = out_na.z + z;

		return out_na;
	}
	/// <summary>
	/// Adds or recolours a UI Outline effect from 0–255 RGB. Canvas entries put it on the child
	/// that draws, and other types put it on the root. An existing Outline is reused, so repeated
	/// calls change only the colour.
	/// </summary>
	static public void set_outline(string pic_name, float R, float G, float B)
	{
		// アウトラインを作る
		Color col;
		// The three-argument set_col_no leaves alpha at 1, so the outline is fully opaque.
		col = set_col_no (R, G, B);

		GameObject c_obj_ko;

		switch (pic_cach_list[pic_name].obj_oya_type) 
		{
			case "canvas_type":
				pic_cach hoi;
				hoi = pic_cach_list[pic_name];

				c_obj_ko = hoi.pic_obj_childe;
				break;
			default:
				c_obj_ko = pic_cach_list[pic_name].pic_obj;
				break;
		}

		Outline outt;

		outt = c_obj_ko.GetComponent<Outline>();

		// まだ設定してないかどうかのものめいてるならない
		if (outt == null) 
		{
			outt = c_obj_ko.AddComponent<Outline>();
		}

		// アウトラインのカラーを設定
		outt.effectColor = col;
	}
	/// <summary>
	/// Shows one cell of a sprite sheet. x_no counts columns from the left and y_no counts rows
	/// from the top, both from 1. Division counts of 0 or below reuse the saved pattern_yoko and
	/// pattern_tate. The new counts are saved, and a sprite is cut from pic_texture and given to
	/// the child's SpriteRenderer.
	/// </summary>
	static public void pattern(string pic_name, int x_no, int y_no, int x_bunkatu = 0, int y_bunkatu = 0)
	{
		/////////////////////////////////////////////
		// パターン表示
		/////////////////////////////////////////////

		// まず今回の分割数を適応させる
		pic_cach n;
		n = pic_cach_list [pic_name];
		// A picture from pic_print starts with 1×1, so omitted counts fall back to the whole
		// texture.
		if (x_bunkatu <= 0) {
			x_bunkatu = n.pattern_yoko;
		}
		if (y_bunkatu <= 0) {
			y_bunkatu = n.pattern_tate;
		}

		// Cell numbers are passed through GameUtility.ClampUpper against their division counts
		// before use.
		x_no = GameUtility.ClampUpper (x_no, x_bunkatu);
		y_no = GameUtility.ClampUpper (y_no, y_bunkatu);

		n.pattern_yoko = x_bunkatu;
		n.pattern_tate = y_bunkatu;
		// 辞書に戻す
		pic_cach_list [pic_name] = n;

		// ピクセル取得
		Texture2D img;

		img = pic_cach_list[pic_name].pic_texture;

		// オブジェクト自体を取得する
		GameObject n_obj_ko;

		n_obj_ko = pic_cach_list[pic_name].pic_obj_childe;


		Vector2 pi;
		pi = new Vector2(0.5f,0.5f);
		float left;
		float top;

		float wh;
		float hi;

		left = 0;
		top = 0;
		wh = 0;
		hi = 0;

		// Height is negated, so the cell rectangle runs down from the top edge. For example, a
		// 256×128 texture split 4×2 gives wh 64 and hi −64.
		wh = img.width / (float)x_bunkatu; // 最大分割数を設定
		hi = img.height / (float)y_bunkatu * -1;
		left = (wh * (x_no-1))  ;
		// Texture rows start at the bottom, so rows are counted down from the top. For x_no 2 and
		// y_no 1 in that example, left is 64 and top is (−64 × 2) × −1 = 128, giving Rect(64, 128,
		// 64, −64), the second cell of the upper row.
		top = (hi * (y_bunkatu-(y_no-1))) *-1 ;


		float img_w_saidai;
		img_w_saidai = img.width - wh;
		float img_h_saidai;
		img_h_saidai = img.height - hi;

		// A cell that would run past the right or bottom edge is shortened by the overrun.
		if (left > img_w_saidai) 
		{
			// 右に飛び出した
			wh -= left - img_w_saidai;
		}

		if (top > img_h_saidai) 
		{
			// 縦に飛び出した
			hi -= top - img_h_saidai;
		}



		Rect re;
		re =  new Rect(left,top,wh,hi); // ピボット設定


		// Pivot stays at the centre, so switching cells does not shift the picture on screen.
		Sprite sp = Sprite.Create(img,re,pi); // ｘ軸 ｙ軸 ｗ奥ゆき ひ高さ、中心点
		n_obj_ko.GetComponent<SpriteRenderer>().sprite = sp ;
	}

	/// <summary>
	/// Builds a number from the current clock: minutes × 60000 + seconds × 1000 + milliseconds. For
	/// example, minute 5, second 7, millisecond 250 gives 307250. The value stays below 3,600,000
	/// and starts again each hour, so the name helpers check it for clashes.
	/// </summary>
	static public double key_list_time()
	{
		// 一つのキーを作成するのに、時間をとる
		// リストの順に並ぶような値を所定

		double rr;
		double out_n;

		out_n = 0;

		rr = 0;

		rr = System.DateTime.Now.Minute * (60 * 1000);
		out_n += rr;

		rr = System.DateTime.Now.Second * 1000;
		out_n += rr;

		rr = System.DateTime.Now.Millisecond;
		out_n += rr;

		return out_n;
	}

	/// ///////////////////////////成分構造体への代入
	static public Color set_col_no(Color col)
	{
		// Divides every channel of a 0–255 colour by 255, alpha included, so (255, 128, 0, 255)
		// becomes about (1, 0.502, 0, 1).
		col.a = col.a / 255f;
		col.r = col.r / 255f;
		col.g = col.g / 255f;
		col.b = col.b / 255f;

		return col;
	}
	/// <summary>
	/// Converts 0–255 RGBA to Unity's 0–1 range. For example, A 128 becomes about 0.502.
	/// </summary>
	static public Color set_col_no(float R, float G, float B, float A)
	{
		Color col;
		col = new Color();

		col = set_col_no (R, G, B);

		A /= 255f;

		col = new Color (col.r, col.g, col.b, A);

		return col;
	}
	/// <summary>
	/// Converts 0–255 RGB to a 0–1 Color; the Color constructor sets alpha to 1.
	/// </summary>
	static public Color set_col_no(float R, float G, float B)
	{
		Color n_col;

		n_col =  new Color (R/255f, G/255f, B/255f);
		return n_col;
	}




	static public bool syori_dic_check_pattan(string pattan_syori_name, GameObject obj, int obj_check = 1)
	{

		return true;
	}

	/////////////////////////////////////////////
	// チェック系
	/////////////////////////////////////////////
	static public bool chk_syori_move(string pic_name, string syori_name, string check_NO, GameObject obj = null, int obj_check = 0)
	{
		// 生存している PREFABをチェックする

		if (obj == null && obj_check == 1) 
		{
			// 入力ミス なのでもどる
			return false;
		}
		// Returns false when obj is null while obj_check is 1, when the picture or the syori_name
		// entry is missing, or when the stored check_NO differs from the caller's. A new request
		// stored under the same syori_name carries a new check_NO, so a running animation sees
		// false and stops.
		if (PictureOps.HasPicture (pic_name) == false) 
		{
			// データがない
			return false;
		}

		pic_cach chk;
		chk = pic_cach_list [pic_name];

		if (chk.data.syori_move.ContainsKey (syori_name) == false) 
		{
			// 処理が登録されていないので抜ける
			return false;
		}

		// Only the newest request under a given syori_name keeps a matching token.
		if (chk.data.syori_move[syori_name].check_NO != check_NO) 
		{
			// すでに次の処理が入ったので、戻る
			return false;
		}

		return true;
	}


	/////////////////////////////////////////////
	// 文字処理動き
	/////////////////////////////////////////////
	static public IEnumerator picture_syori(string pic_name, string syori_name)
	{
		// Animates one stored pic_syori entry over sec seconds, then calls PictureOps.stop_syori
		// for that syori_name. The same call runs when the picture or the entry is missing. When
		// chk_syori_move fails partway, the coroutine returns without calling stop_syori.
		if (PictureOps.HasPicture (pic_name) == false) 
		{
			// データがない
			PictureOps.stop_syori(pic_name, 0f, syori_name, "_通常");
			yield break;
		}

		pic_cach cach_data;
		cach_data = pic_cach_list [pic_name];

		if (cach_data.data.syori_move.ContainsKey (syori_name) == false) 
		{
			// 文字移動が登録されていないので抜ける
			PictureOps.stop_syori(pic_name, 0f, syori_name, "_通常");
			yield break;
		}

		pic_syori main_syori;
		// pic_syori is a struct, so this copy keeps the settings as they were at start, while the
		// token check below reads the live entry.
		main_syori = cach_data.data.syori_move [syori_name];
		string check_NO;
		check_NO = main_syori.check_NO;
		int kasoku_OK_flag;
		kasoku_OK_flag = main_syori.kasoku_OK_flag;


		GameObject obj;
		obj = cach_data.pic_obj;

		GameObject obj_child;
		obj_child = cach_data.pic_obj_childe;

		float itizi_type;
		float time_flame;
		float time_roop;
		float keisan_time;
		float time_roop_s;
		// time_flame is the duration and time_roop the elapsed time; their ratio becomes the
		// interpolation factor.
		time_flame = main_syori.sec;
		time_roop = 0;
		keisan_time = 0;
		time_roop_s = 0;

		string obj_oya_type;
		obj_oya_type = cach_data.obj_oya_type;

		string obj_type;
		obj_type = cach_data.obj_type;

		// itizi_type 1 animates the temporary layer and leaves the main values alone. Any other
		// value animates the main values. The result shown on screen is always the main value
		// combined with the temporary one.
		itizi_type = main_syori.itizi_type;


		// アクティブチェック
		if (chk_syori_move (pic_name, syori_name, check_NO, obj, 1) == false) 
		{
			// すでに次の処理が入ったので、戻る
			yield break;
		}

		// Set only by "＃color_a＃", so that branch writes alpha alone and the plain colour branch
		// writes RGB alone.
		int color_a_flag;
		color_a_flag = 0;

		Vector3 idou_goal;

		idou_goal = main_syori.idou_goal;

		Color color_main;
		Color color_goal;

		color_main = main_syori.col_main;
		color_goal = main_syori.col_goal;

		switch (main_syori.syori_type) 
		{
		/////////////////////////////////////////////
		// 移動
		/////////////////////////////////////////////
		
		case "＃idou＃":
			RectTransform trn;
			trn = cach_data.pic_obj_trans;
			Vector3 position;
			position = obj.GetComponent<RectTransform>().position;

			// Time is added before the factor is computed, so the first frame already moves. With
			// sec 0.5 and frames of 0.2, the factors are 0.4, 0.8 and 1.2; Vector3.Lerp clamps the
			// last to 1, and the loop ends at 0.6. With sec 0 the factor is infinite and clamps to
			// the goal.
			time_roop = time_roop_s;

			while (time_roop <= time_flame) 
			{
				time_roop += GameUtility.deltaTime(kasoku_OK_flag);

				if (chk_syori_move (pic_name, syori_name, check_NO) == false) 
				{
				// すでに次の処理が入ったので、戻る
					yield break;
				}


				Vector3 main_zahyou;
				Vector3 itizi_zahyou;

				// The displayed position is the main position plus the temporary offset, applied
				// to pic_obj_trans after this branch.
				keisan_time = time_roop / time_flame;
				/// ///////////////////////////

				if (itizi_type == 1) 
				{
				// 一時
					main_zahyou = pic_get.GetPosition(pic_name,-1,1,0f,0f);// 本体座標

					// In temporary mode the offset is interpolated and saved in pic_datas, while
					// the main position is read back unchanged from pic_get.
					itizi_zahyou = main_syori.idou_main;
					itizi_zahyou = Vector3.Lerp (itizi_zahyou, idou_goal, keisan_time);
					cach_data.data.x_itchizi = itizi_zahyou.x;
					cach_data.data.y_itchizi = itizi_zahyou.y;
					cach_data.data.z_itchizi = itizi_zahyou.z;
				}
				else 
				{
				// 通常
					itizi_zahyou = pic_get.GetPosition(pic_name,-1,2,0f,0f);//一時座標

					// In normal mode the main position is interpolated and stored, while the
					// temporary offset is read from pic_get, so both layers keep adding together.
					main_zahyou = main_syori.idou_main;
					main_zahyou = Vector3.Lerp (main_zahyou, idou_goal, keisan_time);

					// 文字機能で使用
					cach_data.data.x = main_zahyou.x;
					cach_data.data.y = main_zahyou.y;
					cach_data.data.z = main_zahyou.z;
				}

			// 位置を表示座標に設定
				trn.localPosition = main_zahyou + itizi_zahyou;
				/// ///////////////////////////
				yield return null; // 次のフレームまで待つ
			}

			break;
		/////////////////////////////////////////////
		// 単色
		/////////////////////////////////////////////
		case "＃color＃":
		// 処理継続
		case "＃color_a＃":
			// "＃color＃" falls through into this case, and the flag separates the two cases.
			if (main_syori.syori_type == "＃color_a＃") 
			{
				color_a_flag = 1;
			}

			GameObject obj_col;
			obj_col = cach_data.pic_obj_color_obj;
			Color main_col01;
			Color itizi_col01;
			Color set_col01;

			main_col01 = new Color();
			itizi_col01 = new Color();
			set_col01 = new Color();

			while (time_roop <= time_flame) 
			{
				time_roop += GameUtility.deltaTime(kasoku_OK_flag);

				if (chk_syori_move (pic_name, syori_name, check_NO) == false) 
				{
				// すでに次の処理が入ったので、戻る
					yield break;
				}

				string test;
				test = string.Empty;

				keisan_time = time_roop / time_flame;

				if (itizi_type == 1) 
				{
				// 一時
					main_col01 = pic_get.GetColor01(pic_name, 1); // そのまま

					// The interpolated colour is stored as 0–255 values, and the value used for
					// display is then read back through pic_get.GetColor01, so the stored value
					// and the displayed value agree.
					itizi_col01 = Color.Lerp (color_main, color_goal, keisan_time);
					if (color_a_flag == 1) 
					{
					// ｱﾙﾌｧ
						cach_data.data.color255_a_itchizi = itizi_col01.a*255f;
					}
					else
					{
					// 色
						cach_data.data.color255_r_itchizi = itizi_col01.r*255f;
						cach_data.data.color255_g_itchizi = itizi_col01.g*255f;
						cach_data.data.color255_b_itchizi = itizi_col01.b*255f;
					}

					// This mode's temporary colour is read back after storing; the main colour was
					// read unchanged earlier.
					itizi_col01 = pic_get.GetColor01(pic_name, 2); // 入れ替えの動きが出る。
				}
				else 
				{
				// 通常
					itizi_col01 = pic_get.GetColor01(pic_name, 2);
					main_col01 = Color.Lerp (color_main, color_goal, keisan_time);
					if (color_a_flag == 1) 
					{
					// ｱﾙﾌｧ
						cach_data.data.color255_a = main_col01.a*255f;
					}
					else
					{
					// 色
					cach_data.data.color255_r = main_col01.r*255f;
					cach_data.data.color255_g = main_col01.g*255f;
					cach_data.data.color255_b = main_col01.b*255f;
					}

					main_col01 = pic_get.GetColor01(pic_name, 1);
				}

				// Color addition is per channel, so the main colour and the temporary colour add
				// together in the displayed colour.
				set_col01 = main_col01 + itizi_col01;
				/// ///////////////////////////
				switch (cach_data.obj_type) {
				// obj_type picks the component to tint: SpriteRenderer, UI Image or UI Text on
				// pic_obj_color_obj.
				case "sprite_type":
						// レイヤー
						SpriteRenderer sp_chk;
					sp_chk = obj_col.GetComponent<SpriteRenderer>();


					sp_chk.color = set_col01;
					break;
				case "image_type":
						// レイヤー
						Image im_col;
						im_col = obj_col.GetComponent<Image>();

					im_col.color = set_col01;
					break;
				case "text_type":
						// レイヤー
						Text te_col;
						te_col = obj_col.GetComponent<Text>();

					te_col.color = set_col01;
					break;
				}
				yield return null; // 次のフレームまで待つ

			}
			break;

		/////////////////////////////////////////////
		// 倍率
		/////////////////////////////////////////////
		case "＃bairitu＃":
			// 倍率

			while (time_roop <= time_flame) 
			{
				// Same timing as the move branch. The scale values are stored in pic_datas, and
				// the applied scale is read back through pic_get.bairitu01.
				time_roop += GameUtility.deltaTime(kasoku_OK_flag);

				if (chk_syori_move (pic_name, syori_name, check_NO) == false) 
				{
				// すでに次の処理が入ったので、戻る
					yield break;
				}

				keisan_time = time_roop / time_flame;
				string test;
				test = string.Empty;

				Vector3 main_bairitu;
				Vector3 itizi_bairitu;

				if (itizi_type == 1) 
				{
				// 一時
					main_bairitu = pic_get.bairitu100(pic_name, 1);
					itizi_bairitu = main_syori.idou_main;
					itizi_bairitu = Vector3.Lerp (itizi_bairitu, idou_goal, keisan_time);

					cach_data.data.bairitu_x_itchizi = itizi_bairitu.x;
					cach_data.data.bairitu_y_itchizi = itizi_bairitu.y;
				}
				else 
				{
				// 通常
					itizi_bairitu = pic_get.bairitu100(pic_name, 2);

					main_bairitu = main_syori.idou_main;
					main_bairitu = Vector3.Lerp (main_bairitu, idou_goal, keisan_time);
					cach_data.data.bairitu_x = main_bairitu.x;
					cach_data.data.bairitu_y = main_bairitu.y;
				}

			// 拡大縮小
			switch (obj_oya_type) 
			{
				case "waku_type":
					GameObject obj_bai;



					obj_bai = cach_data.pic_obj_childe;

					// WAKU用のもので、リサイズしながら拡大
					SpriteRenderer SpriteRenderer;
					SpriteRenderer = obj_bai.GetComponent<SpriteRenderer>();

					// ここで先にリサイズ用のスケール価に入る
					Transform scale_cng;
					scale_cng = obj_bai.GetComponent<Transform>();

					// やりたいのは、リサイズ変更で倍率を変換すること。
					Vector2 syukusho;
					// Frames are resized instead of scaled, so their edges are not stretched.
					syukusho = pic_get.bairitu01(pic_name, 0);

					// ここで、ローカルスケールって数値とここでの倍率をかけて、この倍率で割る
					syukusho.x = syukusho.x  / scale_cng.localScale.x * 100;
					syukusho.y = syukusho.y  / scale_cng.localScale.y * 100;


					SpriteRenderer.size = syukusho ;

					// The pivot is applied again with the saved pivot_type, so the chosen corner
					// stays fixed while the frame grows.
					ch_pivot(pic_name, cach_data.pivot_type);

					// テキストワク用を表示
					break;
				default:
					/// ///////////////////////////
					cach_data.pic_obj_scale.localScale = pic_get.bairitu01(pic_name, 0);
					break;
			}
				/// ///////////////////////////
				yield return null; // 次のフレームまで待つ
			}
			break;

		/////////////////////////////////////////////
		// 角度
		/////////////////////////////////////////////
		case "＃kakudo＃":
			// Rotation is applied to pic_obj_rote, which is the root object or, for a character
			// part, its joint.
			obj = cach_data.pic_obj_rote;

			RectTransform trn_rol;
			trn_rol = obj.GetComponent<RectTransform>();

			Vector3 set_main;
			Vector3 set_goal;
			Vector3 lerp_goal;

			set_main = main_syori.idou_main;
			set_goal = main_syori.idou_goal;

			time_roop = time_roop_s;

			while (time_roop <= time_flame) 
			{
				time_roop += GameUtility.deltaTime(kasoku_OK_flag);

				if (chk_syori_move (pic_name, syori_name, check_NO) == false) 
				{
					// すでに次の処理が入ったので、戻る
					yield break;
				}

				keisan_time = time_roop / time_flame;

			/// ///////////////////////////変数送付用
				lerp_goal = Vector3.Lerp(set_main, set_goal, keisan_time);

				if(itizi_type == 1)
				{
					cach_data.data.rol_x_itchizi = lerp_goal.x;
					cach_data.data.rol_y_itchizi = lerp_goal.y;
					cach_data.data.rol_z_itchizi = lerp_goal.z;
				}
				else
				{

					// The rotation shown on screen is built by pic_get.rol_quate from the stored
					// values, so both layers count.
					cach_data.data.RotationX = lerp_goal.x;
					cach_data.data.RotationY = lerp_goal.y;
					cach_data.data.RotationZ = lerp_goal.z;
				}


			/// ///////////////////////////本体 角度設定
				trn_rol.localRotation = pic_get.rol_quate(pic_name, 0);
				/// ///////////////////////////
			yield return null; // 次のフレームまで待つ
			}
		
			break;
		}

		// 処理モードの解除
		/// ///////////////////////////
		// 動かした後文字機能管理をリセットしていく
		PictureOps.stop_syori(pic_name, 0f, syori_name, "_通常");
	}


	// 以下、パットン移動
	static public IEnumerator pattern_syori(string syori_name)
	{
		// パットン処理を登録
		DebugLog.Log ("", 1);


		// The pattern entry and its base picture are read by key, and a missing syori_name or
		// cash_iti throws KeyNotFoundException.
		pic_syori_pattan main_syori;
		main_syori = syori_list_pattan[syori_name];

		pic_cach cach_data;
		cach_data = pic_cach_list [main_syori.cash_iti]; // 基礎になる処理


		GameObject obj;
		obj = cach_data.pic_obj;

		GameObject obj_child;
		obj_child = cach_data.pic_obj_childe;

		int x_no;
		int y_no;
		x_no = 1;
		y_no = 1;



		float pattern_whit_roop;

		pattern_whit_roop = 10;

		int list_max;

		list_max = 0;


		while (true) 
		{
			yield return null; // 次のフレームまで待つ
		}

		yield break;
	}

	/// <summary>
	/// Shows the bar prefab on its own Canvas. It registers the Slider child as the drawable part
	/// and sets the left and right labels from hidari and migi. The embedded frame sprite gets the
	/// same sorting order so that it stays on the bar's layer. Any same-named entry is replaced as
	/// in the other print routines.
	/// </summary>
	static public void print_bar(string pic_name, int layer_no, string hidari = "低", string migi = "高")
	{
		/////////////////////////////////////////////
		// テキストキャンバスプリント
		/////////////////////////////////////////////
		string prefabs_name;
		// The prefab path is built the same way, but no file name or path is stored for the bar.
		prefabs_name = "" + GameConstants.pre_path + "bar";

		GameObject prefabs;
		prefabs = Resources.Load(prefabs_name) as GameObject;

		int firu_x, firu_y, firu_z;

		firu_x = 0;
		firu_y = 0;
		firu_z = 0;
		Vector3 firu;
		firu = new Vector3(firu_x, firu_y, firu_z);
		GameObject c_obj;
		c_obj = Instantiate(prefabs, firu, Quaternion.identity);
		c_obj.name = pic_name;


		Canvas root_script;
		root_script = c_obj.GetComponent<Canvas>();

		root_script.sortingOrder = layer_no;


		GameObject c_obj_ko;
		// The "Slider" child becomes pic_obj_childe and the colour target.
		c_obj_ko = c_obj.transform.Find("Slider").gameObject;


		pic_cach this_pic;
		this_pic = new pic_cach();
		this_pic.pic_name = pic_name;
		this_pic.pic_obj = c_obj;
		this_pic.pic_obj_childe = c_obj_ko;
		this_pic.obj_oya_type = "canvas_type";
		this_pic.obj_type = "image_type";
		this_pic.obj_print_type = "image";
		this_pic.pic_obj_trans	= c_obj.GetComponent<RectTransform>() ;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_scale	= this_pic.pic_obj_trans;// 拡大縮小機能追加
		this_pic.pic_obj_color_obj	= c_obj_ko;// objオブジェクトのトランスフォーム
		this_pic.pic_obj_rote	= c_obj;// 回転オブジェクト

		this_pic.data = c_obj.GetComponent<pic_datas>();
		this_pic.data.obj_c = c_obj_ko;

			// 現在値
		this_pic.data.color255_a = 255;
		this_pic.data.color255_r = 255;
		this_pic.data.color255_g = 255;
		this_pic.data.color255_b = 255;
		this_pic.data.layer_no = layer_no;
		this_pic.data.pivot = 0; // 画像も絵をでかしていちにあわす判定にするため

		this_pic.data.bairitu_x = 100;
		this_pic.data.bairitu_y = 100;


		// 左右のラベル
		GameObject parents_ko;
		// The label children are found by fixed names in the prefab, and a missing child throws on
		// .gameObject.
		parents_ko = c_obj.transform.Find("Text_hidari").gameObject;

		Text e_wakuu;
		e_wakuu = parents_ko.GetComponent<Text>();

		e_wakuu.text = hidari;
		parents_ko = c_obj.transform.Find("Text_migi").gameObject;

		e_wakuu = parents_ko.GetComponent<Text>();

		e_wakuu.text = migi;

		// 2つのテキストの枠要素

		GameObject waku;
		// The frame is nested one level deeper, at text_waku/Sprite.
		waku = c_obj.transform.Find("text_waku").gameObject;
		GameObject sp_ko;
		sp_ko = waku.transform.Find("Sprite").gameObject;
		SpriteRenderer SpriteRenderer;
		SpriteRenderer = sp_ko.GetComponent<SpriteRenderer>();


		// The frame's sprite would otherwise keep its prefab order, separate from the Canvas order
		// set above.
		SpriteRenderer.sortingOrder = layer_no;
		//////////////////////////////////////////////////////
		// 辞書配列に追加
		if (pic_cach_list.ContainsKey (pic_name) == true) 
		{
			// すでにその名前は登録されてので、削除
			del_picture (pic_name);
		}

		// 検索用　セーブロード時のため辞書型宣言
		pic_cach_list.Add(pic_name,this_pic);
	} // プリント終了




	/// <summary>
	/// Rebuilds a "text_type" entry's child as four ChText objects. Each one has one more leading
	/// line break than the one before, so when all sit at the same local origin their text appears
	/// on successive lines. Unknown names and other types are ignored.
	/// </summary>
	static public void ch_text_img(string pic_name, string text)
	{
		// 指定の画像に、文字を変換する
		if (pic_cach_list.ContainsKey (pic_name) == false) 
		{
			// なかったので、その命令は受けてはダメ
			return;
		}
		// 画像　以外は受け付けない
		if (pic_cach_list [pic_name].obj_type != "text_type") 
		{
			// なかったので、その命令は受けてはダメ
			return;
		}
		GameObject c_obj_ko;
		c_obj_ko = pic_cach_list[pic_name].pic_obj_childe;

		// 子供のテクストをすべて削除
		foreach (Transform child in c_obj_ko.transform) 
		{
			// Destroy takes effect at the end of the frame, so the old children still exist while
			// the new ones are added.
			Destroy (child.gameObject);
		}

		var st_data = "";

		string name;

		name = "etetetet";

		int tate_n;
		tate_n = 0;

		int amarinn;
		amarinn = 0;

		while (true) 
		{
			// tate_n runs from 0 to 3, so four children are built.
			if (tate_n > 3) {
				break;
			}
			st_data = "aaaaaaatts";

			// The number of leading "\r\n" breaks equals the row index: 0 for the first child, 3
			// for the last.
			amarinn = tate_n;
			for (int i = 0; i < amarinn; ++i) 
			{
				st_data = "\r\n" + st_data;
			}


			///////////


			int firu_x, firu_y, firu_z;

			firu_x = 0;
			firu_y = 0;
			firu_z = 0;
			Vector3 firu;
			firu = new Vector3(firu_x, firu_y, firu_z);
			string prefabs_name;
			prefabs_name = "" + GameConstants.pre_path + pre_text_name_child;

			GameObject prefabs;
			prefabs = Resources.Load(prefabs_name) as GameObject;
			GameObject c_obj;
			c_obj = Instantiate(prefabs, firu, Quaternion.identity);
			c_obj.name = name + "_" + tate_n;
			// SetParent keeps the world position by default; the localPosition assignment below
			// then puts each child at the parent's origin.
			c_obj.transform.SetParent(c_obj_ko.transform);

			// 文字サイズ
			c_obj.GetComponent<Text>().fontSize = 20;
			// 文章
			c_obj.GetComponent<Text>().text = st_data;

			// objの大きさ変換
			Text txt = c_obj.GetComponent<Text>();
			txt.rectTransform.sizeDelta = new Vector2(txt.preferredWidth, txt.rectTransform.sizeDelta.y);
			txt.rectTransform.sizeDelta = new Vector2(txt.preferredWidth, txt.preferredHeight);


			RectTransform ts;

			ts = c_obj.GetComponent<RectTransform>();

			// All children share the origin, and only their leading line breaks separate the rows.
			ts.localPosition = firu;

			/// ///////////

			tate_n++;
		} // while回る
	} // 文字のみの処理は、アルファテキストと同時処理になる。


	/// <summary>
	/// Builds a check token from the current time with milliseconds. For a registered picture it
	/// appends "＿R" and the picture's request counter. The counter lives in the shared pic_datas
	/// component, so the increment persists, and two tokens made in the same millisecond for that
	/// picture still differ.
	/// </summary>
	static public string get_syori_move_check(string pic_name = "")
	{
		// 同時間に処理をする場合 突き合わせのIDを作成
		string out_na;
		out_na = string.Empty;

		// "hh" is the 12-hour clock, so morning and evening times give the same digits apart from
		// the date.
		out_na += System.DateTime.Now.ToString("yyyy_MM_dd＿hh_mm_ss＿fff");

		if (PictureOps.HasPicture (pic_name) == true) 
		{
			pic_cach El;
			El = pic_cach_list [pic_name];

			pic_datas El_data;
			El_data = El.data;

			El_data.syori_move_yoyaku_renban++;

			// The counter wraps once it passes 90000: 90000 becomes 90001 and is then reset to 0,
			// so that token ends in "＿R0".
			if(El_data.syori_move_yoyaku_renban > 90000)
			{
				El_data.syori_move_yoyaku_renban = 0;
			}
			out_na += "＿R" + El_data.syori_move_yoyaku_renban;

		}



		return out_na;
	}
	/// <summary>
	/// Adds a suffix to a request title by mode: 1 gives "_一時", 2 gives "_move", and any other
	/// value gives "_通常", the suffix picture_syori passes to stop_syori.
	/// </summary>
	static public string get_syori_move_title(string syori_move_title, int itizi_type = 0)
	{
		// 時間処理予約用　タイトル取得

		if (itizi_type == 1) 
		{
			// 一時
			syori_move_title += "_一時";
		}
		else if (itizi_type == 2) 
		{
			// 移動専用
			syori_move_title += "_move";

		} 
		else 
		{
			// 通常
			syori_move_title += "_通常";
		}

		return syori_move_title;
	}
	/// <summary>
	/// Stores syori_move_check under syori_move_title in the picture's pic_datas. yoyaku_flag 2
	/// writes to syori_move_delete, and any other value writes to syori_move_yoyaku. An existing
	/// key is overwritten, and unknown pictures are ignored.
	/// </summary>
	static public void set_syori_move_yoyaku(string pic_name, string syori_move_title, string syori_move_check, int yoyaku_flag)
	{
		// 時間処理予約用

		if (PictureOps.HasPicture (pic_name) == false) 
		{
			// なかったので、戻る
			return;
		}


		pic_cach El;
		El = pic_cach_list [pic_name];

		pic_datas El_data;
		El_data = El.data;

		// Both dictionaries belong to the shared pic_datas component, so no write-back to
		// pic_cach_list is needed.
		if (yoyaku_flag == 2) 
		{
			// del
			if (El_data.syori_move_delete.ContainsKey (syori_move_title) == true) 
			{
				// チェック用変数
				El_data.syori_move_delete [syori_move_title] = syori_move_check;
			} 
			else 
			{
				// チェック用変数
				El_data.syori_move_delete.Add (syori_move_title, syori_move_check);
			}
		} 
		else 
		{
			// それ以外
			if (El_data.syori_move_yoyaku.ContainsKey (syori_move_title) == true) 
			{
				// チェック用変数
				El_data.syori_move_yoyaku [syori_move_title] = syori_move_check;
			} 
			else 
			{
				// チェック用変数
				El_data.syori_move_yoyaku.Add (syori_move_title, syori_move_check);
			}
		}
	}
}
