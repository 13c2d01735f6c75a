namespace RenleDor.AEX
{
    public class RecordItemController : RecordItemControllerBase
    {
        public RecordItemController()
        {
        }
    }
}
