/*
 * Three values that MainScreenViewBase's InfoContentStateChanged receives through its binding.
 */
namespace RenleDor.AEX
{
    public enum InfoContentState
    {
        Hide,
        ShowHaveTime,
        ShowNoRemainTime
    }
}
