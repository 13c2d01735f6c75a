/*
 * Builds a tip panel that appears when the player lacks diamonds. When the add-container command
 * runs, it loads the "DiamondBuyTipPanel" prefab from an asset bundle, places it under MenuCanvas
 * and caches its text and button children. It then wires the buy and close buttons to the view
 * model. Until that command has run, the text and button fields are unset, which is why the count
 * handler checks for null first.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;



namespace RenleDor.AEX
{
    public class DiamondBuyTipPanelView : DiamondBuyTipPanelViewBase
    {

        public Text DescribeText;

        public Text DiamondCountText;

        public Button button;
        public Button CloseButton;

        public GameObject MenuCanvas;


        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {          
            base.Bind();         
        
        }

        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);
            // Quitting reuses the close button's own click handler, so the back action and the
            // button both re-enable the calling screen in the same way.
            if (DiamondBuyTipPanel.IsActive && DiamondBuyTipPanel.CanReceiveEvent)
            {
                CloseButton.onClick.Invoke();     
            }
        }

        public override void NeedDiamondCountChanged(int arg1)
        {
            // The count can change before the container has been built; in that case the update is
            // skipped.
            if (DiamondCountText == null)
            {
                return;
            }
            DiamondCountText.text = arg1.ToString();
            // The localized template gets the count in slot {0}; for example, 50 shows "50" on the
            // button and is also substituted into the message.
            DescribeText.text = string.Format(I2.Loc.ScriptLocalization.Get("LOC_Pay_DiamondNotEnough"), arg1);          
        }


        public override void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command)
        {
            base.AddScreenUIContainerCmdExecuted(command);
            var infoPanel = AssetBundleManager.GetAssetByType("guicanvas", "DiamondBuyTipPanel", typeof(GameObject), "Artworks") as GameObject;
            var panel = Instantiate(infoPanel, MenuCanvas.transform) as GameObject;
            // Unity draws later siblings on top, so this index sets where the panel stacks among
            // MenuCanvas's children.
            panel.transform.SetSiblingIndex(17);
            panel.transform.localScale = Vector3.one;
            // Zero offsets make the rect's edges match its anchors.
            panel.transform.rectTransform().offsetMax = Vector2.zero;
            panel.transform.rectTransform().offsetMin = Vector2.zero;
            panel.transform.AddLocalize();
            ScreenUIContainer = panel; 

            // These paths are relative to the panel root; a missing child makes FindChild return
            // null, and GetComponent then throws.
            button = ScreenUIContainer.transform.FindChild("Content/Button").GetComponent<Button>();
            CloseButton = ScreenUIContainer.transform.FindChild("Content/CloseButton").GetComponent<Button>();

            DiamondCountText = ScreenUIContainer.transform.FindChild("Content/Button/Text").GetComponent<Text>();
            DescribeText = ScreenUIContainer.transform.FindChild("Content/Text").GetComponent<Text>();

            button.BindButtonToHandler(this, () =>
            {
                DiamondBuyTipPanel.ExecuteDiamondBuyCmd();
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
            });

            CloseButton.BindButtonToHandler(this, () =>
            {
                // Closing lets the screen named by FromScreenType receive events again and marks
                // this tip inactive.
                MenuService.Instance.GetMenuScreenViewModel(DiamondBuyTipPanel.FromScreenType).CanReceiveEvent = true;
                DiamondBuyTipPanel.IsActive = false;
                DarkTonic.MasterAudio.MasterAudio.PlaySound("CloseButton");
            });     
        }



    }





}
