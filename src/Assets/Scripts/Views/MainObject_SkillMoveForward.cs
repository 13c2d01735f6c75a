using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RenleDor.AEX {
    public class MainObject_SkillMoveForwardView : MainObject_SkillMoveForwardViewBase {
        public MainObject_SkillMoveForwardView() {
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// <para>Execute the MainObject_SkillMoveForward command's to chain state.</para>
        /// <para>Description: null</para>
        /// </summary>
        /// <param name="command">The command to use when executing.</param>
        public override void PerformSkillExecuted(PerformSkillCommand command) {
            base.PerformSkillExecuted(command);
            ExecuteMainObject_SkillMoveForward_ToPrimarySpirit();
        }
        /// <summary>
        /// <para>Observe the MainObject_SkillMoveForward.CurrentState property.</para>
        /// <para>Description: The current state of the MainObject_SkillMoveForward state machine</para>
        /// </summary>
        /// <param name="arg1">The state property value when updated.</param>
        public override void SkillStatusChanged(Invert.StateMachine.State arg1) {
            base.SkillStatusChanged(arg1);
        }
        /// <summary>
        /// <para>PrimarySpirit event is raised when MainObject_SkillMoveForward transitions from PrimarySpirit to More Specific Substates.</para>
        /// <para>The MainObject_SkillMoveForward state machine has just transitioned into the PrimarySpirit state.</para>
        /// </summary>
        public override void OnSkillMoveForwardStatus_PrimarySpirit() {
            base.OnSkillMoveForwardStatus_PrimarySpirit();
            Debug.Log("OnSkillMoveForwardStatus_PrimarySpirit");
            var rigidbody = gameObject.GetComponentInChildren<Rigidbody2D>();
            var force = GameController.GetGame().Mechanism.SkillPara["force"].Value<float>();
            var vel = rigidbody.velocity.normalized * force;
            rigidbody.AddForce(vel, ForceMode2D.Impulse);
            ExecuteMainObject_SkillMoveForward_ToStandBy();
        }
        /// <summary>
        /// <para>StandBy event is raised when MainObject_SkillMoveForward transitions from StandBy to More Specific Substates.</para>
        /// <para>The MainObject_SkillMoveForward state machine has just transitioned into the StandBy state.</para>
        /// </summary>
        public override void OnSkillMoveForwardStatus_StandBy() {
            Debug.Log("OnSkillMoveForwardStatus_StandBy");
        }
    }
}
