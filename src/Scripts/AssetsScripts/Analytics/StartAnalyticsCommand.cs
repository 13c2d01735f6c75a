/*
 * Declares StartAnalyticsCommandBase with no members and no derived class.
 */
using UnityEngine;

namespace RenleDor.AEX
{
    public class StartAnalyticsCommandBase
    {
    }
}
