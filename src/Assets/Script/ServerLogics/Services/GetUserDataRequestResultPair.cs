/*
 * Pairs a PlayFab user-data request with its result, and compares two pairs by their requests
 * only: same PlayFabId and the same key list in the same order, with results ignored.
 */
using System.Linq;
using PlayFab.ClientModels;

namespace RenleDor.AEX
{
    public class GetUserDataRequestResultPair
    {
        public GetUserDataRequest request;
        public GetUserDataResult result;

        public static bool IsSameRequest(GetUserDataRequestResultPair a, GetUserDataRequestResultPair b)
        {
            if (a.request.PlayFabId != b.request.PlayFabId)
            {
                return false;
            }
            // Two null key lists count as equal, while a null list against a non-null one, even an
            // empty one, does not.
            if (a.request.Keys == null || b.request.Keys == null)
            {
                return a.request.Keys == b.request.Keys;
            }
            return a.request.Keys.SequenceEqual(b.request.Keys);
        }
    }
}
