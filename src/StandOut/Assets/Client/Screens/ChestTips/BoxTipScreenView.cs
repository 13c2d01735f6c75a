/*
 * Shows the treasure box prompt, whose text and give-up button depend on the box state. Activation
 * publishes the black background command and, when the screen is shown, picks a localized message.
 * The give-up button sends GiveUpBox and plays a sound, and a quit command clicks it while the
 * screen is active and accepting events.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using uFrame.MVVM.Bindings;
using uFrame.MVVM;
using I2.Loc;

namespace RenleDor.AEX
{
    public class BoxTipScreenView : BoxTipScreenViewBase
    {
        public UnityEngine.UI.Button GiveUpButton;
        public UnityEngine.UI.Text TipText;
        public GameObject BlackBg;
        public RectTransform Content;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
            // The same button sends GiveUpBox and plays the close sound.
            uFrame.MVVM.Bindings.UGUIExtensions.BindButtonToCommand <GiveUpBoxCommand>(this, this.GiveUpButton, this.BoxTipScreen.GiveUpBox) ;
            this.BindButtonToHandler(this.GiveUpButton, () =>{
            DarkTonic.MasterAudio.MasterAudio.PlaySound("CloseButton");
            });
        }
        public override void  QuitScreenCmdExecuted(QuitScreenCmdCommand command)
        {
 	        base.QuitScreenCmdExecuted(command);

            // Invoking onClick reuses the normal give-up path, so the command and the sound both
            // run.
            if (BoxTipScreen.IsActive && BoxTipScreen.CanReceiveEvent)
            {
                GiveUpButton.onClick.Invoke();
            }
        }

     
        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            ActiveBlackBGCmd blackBG = new ActiveBlackBGCmd();
            blackBG.IsActive = arg1;
            blackBG.ScreenType = typeof(BoxTipScreenViewModel); ;

            Publish(blackBG);
            if (arg1)
            {
               
           

                // OpenComplete hides the give-up button and shows the claim text. The other two
                // states show the button with their own text, and any other state leaves both
                // unchanged.
                switch (BoxTipScreen.state)
                {
                    case OpenBoxState.OpenComplete:
                        GiveUpButton.gameObject.SetActive(false);
                        TipText.text = ScriptLocalization.Get("LOC_MyTreasurePopUp_Claim");
                        break;
                    case OpenBoxState.OpenNotComplete:
                        GiveUpButton.gameObject.SetActive(true);
                        TipText.text = ScriptLocalization.Get("LOC_MyTreasurePopUp_Open");
                        break;
                    case OpenBoxState.HaveBoxNotOpen:
                        GiveUpButton.gameObject.SetActive(true);
                        TipText.text = ScriptLocalization.Get("LOC_MyTreasurePopUp_OpenNow");
                        break;
                    default:
                        break;
                }
            }
        }

       public override void SetHideOrShowScreen(bool active)
        {
            base.SetHideOrShowScreen(active);
            // Hiding moves the content 1000 units down instead of deactivating it.
            Content.anchoredPosition = new Vector2(0, active ? 0 : -1000);
        }
    }
}
