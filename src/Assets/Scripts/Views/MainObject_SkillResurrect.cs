using System.Linq;
using Unity.Linq;
using UnityEngine;

namespace RenleDor.AEX {
    public class MainObject_SkillResurrectView : MainObject_SkillResurrectViewBase {
        public MainObject_SkillResurrectView() {
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        /// <summary>
        /// <para>Execute the MainObject_SkillResurrect command's to chain state.</para>
        /// <para>Description: null</para>
        /// </summary>
        /// <param name="command">The command to use when executing.</param>
        public override void SpecialInitExecuted(SpecialInitCommand command) {
        }
        /// <summary>
        /// <para>Execute the MainObject_SkillResurrect command's to chain state.</para>
        /// <para>Description: null</para>
        /// </summary>
        /// <param name="command">The command to use when executing.</param>
        public override void PreformResurrectExecuted(PreformResurrectCommand command) {
            var s = gameObject.Descendants("Ball").Single();
            var rb = s.GetComponent<Rigidbody2D>();
            rb.position = LevelManagerController.MainObjectStartPosition;
            rb.velocity = Vector2.zero;
        }
    }
}
