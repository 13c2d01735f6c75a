using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillJumpView : MainObject_SkillJumpViewBase
    {
        // The jump: the snail's ball is pushed up by the skill table's force.
        public override void PerformSkillExecuted(PerformSkillCommand command)
        {
            base.PerformSkillExecuted(command);
            var rigidbody = gameObject.GetComponentInChildren<Rigidbody2D>();
            var force = GameController.GetGame().Mechanism.SkillPara["force"].Value<float>();
            rigidbody.AddForce(Vector2.up * force, ForceMode2D.Impulse);
        }
    }
}
