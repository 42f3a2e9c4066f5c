/*
 * Static settings; play_text passes play_text_auto_mozi to every message it shows.
 */
using UnityEngine;

public class save_g : MonoBehaviour
{
  public static int play_text_auto_mozi;

  public static float volume_bgm = 0.2f;
  public static float volume_se = 0.2f;
  public static float volume_voice = 0.2f;

  //CGフラグ
  public static string cg_flag = string.Empty;
}
