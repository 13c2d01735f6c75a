/*
 * Shows the black hole countdown and a replay button. AddScreenUIContainerCmdExecuted builds the
 * panel from an asset bundle, finds its Text and ReplayButton children, wires up replay and shows
 * the current time. After that, RemainTimeChanged updates the text as the view model counts down.
 */
using System;
using DarkTonic.MasterAudio;
using uFrame.MVVM.Bindings;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using uFrame.MVVM;
using Object = UnityEngine.Object;


namespace RenleDor.AEX
{
    /// <summary>
    /// 黑洞界面视图
    /// </summary>
    public class BlackHoleScreenView : BlackHoleScreenViewBase
    {
        //倒计时文本
        public UnityEngine.UI.Text RemainTimeShow;
        //重新开始按钮
        public UnityEngine.UI.Button ReplayButton;
        //菜单界面画布
        public GameObject MenuCanvas;
        public override void RemainTimeChanged(int arg1)
        {
            // RemainTimeShow stays null until the panel is built, so earlier time changes are
            // skipped.
            if (this.RemainTimeShow== null)
                return;

            SetRemainTimeText(arg1);
        }

        private void SetRemainTimeText(int time)
        {
            // Minutes and seconds get two digits each, so 125 becomes "02:05".
            RemainTimeShow.text = string.Format("{0:00}:{1:00}", time / 60, time % 60);
            RemainTimeShow.transform.DOPunchScale(new Vector3(0.2f, 0.2f, 1f), 0.4f, 8, 1f);
        }
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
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
            GameObject BlackContainer = AssetBundleManager.GetAssetByType("guicanvas", "BlackHoleScreenPanel", typeof(GameObject), "Artworks") as GameObject;

            GameObject containerTr = Instantiate(BlackContainer, MenuCanvas.transform) as GameObject;
            // Zero offsets stretch the panel to fill MenuCanvas, and sibling index 5 fixes its
            // draw order among the canvas children.
            containerTr.transform.SetSiblingIndex(5);
            containerTr.transform.localScale = Vector3.one;
            containerTr.transform.rectTransform().offsetMax = Vector2.zero;
            containerTr.transform.rectTransform().offsetMin = Vector2.zero;
            
            containerTr.transform.AddLocalize();

            ScreenUIContainer =containerTr;


            // These lookups, by exact child name, overwrite any inspector values with the spawned
            // panel's children.
            RemainTimeShow = containerTr.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
            ReplayButton = containerTr.transform.FindChild("ReplayButton").GetComponent<UnityEngine.UI.Button>();

            this.BindButtonToHandler(ReplayButton, () =>{
                DarkTonic.MasterAudio.MasterAudio.PlaySound("NormalButton");
            BlackHoleScreen.ExecuteReplayBlackHoleLevelCmd(); 
            });
            // Shows the current time at once instead of waiting for the next change.
            SetRemainTimeText(BlackHoleScreen.RemainTime);
        }
    }
}
