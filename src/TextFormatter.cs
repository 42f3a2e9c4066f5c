using UnityEngine;

/// <summary>
/// コルーチンを動かす MonoBehaviour の置き場
/// </summary>
public class TextFormatter
{
    /// <summary>
    /// 静的な処理のコルーチンを動かす MonoBehaviour
    /// </summary>
    public static MonoBehaviour main_mono;

    /// <summary>
    /// デバッグ用の MonoBehaviour
    /// </summary>
    public static MonoBehaviour DebugBehaviour;
}
