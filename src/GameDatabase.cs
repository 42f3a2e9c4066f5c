/// <summary>
/// ゲームデータベース
/// </summary>
public class GameDatabase
{
    /// <summary>
    /// 起動時のデータ読み込み
    /// </summary>
    public static void DB_ALL_GET_ODSTART()
    {
    }
}
