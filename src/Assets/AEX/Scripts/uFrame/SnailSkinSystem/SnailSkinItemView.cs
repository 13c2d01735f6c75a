/*
 * Keeps the toggle and label in step with IsSelect and SkinName, and turns a toggle switched on
 * into ChangeCurrentSkinCmd.
 */
using UnityEngine.UI;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
    // A skin of the role screen: its toggle chooses it, its text names it.
    public class SnailSkinItemView : SnailSkinItemViewBase
    {
        public override void Bind()
        {
            base.Bind();
            this.BindToggleToHandler(GetComponent<Toggle>(), on =>
            {
                // This check stops IsSelectChanged, which sets isOn true, from sending the command
                // again. Switching the toggle off does nothing.
                if (on && !SnailSkinItem.IsSelect)
                {
                    ExecuteChangeCurrentSkinCmd();
                }
            });
        }

        public override void IsSelectChanged(bool arg1)
        {
            GetComponent<Toggle>().isOn = arg1;
        }

        public override void SkinNameChanged(string arg1)
        {
            GetComponentInChildren<Text>().text = arg1;
        }
    }
}
