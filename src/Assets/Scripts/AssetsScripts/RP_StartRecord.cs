/*
 * Concrete class with an empty constructor; its behavior comes from RP_StartRecordBase.
 */
namespace RenleDor.AEX
{
    public class RP_StartRecord : RP_StartRecordBase
    {
        public RP_StartRecord()
        {
        }
    }
}
