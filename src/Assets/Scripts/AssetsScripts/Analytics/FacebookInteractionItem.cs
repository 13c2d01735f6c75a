/*
 * Facebook interaction kinds: the login steps and outcomes, logout, and sending or receiving
 * lives.
 */
namespace RenleDor.AEX {
    public enum FacebookInteractionItem {
        WillLogin,
        LoginSuccess,
        LoginFailed,
        CancelLogin,
        Logout,
        SendLivesToFriends,
        ReceiveLivesFromFriends
    }
}
