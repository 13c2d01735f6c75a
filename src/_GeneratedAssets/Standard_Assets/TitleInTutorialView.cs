/*
 * On each title_text change, writes the new string into the first Text component found on this
 * object or its children, and does nothing when there is none.
 */
namespace RenleDor.AEX
{
    using uFrame.MVVM;
    using UnityEngine;
    using UnityEngine.UI;

    public class TitleInTutorialView : TitleInTutorialViewBase
    {
        public override void title_textChanged(string arg1)
        {
            base.title_textChanged(arg1);
            var titleText = GetComponentInChildren<Text>();
            if (titleText != null)
            {
                titleText.text = arg1;
            }
        }
    }
}
