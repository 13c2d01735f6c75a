/*
 * Two bubble kinds: a prompt and a modal.
 */
namespace RenleDor.AEX
{
    public enum BubbleUIType
    {
        Prompt,
        Modal
    }
}
