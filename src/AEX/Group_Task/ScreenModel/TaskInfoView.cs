using UnityEngine.UI;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX {
    // one of the main screen's three tasks: what it asks and how far it is
    public class TaskInfoView : TaskInfoViewBase {
        public Text DescribeText;
        public Text ValueText;

        public override void Bind() {
            base.Bind();
            this.BindTextToProperty(DescribeText, TaskInfo.DescribeTextShowProperty);
            this.BindTextToProperty(ValueText, TaskInfo.ValueTextShowProperty);
        }
    }
}
