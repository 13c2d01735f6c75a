using UnityEngine;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    /// <summary>
    /// The tutorial's popup: a tip at a place of the screen, with a button or a tap anywhere to go on; once it answers
    /// (BindActionOnClickCmd), the click closes it and runs the popup's next action.
    /// </summary>
    public class TutorialPopupScreenView : TutorialPopupScreenViewBase
    {
        public GameObject MenuCanvas;

        private GameObject panel;
        private Transform content;
        private Text tipText;
        private Button okButton;
        private Button continuButton;
        private bool answering;

        public override void InitTutorialCmdExecuted(InitTutorialCmdCommand command)
        {
            base.InitTutorialCmdExecuted(command);
            panel = Instantiate(AssetBundleManager.GetAssetByType<GameObject>("guicanvas", "TutorialPopupScreen"), MenuCanvas.transform);
            panel.name = "TutorialPopupScreen";
            content = panel.transform.FindChild("Content");
            tipText = content.FindChild("TipText").GetComponent<Text>();
            okButton = content.FindChild("OKButton").GetComponent<Button>();
            continuButton = panel.transform.FindChild("ContinuButton").GetComponent<Button>();
            okButton.onClick.AddListener(Next);
            continuButton.onClick.AddListener(Next);
            panel.SetActive(false);
        }

        public override void SetContentPosCmdExecuted(SetContentPosCmdCommand command)
        {
            base.SetContentPosCmdExecuted(command);
            content.position = command.Argument.Pos;
            content.localScale = command.Argument.LocalScale ?? Vector3.one;
        }

        public override void ShowTipChanged(string arg1)
        {
            if (tipText != null) tipText.text = arg1;
        }

        public override void IsActiveChanged(bool arg1)
        {
            if (panel != null) panel.SetActive(arg1);
        }

        public override void ShowButtonChanged(bool arg1)
        {
            if (okButton != null) okButton.gameObject.SetActive(arg1);
        }

        public override void ShowContinuChanged(bool arg1)
        {
            if (continuButton != null) continuButton.gameObject.SetActive(arg1);
        }

        public override void BindActionOnClickCmdExecuted(BindActionOnClickCmdCommand command)
        {
            base.BindActionOnClickCmdExecuted(command);
            answering = true;
        }

        // A click before the popup answers does nothing; after, it closes the popup and runs its action once.
        private void Next()
        {
            if (!answering || !TutorialPopupScreen.IsActive)
            {
                return;
            }
            answering = false;
            TutorialPopupScreen.IsActive = false;
            var action = TutorialPopupScreen.BindAction;
            TutorialPopupScreen.BindAction = null;
            if (action != null) action();
        }
    }
}
