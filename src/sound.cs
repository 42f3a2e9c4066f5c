/*
 * Plays music, sound effects and voices by creating one GameObject per sound and registering it in
 * the static sound_cach_list under a name. Later calls use that name to change the volume, fade,
 * pause or delete the sound. Starting a sound under a name already in use deletes the old one
 * first. A delayed delete runs as a coroutine on TextFormatter.main_mono and is guarded by a
 * stamp, so it leaves a newer sound alone. Fades are guarded by a per-entry token, so a newer fade
 * or a plain volume_ch call stops an older fade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using E7.Introloop;

public class sound {
	public static string sound_path = "music/";
	public static string se_path = "se/";
	public static string voice_path = "voice/";


	public static Dictionary<string, string> music_files = new Dictionary<string, string>();
	public static Dictionary<string, string> se_files = new Dictionary<string, string>();

	public static float onryou = 0.05f;
	/// <summary>
	/// One registered sound. Plain AudioSource sounds use audio, while Introloop music (type_intro
	/// 1) uses clip and the four sources in roop_audio_list, so the volume and pause code branches
	/// on type_intro.
	/// </summary>
	public class sound_cach
	{
		public GameObject sound_obj;//sound_名前で処理
		public string file_name = string.Empty;//サウンドで使われてるファイル
		public string file_path = string.Empty;//サウンドで使われてる位置
		public AudioSource audio;//サウンド本体
		public int roop_flag;//エンドレスループかどうか
		/// <summary>
		/// Stamp from del_timer, set by DeleteSound; a delayed deletion proceeds only while this
		/// still equals the stamp it carries.
		/// </summary>
		public string delete_times = string.Empty;

		public int type;//0=bgm、1=se、2=voice
		public int type_intro;//0=普通、1=introloop式で途中ループ終わり
		public IntroloopAudio clip;
		public List<AudioSource> roop_audio_list = new List<AudioSource>();//introloop用のオーディオソース２つを入れる
		public float volume;//ボリュームデータ

		/// <summary>
		/// A running fade continues only while this equals the token it stored here.
		/// </summary>
		public string feed_NO = string.Empty;//フェードのアクセス番号
	}

	private AudioSource audioSource;
	/// <summary>
	/// The volume, fade, pause and delete calls look sounds up here by name and return without
	/// effect when the name is unknown.
	/// </summary>
	public static Dictionary<string, sound_cach> sound_cach_list = new Dictionary<string, sound_cach>();
	public static AudioSource test_g_souce;
	public static AudioSource test_g_souce_delay;
	public static double roop_start_time;

	/// <summary>
	/// Plays looping music through Introloop and returns the registered name. If an exception
	/// occurs, it is logged, the name is still returned and no entry is registered.
	/// </summary>
	public static string PlayBgm(string sound_loop_path, string sound_name = "")
	{
		try {
			//音楽プレイヤーを作る
			if (sound_name == string.Empty) {
				sound_name = "BGMプレイヤー";
			}

			if (sound_cach_list.ContainsKey(sound_name)) {
				DeleteSound(sound_name);
			}

			sound_cach sc = new sound_cach();

			// A path containing a dot is passed through kirdasi_front, and a path with no '/' is
			// placed under sound_path, so a bare name loads from the music folder.
			if (StringUtil.check(sound_loop_path, ".")) {
				sound_loop_path = StringUtil.kirdasi_front(sound_loop_path, ".", 0, 0);
			}
			if (!StringUtil.check(sound_loop_path, "/")) {
				sound_loop_path = sound_path + sound_loop_path;
			}

			string loop_prefab = StringUtil.kirdasi_front(sound_loop_path, "/", 1, 1);
			loop_prefab = loop_prefab + "/";

			IntroloopAudio GameIntroAudio = Resources.Load(sound_loop_path, typeof(IntroloopAudio)) as IntroloopAudio;

			// When the intro boundary is not before the looping boundary, the plain clip is loaded
			// by name under the loop_prefab prefix. Its length becomes the looping boundary, so
			// the loop runs to the end of the clip.
			if (GameIntroAudio.introBoundary >= GameIntroAudio.loopingBoundary) {
				//ループ終了時間がないor、開始より短い場合……
				string len_path_name = loop_prefab;
				len_path_name += GameIntroAudio.audioClip.name;
				AudioClip len_audio = Resources.Load(len_path_name) as AudioClip;
				GameIntroAudio.loopingBoundary = (double)len_audio.length;
			}

			GameIntroAudio.Volume = save_g.volume_bgm;
			sc.volume = GameIntroAudio.Volume;

			GameObject SoundPlayer = new GameObject("SoundPlayer");
			SoundPlayer.name = sound_name;
			sc.sound_obj = SoundPlayer;

			IntroloopPlayer introloopPlayer = SoundPlayer.AddComponent<IntroloopPlayer>();
			introloopPlayer.SetStaticInstance();
			introloopPlayer.Set2DSpatialBlend();

			introloopPlayer.Play(GameIntroAudio);
			sc.clip = GameIntroAudio;


			// Introloop plays through two tracks of two sources each, and all four are kept so
			// that volume and pause reach every one. A missing child makes .gameObject throw; the
			// catch then logs it before the entry is added.
			GameObject MusicTrack = SoundPlayer.transform.Find("Music Track 1").gameObject;
			GameObject Source = MusicTrack.transform.Find("Source1").gameObject;
			AudioSource audiosource = Source.GetComponent<AudioSource>();
			audiosource.volume = GameIntroAudio.Volume;
			sc.roop_audio_list.Add(audiosource);//調整用に保存しとく

			Source = MusicTrack.transform.Find("Source2").gameObject;
			audiosource = Source.GetComponent<AudioSource>();
			audiosource.volume = GameIntroAudio.Volume;
			sc.roop_audio_list.Add(audiosource);


			MusicTrack = SoundPlayer.transform.Find("Music Track 2").gameObject;
			Source = MusicTrack.transform.Find("Source1").gameObject;
			audiosource = Source.GetComponent<AudioSource>();
			audiosource.volume = GameIntroAudio.Volume;
			sc.roop_audio_list.Add(audiosource);

			Source = MusicTrack.transform.Find("Source2").gameObject;
			audiosource = Source.GetComponent<AudioSource>();
			audiosource.volume = GameIntroAudio.Volume;
			sc.roop_audio_list.Add(audiosource);

			//introloop
			sc.type_intro = 1;

			//BGM識別用
			sc.type = 0;

			sound_cach_list.Add(sound_name, sc);
		} catch (Exception ex) {
			DebugLog.Log(string.Format("(<color=red>{0}</color>) ",ex.ToString()),1);
		}
		return sound_name;
	}

	/// <summary>
	/// Sets every registered sound of one type (0 music, 1 SE, 2 voice) to the given volume; a
	/// negative volume means the saved global volume for that type. Only fields of the stored
	/// objects change, so writing them inside the foreach does not alter the dictionary itself.
	/// </summary>
	public static void volume_ch_all(float volume = -1f,int type = 0)
	{
		if (volume < 0f) {
			volume = get_groval_vol(type);
		}

		foreach (KeyValuePair<string, sound_cach> kvp in sound.sound_cach_list)
		{
			if (sound.sound_cach_list[kvp.Key].type == 1) {
				if (type == 1) {
					sound.sound_cach_list[kvp.Key].audio.volume = volume;
					sound.sound_cach_list[kvp.Key].volume = volume;
				}
			} else if (sound.sound_cach_list[kvp.Key].type == 2) {
				if (type == 2) {
					sound.sound_cach_list[kvp.Key].audio.volume = volume;
					sound.sound_cach_list[kvp.Key].volume = volume;
				}
			} else {
				if(type == 0){//BMG型
					sound_cach sc = sound.sound_cach_list[kvp.Key];
					if (sc.type_intro == 1) {
						for (int i = 0; i < sc.roop_audio_list.Count; i++) {
							sc.roop_audio_list[i].volume = volume;
						}
						sc.clip.Volume = volume;
					} else {
						sc.audio.volume = volume;
					}
					sc.volume = volume;
				}
			}
		}

	}

	/// <summary>
	/// Sets one sound's volume and stores feed_no as its fade token. The empty default ends any
	/// fade running on the sound, while feed_volume passes its own token so the fade keeps going.
	/// </summary>
	public static void volume_ch(string sound_name, float volume = -1f,string feed_no = "")
	{
		if (!sound_cach_list.ContainsKey(sound_name)) {
			return;
		}

		sound_cach sc = sound_cach_list[sound_name];
		if (volume < 0f) {
			volume = get_groval_vol(sc.type);
		}
		if (sc.type == 1) {
			sc.audio.volume = volume;
		} else if (sc.type == 2) {
			sc.audio.volume = volume;
		} else {
			if (sc.type_intro == 1) {
				for (int i = 0; i < sc.roop_audio_list.Count; i++) {
					sc.roop_audio_list[i].volume = volume;
				}
				sc.clip.Volume = volume;
			} else {
				sc.audio.volume = volume;
			}
		}
		sc.volume = volume;

		sound_cach_list[sound_name].feed_NO = feed_no;
	}

	/// <summary>
	/// Type 1 reads the SE volume, type 2 the voice volume, and any other value the music volume.
	/// </summary>
	public static float get_groval_vol(int type)
	{
		float retuen_data = 0f;
		switch(type){
			case 1: 
				retuen_data = save_g.volume_se;
				break;
			case 2:
				retuen_data = save_g.volume_voice;
				break;
			default:
				retuen_data = save_g.volume_bgm;
				break;
		}
		return retuen_data;
	}

	/// <summary>
	/// Plays looping music on a plain AudioSource instead of Introloop, scheduled on the DSP clock
	/// with no delay; unlike PlayBgm it returns nothing.
	/// </summary>
	public static void bgmdefolut(string path, string sound_name = "")
	{
		try {
			//音楽プレイヤーを作る
			if (sound_name == string.Empty) {
				sound_name = "BGMプレイヤー";
			}

			if (sound_cach_list.ContainsKey(sound_name)) {
				DeleteSound(sound_name);
			}
			if (StringUtil.check(path, ".")) {
				path = StringUtil.kirdasi_front(path, ".", 0, 0);
			}
			if (!StringUtil.check(path, "/")) {
				path = sound_path + path;
			}

			sound_cach sc = new sound_cach();

			AudioClip audioclip = Resources.Load(path) as AudioClip;
			double time = audioclip.length;
				
			GameObject SoundPlayer = new GameObject("SoundPlayer");
			AudioSource audiosource = SoundPlayer.AddComponent<AudioSource>();
			SoundPlayer.name = sound_name;
			sc.sound_obj = SoundPlayer;
			sc.audio = audiosource;
			sc.file_name = file_cont.GET_FILE_NAME(path,false);
			sc.file_path = path;

			audiosource.clip = audioclip;
			audiosource.loop = true;
			audiosource.volume = save_g.volume_bgm;
			sc.volume = audiosource.volume;
			float delay = 0f;
            audiosource.PlayScheduled(AudioSettings.dspTime + (double)delay);

			sc.type_intro = 0;

			//BGM識別用
			sc.type = 0;

			sound_cach_list.Add(sound_name, sc);
		} catch (Exception ex) {
			DebugLog.Log(string.Format("(<color=red>{0}</color>) ",ex.ToString()),1);
        }
	}

	/// <summary>
	/// Plays an SE under the given or the default name. Unless roop_flag is 1, it plays once and is
	/// deleted after the clip's length.
	/// </summary>
	public static string PlaySe(string path, string sound_name = "", int roop_flag = 0)
	{
		try {
			//音楽プレイヤーを作る
			if (sound_name == string.Empty) {
				sound_name = "基本効果音";
			}

			if (sound_cach_list.ContainsKey(sound_name)) {
				DeleteSound(sound_name);
			}

			sound_cach sc = new sound_cach();

			if (StringUtil.check(path, ".")){
				path = StringUtil.kirdasi_front(path, ".", 0, 0);
            }
			if(!StringUtil.check(path,"/")){
                path = se_path + path;
			}
            AudioClip audioclip = Resources.Load(path) as AudioClip;
			double time = audioclip.length;

			GameObject SoundPlayer = new GameObject("SoundPlayer");
			AudioSource audiosource = SoundPlayer.AddComponent<AudioSource>();
			SoundPlayer.name = sound_name;
			sc.sound_obj = SoundPlayer;
			sc.audio = audiosource;
			sc.file_name = file_cont.GET_FILE_NAME(path,false);
			sc.file_path = path;

			audiosource.clip = audioclip;
			audiosource.volume = save_g.volume_se;
			sc.volume = audiosource.volume;
			if (roop_flag == 1) {
				audiosource.loop = true;
			}

			float delay = 1f;
            audiosource.PlayScheduled(AudioSettings.dspTime);

			//サウンドのタイプ　0=その他、1=se
			sc.type_intro = 0;
			sc.type = 1;

			// Must be added before the delayed delete, because DeleteSound ignores names it cannot
			// find.
			sound_cach_list.Add(sound_name, sc);
			if (roop_flag == 0) {
				DeleteSound(sound_name, audioclip.length);
			}
		} catch (Exception ex) {
			DebugLog.Log(string.Format("(<color=red>{0}</color>) ",ex.ToString()),1);
        }
		return sound_name;
	}

	/// <summary>
	/// Works like PlaySe but for clips under voice_path, except that an empty path returns an empty
	/// name and leaves any playing voice untouched.
	/// </summary>
	public static string voice(string path, string sound_name = "", int roop_flag = 0)
	{
		try {
			//音楽プレイヤーを作る
			if (path == string.Empty) {
				return string.Empty;
			}


			if (sound_name == string.Empty) {
				sound_name = "基本音声";
			}

			if (sound_cach_list.ContainsKey(sound_name)) {
				DeleteSound(sound_name);
			}

			sound_cach sc = new sound_cach();
			if (StringUtil.check(path, ".")) {
				path = StringUtil.kirdasi_front(path, ".", 0, 0);
			}
			if (!StringUtil.check(path, "/")) {
				path = voice_path + path;
			}
			AudioClip audioclip = Resources.Load(path) as AudioClip;
			double time = audioclip.length;

			GameObject SoundPlayer = new GameObject("SoundPlayer");
			AudioSource audiosource = SoundPlayer.AddComponent<AudioSource>();
			SoundPlayer.name = sound_name;
			sc.sound_obj = SoundPlayer;
			sc.audio = audiosource;
			sc.file_name = file_cont.GET_FILE_NAME(path,false);
			sc.file_path = path;
			
			audiosource.clip = audioclip;
			
			audiosource.volume = save_g.volume_voice;
			sc.volume = audiosource.volume;
			if (roop_flag == 1) {
				audiosource.loop = true;
			}
			float delay = 1f;
            audiosource.PlayScheduled(AudioSettings.dspTime);



			//サウンドのタイプ　0=その他、2=voice
			sc.type_intro = 0;
			sc.type = 2;

			sound_cach_list.Add(sound_name, sc);
			if (roop_flag == 0) {
				DeleteSound(sound_name, audioclip.length);
			}
		} catch (Exception ex) {
			DebugLog.Log(string.Format("(<color=red>{0}</color>) ",ex.ToString()), 1);
		}
		return sound_name;
	}

	public static void DeleteMany(List<string> sound_name_list, float delay_time = 0f)
	{
		for (int loop = 0; loop < sound_name_list.Count; loop++) {
			DeleteSound(sound_name_list[loop],delay_time);
		}
	}
	/// <summary>
	/// Stamps the entry, then deletes it now or after delay_time seconds. A later DeleteSound
	/// restamps the entry, and a replacing sound starts with an empty stamp, so an earlier delayed
	/// delete then finds a mismatch and does nothing.
	/// </summary>
	public static void DeleteSound(string sound_name,float delay_time = 0f)
	{
		if (!sound_cach_list.ContainsKey(sound_name)) {
			return;
		}

		sound_cach sc = sound_cach_list[sound_name];
		string delete_time = del_timer();
		sc.delete_times = delete_time;
		sound_cach_list[sound_name] = sc;
		if (delay_time > 0f) {
			// The coroutine runs on TextFormatter.main_mono, which must already be set; start_sc
			// sets it at startup.
			TextFormatter.main_mono.StartCoroutine(del_ie(sound_name,delete_time,delay_time));//ループを解除しない場合はゴミ処理ができなくなるので、足しておく
		}else{
			del_syori(sound_name,delete_time);
		}
	}

	public static string del_timer()
	{
		return string.Empty + picture.key_list_time();
	}

	public static IEnumerator del_ie(string sound_name,string del_times,float delay_time = 0f)
	{
		yield return WaitUtility.WaitSeconds(delay_time);
		del_syori(sound_name,del_times);
	}
	/// <summary>
	/// An empty del_times deletes unconditionally; otherwise the stored stamp must match.
	/// Destroying the GameObject also destroys its audio sources.
	/// </summary>
	public static void del_syori(string sound_name,string del_times = "")
	{
		if (!sound_cach_list.ContainsKey(sound_name)) {
			return;
		}

		sound_cach sc = sound_cach_list[sound_name];
		string now_times = sc.delete_times;
		if (del_times != string.Empty && del_times != now_times) {
			return;
		}
		UnityEngine.Object.Destroy(sc.sound_obj);
		sound_cach_list.Remove(sound_name);
	}


	/// <summary>
	/// Fades from silence up to the saved global volume for the sound's type.
	/// </summary>
	public static void feedin(string sound_name, float time)
	{
		if (!sound_cach_list.ContainsKey(sound_name)) {
			return;
		}

		float vol_max = get_groval_vol(sound_cach_list[sound_name].type);

		TextFormatter.main_mono.StartCoroutine(feed_volume(sound_name, time, vol_max, 0));
	}

	/// <summary>
	/// Fades from the sound's current volume down to silence; the entry itself stays registered.
	/// </summary>
	public static void feedout(string sound_name, float time)
	{
		if (!sound_cach_list.ContainsKey(sound_name)) {
			return;
		}

		float vol_max = 0f;
		vol_max = sound_cach_list[sound_name].volume;

		TextFormatter.main_mono.StartCoroutine(feed_volume(sound_name, time, vol_max, 1));
	}


	/// <summary>
	/// Stores a fresh token. Each frame, it stops if the token has changed or the sound is gone;
	/// otherwise it sets the volume from elapsed time divided by time. After the loop, the exact
	/// end value is set only if the token still holds, and passing an empty token clears it. With
	/// time 0 and a positive volume, a fade-out clamps to 0 on its first step and ends after one
	/// frame.
	/// </summary>
	public static IEnumerator feed_volume(string sound_name, float time, float vol, int feed_type = 0)
	{
		if(!sound_cach_list.ContainsKey(sound_name)){
			yield break;
		}

		string feed_NO = picture.get_syori_move_check();
		sound_cach_list[sound_name].feed_NO = feed_NO;


		float now_time = 0f;
		float now_voume = 0f;
		while (now_time <= time) {

			if (feed_volume_check(sound_name, feed_NO) == false) {
				break;   
			}

			now_time = now_time + Time.deltaTime;
			if (feed_type == 1) {
				// E.g. vol 0.8, time 2, at 0.5 s: (1 - 0.25) * 0.8 = 0.6.
				// The last step passes the end; a negative volume would mean the saved one.
				now_voume = GameUtility.ClampLower((1f - now_time / time) * vol, 0f);
			} else {
				now_voume = (now_time / time) * vol;
			}
			volume_ch(sound_name, now_voume, feed_NO);
			yield return null;
		}

		if (feed_volume_check(sound_name, feed_NO)) {
			if (feed_type == 1) {
				now_voume = 0f;
				volume_ch(sound_name, now_voume, string.Empty);
			} else {
				now_voume = vol;
				volume_ch(sound_name, now_voume, string.Empty);
			}
		}

	}

	public static bool feed_volume_check(string sound_name,string feed_NO)
	{
		if(!sound_cach_list.ContainsKey(sound_name)){
			return false;
		}
		if(sound_cach_list[sound_name].feed_NO != feed_NO){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Builds a name not yet in the registry. An empty name becomes "sound_" plus key_list_time.
	/// While the name is taken, a random "_0" to "_19" is appended, so "sound_12" becomes e.g.
	/// "sound_12_7", and the name grows until it is unique.
	/// </summary>
	public static string get_sound_name(string sound_name = "")
	{
		double key_timmer = picture.key_list_time();

		if (sound_name == string.Empty) {
			sound_name = "sound_" + key_timmer;
		}

		while (true) {
			if (sound_cach_list.ContainsKey(sound_name)) {
				int rr = UnityEngine.Random.Range(0,20);
				sound_name = sound_name + "_" + rr;
			} else {
				break;
			}
		}



		return sound_name;
	}

	/// <summary>
	/// saisei_flag 1 resumes and any other value pauses; for Introloop music this applies to all
	/// four sources.
	/// </summary>
	public static void PauseOrResume(string sound_name,int saisei_flag = 0)
	{
		if(!sound_cach_list.ContainsKey(sound_name)){
			return;
		}

		sound_cach sc = sound_cach_list[sound_name];
		if (sc.type == 1) {
			if (saisei_flag == 1) {
				sc.audio.UnPause();
			} else {
				sc.audio.Pause();
			}
			
		} else if (sc.type == 2) {
			if (saisei_flag == 1) {
				sc.audio.UnPause();
			} else {
				sc.audio.Pause();
			}
		} else {
			if (sc.type_intro == 1) {
				for (int i = 0; i < sc.roop_audio_list.Count; i++) {
					if (saisei_flag == 1) {
						sc.roop_audio_list[i].UnPause();
					} else {
						sc.roop_audio_list[i].Pause();
					}
				}
			} else {
				if (saisei_flag == 1) {
					sc.audio.UnPause();
				} else {
					sc.audio.Pause();
				}
			}
		}

	}

	//音楽フォルダにある音楽のパスを登録する
	public static void set_music()
	{
		// Uses Dictionary.Add, so a second call throws on the existing keys; start_sc calls it
		// once at startup. The "err" entry is built from se_path even though it is stored in
		// music_files.
		string music = string.Empty;
		string music_path = string.Empty;

		music_path = "09 闇との戦い";
		music = sound_path + music_path;
		music_files.Add("name1",music);

		music_path = "A5_01029";
		music = se_path + music_path;
		music_files.Add("err",music);
	}

}
