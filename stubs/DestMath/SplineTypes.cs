// Stands in for Dest.Math.SplineTypes (Dest Math): how a spline treats its ends.
namespace Dest.Math
{
    public enum SplineTypes
    {
        Spline,
        ClosedCR
    }
}
