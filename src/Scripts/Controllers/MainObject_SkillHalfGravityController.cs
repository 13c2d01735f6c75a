/*
 * Concrete half-gravity skill controller that inherits all of its behavior unchanged from its base
 * class.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class MainObject_SkillHalfGravityController : MainObject_SkillHalfGravityControllerBase
    {
    }
}
