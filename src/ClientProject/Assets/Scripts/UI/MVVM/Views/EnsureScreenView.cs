/*
 * Shows a yes/no confirmation dialog. On the add-container command it loads the
 * "EnsureScreenPanel" prefab under MenuCanvas and caches its text and two buttons. It binds the
 * buttons to the view model's EnsureAction and CloseAction, so whoever sets those delegates
 * decides what confirming or cancelling does. Describe-text changes are written into the cached
 * text once it exists. Each change to IsActive publishes an ActiveBlackBGCmd carrying this
 * screen's type.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

using System.Timers;
using DarkTonic.MasterAudio;

namespace RenleDor.AEX
{
    public class EnsureScreenView : EnsureScreenViewBase
    {

        public Button enSureButton;
        public Button notSureButton;

        public Text DiscribeText;
        public GameObject MenuCanvas;
    


        public override void DiscribeChanged(string arg1)
        {
            // Describe-text changes that arrive before the panel is built are dropped.
            if (DiscribeText == null)
            {
                return;
            }
            DiscribeText.text = arg1;
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
            base.QuitScreenCmdExecuted(command);
            // The quit command acts only while the dialog is shown and accepting events, and it
            // behaves exactly like pressing cancel.
            if (EnsureScreen.IsActive && EnsureScreen.CanReceiveEvent)
            {
                notSureButton.onClick.Invoke();
             }
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            // The command is published for both true and false, so the backdrop follows both
            // opening and closing. ScreenType tells receivers which screen sent it.
            ActiveBlackBGCmd cmd = new ActiveBlackBGCmd();
            cmd.IsActive = arg1;
            cmd.ScreenType = typeof(EnsureScreenViewModel);
            this.Publish(cmd);
        }


        public override void AddScreenUIContainerCmdExecuted(AddScreenUIContainerCmdCommand command)
        {
            base.AddScreenUIContainerCmdExecuted(command);
     
            var infoPanel = AssetBundleManager.GetAssetByType("guicanvas", "EnsureScreenPanel", typeof(GameObject), "Artworks") as GameObject;
            var panel = Instantiate(infoPanel, MenuCanvas.transform) as GameObject;
            // This index decides where the dialog stacks among MenuCanvas's children; later
            // siblings draw on top.
            panel.transform.SetSiblingIndex(16);
            panel.transform.localScale = Vector3.one;
            panel.transform.rectTransform().offsetMax = Vector2.zero;
            panel.transform.rectTransform().offsetMin = Vector2.zero;
            panel.transform.AddLocalize();
            ScreenUIContainer = panel;
            DiscribeText = ScreenUIContainer.transform.FindChild("Content/Text").GetComponent<Text>();
            // The child path is matched by name exactly as it appears in the prefab.
            enSureButton = ScreenUIContainer.transform.FindChild("Content/EntrueButton").GetComponent<Button>();
            notSureButton = ScreenUIContainer.transform.FindChild("Content/CloseButton").GetComponent<Button>();
            enSureButton.BindButtonToHandler(this, () =>
            {
                MasterAudio.PlaySound("NormalButton");
                // Confirm plays the sound before running the action; cancel runs its action first.
                EnsureScreen.EnsureAction.Invoke();
            });

            notSureButton.BindButtonToHandler(this, () =>
            {
                EnsureScreen.CloseAction.Invoke();
                MasterAudio.PlaySound("NormalButton");
             });
          }


    }





}
