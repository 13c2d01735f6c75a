// Stands in for UniRx.FrameCountType: which frames a frame-counting timer counts.
namespace UniRx
{
    public enum FrameCountType
    {
        Update,
    }
}
