/*
 * Concrete SpanScreenItem controller; all behaviour comes from SpanScreenItemControllerBase.
 */
namespace RenleDor.AEX
{
    public class SpanScreenItemController : SpanScreenItemControllerBase
    {
        public SpanScreenItemController()
        {
        }
    }
}
