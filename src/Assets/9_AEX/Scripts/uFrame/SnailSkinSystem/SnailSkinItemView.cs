namespace RenleDor.AEX
{
    public class SnailSkinItemView : SnailSkinItemViewBase
    {
    }
}
