/// <summary>
/// Holds one leaderboard identifier as a compile-time string constant.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Being const, this value is compiled into every caller that reads it.
    /// </summary>
    public const string leaderboard_leaderboard = "YOUR_LEADERBOARD_ID";
}
