/*
 * Boots the game from a MonoBehaviour. Start registers this component as the host for static
 * coroutines, loads key, save and escape data, and starts the debug overlays, then starts the
 * title loop in play_archer. play_archer restores saved settings, shows a title menu in a loop and
 * runs the chosen script, load screen, gallery, options or quit prompt. If any startup step
 * throws, the exception is logged and the title loop never starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

/// <summary>
/// ゲーム開始用のスクリプトです
/// </summary>
public class start_sc : MonoBehaviour {


	/// <summary>
	/// スタートメソッド
	/// </summary>
	void Start () {

		try {
			// Static helpers such as sound.DeleteSound and sound.feedin start their coroutines on
			// main_mono, so it must be set before any of them run.
			TextFormatter.main_mono = this;
			TextFormatter.DebugBehaviour = this;
			file_cont.RIHNdae();


			//音楽一覧を先に登録しておく
			sound.set_music();

			//key設定の読み込み
			key_get_groval.key_set();

			//セーブフォルダ作成
			SaveData.ch_save_folder();

			//エスケープ用リストを作成しておく
			file_cont.escape_data_set();

			//開始メソッドの呼び出し
			StartCoroutine(main_start (10));

			//セーブファイルデータ作成
			GameDatabase.DB_ALL_GET_ODSTART();
			
		} catch (System.Exception ex) {
			Debug.Log(ex.ToString());
			return;
		}

		// Reached only when every step above succeeded, because the catch returns.
		StartCoroutine (play_archer ());
	}

	void OnApplicationQuit()
	{
		UnityEngine.Debug.Log("ゲームが終了しました");
	}

	/// <summary>
	/// 開始時のメソッドです
	/// </summary>
	IEnumerator main_start (int a)
	{
		// maus_point and now_time_print loop every frame for the life of this component;
		// main_start itself waits for DebugLog.stariting_msg before logging.
		StartCoroutine(maus_point());
		StartCoroutine(now_time_print());
		StartCoroutine(DebugLog.deb_printi_iee());

		yield return DebugLog.stariting_msg();

		Debug.Log("ゲーム開始");
	}

	public static IEnumerator play_archer ()
	{
		file_cont.CHECK_FOLDER("./save_data/", 1);

		// Each setting is read only if its key exists, so the defaults in save_g and SaveData stay
		// in place on a first run.
		if (PlayerPrefs.HasKey("mozi_sokudo")) {
			SaveData.play_text_sokudo = PlayerPrefs.GetFloat("mozi_sokudo");
		}
		if (PlayerPrefs.HasKey("volume_se")) {
			save_g.volume_se = PlayerPrefs.GetFloat("volume_se");
		}
		if (PlayerPrefs.HasKey("volume_voice")) {
			save_g.volume_voice = PlayerPrefs.GetFloat("volume_voice");
		}
		if (PlayerPrefs.HasKey("volume_bgm")) {
			save_g.volume_bgm = PlayerPrefs.GetFloat("volume_bgm");
		}


		if (PlayerPrefs.HasKey("mozi_okuri_flag")) {
			save_g.play_text_auto_mozi = PlayerPrefs.GetInt("mozi_okuri_flag");
		}


		dorrow.pic_dorrow_set zukai_set = new dorrow.pic_dorrow_set();
		zukai_set = dorrow.dorrow_set(zukai_set);
		zukai_set.x = 0f;
		zukai_set.y = 600f;
		zukai_set.size_x = 800f;
		zukai_set.size_y = 600f;

		zukai_set.pivot = 1;
		zukai_set.box_test_col = 1;
		string roop_pic_name = "ウラピクチャー";
		int roop_layer_no = -100;
		// An 800 by 600 box on layer -100, which puts it behind the menu pictures.
		dorrow.pic_box(roop_pic_name,zukai_set,roop_layer_no,10);
		PictureOps.color(roop_pic_name, 70f, 70f, 70f, 0f, 0f, 0, string.Empty);
		PictureOps.alpha(roop_pic_name, 255f, 0f, 0f, 0, string.Empty);


		// Starts at -1 so the first RunMenu call gets 0. It is declared before re_load, so
		// returning from the gallery keeps the count going.
		int rerolad = -1;
		re_load:;

		// With a time of 0, these fades silence current music and voice within a frame. PlayBgm
		// with no name then replaces the "BGMプレイヤー" entry regardless.
		sound.feedout("BGMプレイヤー",0);
		sound.feedout("基本音声",0);
		string sound_path = "Hollow_Charm";
		sound.PlayBgm(sound_path);


		while (true) {
			play_text.load_file_path = string.Empty;
			SaveData.play_text_skip = 0;

			// The menu is rebuilt on every pass, and each item's kettei string is what the switch
			// below compares with data.Result.
			op_sentaku data = new op_sentaku();
			data.sentaku_pic_name_kiso = "画面Ａ";
			data.main_koumoku_y = 10;
			data.syoki_sentaku_naiyou = string.Empty;
			data.main_koumoku_x = 1;
			data.main_koumoku_y = 7;
			data.test_box = 0;
			data.print_setumei_flag = 0;
			

			if (PlayerPrefs.HasKey("cg_flag")) {
				save_g.cg_flag = PlayerPrefs.GetString("cg_flag");
			}
			

			

			op_sentaku.senn_naiyou naiyou_ko;

			naiyou_ko = data.CreateItem();
			naiyou_ko.kettei = "チャプター1";
			naiyou_ko.Display = "予告：記録の残滓";
			naiyou_ko.setumei = string.Empty;
			naiyou_ko.purint_type = string.Empty;
			data.sentaku_list.Add(naiyou_ko);

			naiyou_ko = data.CreateItem();
			naiyou_ko.kettei = "ロード";
			naiyou_ko.Display = "ロード";
			naiyou_ko.setumei = string.Empty;
			naiyou_ko.purint_type = string.Empty;
			data.sentaku_list.Add(naiyou_ko);

			naiyou_ko = data.CreateItem();
			naiyou_ko.kettei = "閲覧室";
			naiyou_ko.Display = "閲覧室";
			naiyou_ko.setumei = string.Empty;
			naiyou_ko.purint_type = string.Empty;
			data.sentaku_list.Add(naiyou_ko);

			naiyou_ko = data.CreateItem();
			naiyou_ko.kettei = "オプション";
			naiyou_ko.Display = "オプション";
			naiyou_ko.setumei = string.Empty;
			naiyou_ko.purint_type = string.Empty;
			data.sentaku_list.Add(naiyou_ko);

			naiyou_ko = data.CreateItem();
			naiyou_ko.kettei = "ゲーム終了";
			naiyou_ko.Display = "ゲーム終了";
			naiyou_ko.setumei = string.Empty;
			naiyou_ko.purint_type = string.Empty;
			data.sentaku_list.Add(naiyou_ko);

			
			yield return null;
			rerolad ++;
			data.Result = string.Empty;

			yield return data.RunMenu(rerolad);


			if(PictureOps.HasPicture("暗幕____")){
				pic_effect.anmaku_end(1, 0,0,1);
				yield return WaitUtility.WaitSeconds(0, 1, 1);
			}

			DebugLog.Log(string.Format("最終結果{0}", data.Result),1);
			string pale_at = string.Empty;
			int claer_flag = 0;

			switch (data.Result) {
				case "チャプター1":

				pale_at = play_text.text_path + "アーチャー_体験版.txt";
				claer_flag = 1;

				break;
				case "ロード":

				adv_save a_me_load = new adv_save();
				yield return a_me_load.RunSaveMenu(1);

				if (a_me_load.Result != "キャンセル") {
					//ロードしたい時
					string load_file_key = a_me_load.Result;


					// Only an existing save file is read. Its data must contain both keys used
					// below, and the saved skip count goes to SaveData.play_text_skip.
					if (file_cont.CHECK_FILE (load_file_key) == true) {
					//ファイルがある時


						string load_data = SaveData.load_syori (load_file_key);

						Dictionary<string, string> load_det = new Dictionary<string, string> ();
						load_det = SaveData.get_deta_dic (load_data);

						play_text.load_file_path = load_det["現在読み込みファイル"];
						SaveData.play_text_skip = StringUtil.str_int(load_det["現在スキップ"]);

						pale_at = play_text.load_file_path;
					}
				}
				break;
				case "閲覧室":
				adv_cg_check aaaa  = new adv_cg_check();
				yield return aaaa.cg_menu();
					
				// Jumps back to before the music restarts, so leaving the gallery replays the
				// title music.
				goto re_load;
				case "オプション":

				adv_menu a_me2 = new adv_menu();
				yield return a_me2.RunMenu(1);
				break;
				case "ゲーム終了":

					
				yield return sentakusi.yes_no("ゲームを終了しますか？");



				DebugLog.Log(string.Format("{0}", sentakusi.yes_no_kekka),1);



				if(sentakusi.yes_no_kekka == "はい") {
					
					Application.Quit();
				}
				break;
				default:
				pale_at = string.Empty;
				break;
			}



			// Only the chapter choice and a successful load set pale_at. Options, a declined quit
			// or a cancelled load show the menu again.
			if (pale_at != string.Empty) {
				play_text.load_file_path = pale_at;
				yield return play_text.RunText (-11111);

				pic_effect.anmaku(0, 3f, 0f, 1);
				yield return WaitUtility.WaitSeconds(3, 1, 1);

			play_text.del_allpic(0);

				// After a run that was not forcibly ended, the flag is appended to cg_flag and
				// saved when StringUtil.check returns false. A loaded game leaves claer_flag at 0,
				// so it adds "＿0".
				if(play_text.kyousei_end_flag == 0 && (StringUtil.check(save_g.cg_flag, string.Empty + claer_flag)==false)){
					save_g.cg_flag = save_g.cg_flag + string.Format("＿{0}",claer_flag);
					PlayerPrefs.SetString("cg_flag", save_g.cg_flag);
				}

				
			} else {
				yield return null;
			}
		}//whileここまで

	}

	IEnumerator maus_point()
	{
		string pic_name = "座標表示用";

		picture.text_print(pic_name, string.Empty, 1000);
		picture.ch_pivot(pic_name, 3);
		PictureOps.Move(pic_name, 800f, 0f, 0f, 0,0,0,string.Empty);
		picture.ch_text(pic_name, "XXXX");
		PictureOps.set_layer(pic_name, 120000,0);



		picture.pic_cach_list[pic_name].data.devac_pic_flag = 1;


		while(true){
			Vector3 zahyou = GameUtility.mouse_zahyou();
			// Redrawn every frame for as long as this component lives.
			picture.ch_text(pic_name,string.Format("{0},{1}",zahyou.x,zahyou.y));

			yield return null;
		}
	}

	IEnumerator now_time_print ()
	{
		string pic_name = "経過時間表示用";

		picture.text_print(pic_name, string.Empty, 1000);
		picture.ch_pivot(pic_name, 3);
		PictureOps.Move(pic_name, 800f, 25f, 0f, 0,0,0,string.Empty);
		picture.ch_text(pic_name, "XXXX");
		PictureOps.set_layer(pic_name, 120000,0);



		picture.pic_cach_list[pic_name].data.devac_pic_flag = 1;


		string text = string.Empty;
		DebugLog.now_time = 0f;
		while(true){
			// Accumulates GameUtility.deltaTime into DebugLog.now_time and shows it with two
			// decimals, e.g. 12.3456 shows as "12.35".
			DebugLog.now_time = DebugLog.now_time + GameUtility.deltaTime();
			float keisan = DebugLog.now_time * 100f;
			text = string.Format("{0:f2}",DebugLog.now_time);
			picture.ch_text(pic_name,text);

			yield return null;
		}
	}
}
