using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RenleDor.AEX
{
    public class MainObject_SkillDropView : MainObject_SkillDropViewBase
    {
        public override void PerformSkillExecuted(PerformSkillCommand command)
        {
            base.PerformSkillExecuted(command);
            ExecuteMainObject_SkillDrop_ToPrimarySpirit();
        }

        // The drop: the snail's ball is pushed down by the skill table's force, then the skill stands by again.
        public override void OnSkillDropStatus_PrimarySpirit()
        {
            base.OnSkillDropStatus_PrimarySpirit();
            var rigidbody = gameObject.GetComponentInChildren<Rigidbody2D>();
            var force = GameController.GetGame().Mechanism.SkillPara["force"].Value<float>();
            rigidbody.AddForce(Vector2.down * force, ForceMode2D.Impulse);
            ExecuteMainObject_SkillDrop_ToStandby();
        }
    }
}
