// Not part of any library: starts the run's stand-in servers, the sign-ins, the billing switch and the plug-ins' subscribers afresh for a new world.
public static class StandIns
{
    public static void Reset()
    {
        PlayFab.PlayFabServer.Reset();
        Amazon.DynamoDBv2.Tables.Reset();
        Amazon.S3.AmazonS3Client.Reset();
        BillingTestSwitch.PaymentsSucceed = false;
        sylalia.KunpoPlugin.Reset();
        Facebook.Unity.FB.Reset();
        UnityEngine.Social.Reset();
        EZReplayManager.Reset();
        HedgehogTeam.EasyTouch.EasyTouch.Reset();
    }
}
