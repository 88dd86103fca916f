namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Match delegate for receiving information about a turn based multiplayer
    /// match.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
