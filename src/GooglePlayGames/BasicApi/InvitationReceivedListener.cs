namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Invitation received delegate. Called whenever an invitation is received.
    /// </summary>
    public delegate void InvitationReceivedDelegate(
            Invitation invitation, bool shouldAutoAccept);
}
