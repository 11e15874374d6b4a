using GooglePlayGames;

/// <summary>
/// 対戦相手全員への送信
/// </summary>
public class RaceManager {
    /// <summary>
    /// 届かなくてもいいもの　自機の状態
    /// </summary>
    public static void SendMs( byte[] ms ) {
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll( false, ms );
    }
    /// <summary>
    /// 必ず届けるもの　ギミック、ゴール、次の面
    /// </summary>
    public static void SendMsTrue( byte[] ms ) {
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll( true, ms );
    }
}
