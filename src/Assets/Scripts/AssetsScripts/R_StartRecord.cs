/*
 * Declares RP_StartRecordBase with no members and no derived class.
 */
namespace RenleDor.AEX
{
    using UnityEngine;

    public class RP_StartRecordBase
    {
    }
}
