using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillHalfGravityView : MainObject_SkillHalfGravityViewBase
    {
        // The world's gravity outside the skill; the game puts it back when a level starts or ends.
        public static readonly Vector2 StandardGravity = new Vector2(0f, -9.81f);

        public override void PerformSkillExecuted(PerformSkillCommand command)
        {
            base.PerformSkillExecuted(command);
            Physics2D.gravity = StandardGravity * 0.5f;
        }
    }
}
