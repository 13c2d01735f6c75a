using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
    /// <summary>
    /// The TII over the menus and the game: the current node's dialog box (a tap on it passes a node that waits for
    /// one), the black mask, and a tutorial level's demo animation with its tips (TiiUITipManager).
    /// </summary>
    public class TIIRootView : TIIRootViewBase
    {
        public Transform DialogContainer;

        public GameObject BlackMask;

        public Transform DemoContainer;

        // A node begun before the view was bound shows its dialog box now.
        public override void AfterBind()
        {
            base.AfterBind();
            if (!string.IsNullOrEmpty(TIIRoot.tsn_id))
            {
                TIIAddDialogBoxExecuted(new TIIAddDialogBoxCommand());
            }
        }

        public override void TIIAddDialogBoxExecuted(TIIAddDialogBoxCommand command)
        {
            base.TIIAddDialogBoxExecuted(command);
            Clear(DialogContainer);
            var box = Instantiate(AssetBundleManager.GetAssetByType<GameObject>("guicanvas", "TIIDialogBox"), DialogContainer);
            box.GetComponentInChildren<Text>().text = ScriptLocalization.Get("TII/LOC_" + TIIRoot.tsn_id);
            this.BindButtonToHandler(box.GetComponent<Button>(), () =>
            {
                if (TIIRoot.TiiStatus is TiiTapNextWait)
                {
                    Publish(new TII_ProcSuccess());
                }
            });
        }

        public override void TIIClearDialogBoxExecuted(TIIClearDialogBoxCommand command)
        {
            base.TIIClearDialogBoxExecuted(command);
            Clear(DialogContainer);
        }

        public override void TIIAddBlackMaskExecuted(TIIAddBlackMaskCommand command)
        {
            base.TIIAddBlackMaskExecuted(command);
            BlackMask.SetActive(true);
        }

        public override void TIIClearBlackMaskExecuted(TIIClearBlackMaskCommand command)
        {
            base.TIIClearBlackMaskExecuted(command);
            BlackMask.SetActive(false);
        }

        // The demo of the level being played, named after its mechanism's TII animation.
        public override void TiiAddDemoExecuted(TiiAddDemoCommand command)
        {
            base.TiiAddDemoExecuted(command);
            Clear(DemoContainer);
            string name = "Tii_Stage_" + TIIRoot.Game.mechanismData.TIIAnimSuff;
            var demo = Instantiate(AssetBundleManager.GetAssetByType<GameObject>("gameeffect", name), DemoContainer);
            TiiUITipManager.Instance.AddTiiTipEvent(demo, name);
        }

        public override void TiiClearDemoExecuted(TiiClearDemoCommand command)
        {
            base.TiiClearDemoExecuted(command);
            Clear(DemoContainer);
        }

        private void Clear(Transform container)
        {
            for (int i = container.childCount - 1; i >= 0; i--)
            {
                Destroy(container.GetChild(i).gameObject);
            }
        }
    }
}
