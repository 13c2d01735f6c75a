/*
 * Builds the free-diamond reward panel once and leaves it hidden. The ScreenUIContainer null check
 * stops repeated add commands from making a second panel. The two describe texts follow the view
 * model's FreeDescribe and DoubleDescribe streams. The free, double and close buttons run the
 * matching view-model commands. Every subscription is attached with AddTo(ScreenUIContainer), so
 * UniRx disposes it when that GameObject is destroyed. Showing the panel is left to other code,
 * since it ends here inactive.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;



namespace RenleDor.AEX
{
    public class FreeDiamondGetScreenView : FreeDiamondGetScreenViewBase
    {
        public GameObject MenuCanvas;
        public Button FreeGetButton;
        public Button DoublePayButton;
        public Button CloseButton;
        public Text FreeDescribeText;
        public Text DoubleDescribeText;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {          
            base.Bind();


        
        }


        public override void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command)
        {
            base.AddScreenUIContainerCmdExecuted(command);

            if (ScreenUIContainer == null)
            {
                var infoPanel = AssetBundleManager.GetAssetByType("guicanvas", "FreeDiamondGetPanel", typeof(GameObject), "Artworks") as GameObject;
                var panel = Instantiate(infoPanel, MenuCanvas.transform) as GameObject;
                // SetAsLastSibling is overridden further down when SetSiblingIndex(13) moves the
                // panel to that position.
                panel.transform.SetAsLastSibling();
                panel.transform.localScale = Vector3.one;
                panel.GetComponent<RectTransform>().offsetMax = Vector2.zero;
                panel.GetComponent<RectTransform>().offsetMin = Vector2.zero;

                ScreenUIContainer = panel;
                ScreenUIContainer.transform.AddLocalize();

                FreeGetButton = ScreenUIContainer.transform.FindChild("Content/FreeButton").GetComponent<Button>();
                DoublePayButton = ScreenUIContainer.transform.FindChild("Content/PayButton").GetComponent<Button>();
                CloseButton = ScreenUIContainer.transform.FindChild("Content/CloseButton").GetComponent<Button>();
                ScreenUIContainer.transform.SetSiblingIndex(13);
                FreeDescribeText = ScreenUIContainer.transform.FindChild("Content/FreeButton/Text").GetComponent<Text>();
                DoubleDescribeText = ScreenUIContainer.transform.FindChild("Content/PayButton/Text").GetComponent<Text>();
                // Localization is applied to the panel as a whole and also to each button label.
                FreeDescribeText.AddLocalize();
                DoubleDescribeText.AddLocalize();

                // Each new string is copied into its button label until the panel is destroyed.
                FreeDiamondGetScreen.FreeDescribe.Subscribe((string str) => { FreeDescribeText.text = str; }).AddTo(ScreenUIContainer);
                FreeDiamondGetScreen.DoubleDescribe.Subscribe((string str) => { DoubleDescribeText.text = str; }).AddTo(ScreenUIContainer);

                FreeGetButton.BindButtonToHandler(this, () =>
                {
                    // The button only triggers the command; the view model decides what the reward
                    // does.
                    FreeDiamondGetScreen.ExecuteOnlyGetFreeDiamondCmd();
                }).AddTo(ScreenUIContainer);


                DoublePayButton.BindButtonToHandler(this, () =>
                {
                    FreeDiamondGetScreen.ExecuteGetDoubleDiamondCmd();
                }).AddTo(ScreenUIContainer);

                CloseButton.BindButtonToHandler(this, () =>
                {
                    FreeDiamondGetScreen.ExecuteClose();
                 }).AddTo(ScreenUIContainer);
                // Hiding the panel after wiring keeps the bindings in place for when it is later
                // activated.
                ScreenUIContainer.SetActive(false);

            }

        }

     }





}
