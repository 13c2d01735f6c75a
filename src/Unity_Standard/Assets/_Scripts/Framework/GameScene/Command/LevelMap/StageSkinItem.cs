/*
 * Shows a stage skin reward. AfterBind instantiates the "StageSkinItem" artwork as Container,
 * parents it under ContainerParent when that is set, runs the update command and sets the
 * SkinImage sprite from DataService using SkinIdNum. Container is hidden while IsOwn is true. The
 * show-effect command stops Container's Animator and tweens SkinImage over 0.8 seconds to the
 * matching image on the menu's GetStageSkinScreen. When the tween ends, it hides SkinImage and has
 * that screen's view model play its own effect.
 */
using uFrame.MVVM;
using UnityEngine;
using DG.Tweening;

namespace RenleDor.AEX
{
    public class StageSkinItem : StageSkinItemBase
    {
        public Transform Container;
        private Transform containerParent;

        public Transform ContainerParent
        {
            get { return containerParent; }
            // Setting the parent moves an existing Container under it at once, with unit scale and
            // zero local position. Before AfterBind, Container is null, so only the field is
            // stored.
            set {
                containerParent = value;
                if (Container != null) {
                    Container.SetParent(containerParent);
                    Container.localScale = Vector3.one;
                    Container.localPosition = Vector3.zero;
                }
            }
        }


        public override void SkinIDChanged(string arg1)
        {

        }

        public Transform StageSkinScreenTarget;
        /// <summary>
        /// Before AfterBind creates Container, this change has no effect on the display.
        /// </summary>
        public override void IsOwnChanged(bool arg1)
        {
            if (Container != null)
            {
                Container.gameObject.SetActive(!arg1);
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            
        }


        public override void Bind()
        {
            base.Bind();
        }



        public override void AfterBind()
        {
            base.AfterBind();
            GameObject temp = (GameObject)AssetBundleManager.GetAssetByType("guicanvas", "StageSkinItem", typeof(GameObject), "Artworks");
            // Each AfterBind call creates a fresh instance and assigns it to Container.
            Container = GameObject.Instantiate(temp).transform;

            if (ContainerParent != null)
            {
                // Unlike the ContainerParent setter, this path resets only the position and leaves
                // the instance's scale as it is.
                Container.SetParent(ContainerParent);
                Container.localPosition = Vector3.zero;

            }

            // The update command runs before SkinIdNum is read for the sprite lookup.
            StageSkinItem.ExecuteUpdateStageSkinItem();
            Container.FindChild("SkinImage").GetComponent<SpriteRenderer>().sprite = DataService.instance.GetShellSkinImageWithShellID(StageSkinItem.SkinIdNum) ;
        }


        public override void ShowGetStageSkinEffectExecuted(ShowGetStageSkinEffectCommand command)
        {
            // With the Animator disabled, it no longer writes transform values over the tween.
            Container.GetComponent<Animator>().enabled = false;


            // The lookup depends on an active object with exactly this clone name. The target path
            // is searched below its transform.
            Transform MenuCanvas = GameObject.Find("MenuCanvas(Clone)").transform;
            StageSkinScreenTarget = MenuCanvas.transform.FindChild(@"GetStageSkinScreen/SkinContent/SkinImage");

            Transform skinImage = Container.FindChild("SkinImage");

            // DOMove moves in world space, so the image travels from its spot on the map to the
            // target's on-screen position regardless of their parents.
            skinImage.DOMove(StageSkinScreenTarget.transform.position, 0.8f).OnComplete(()=>{

                skinImage.gameObject.SetActive(false);
                // The screen view model is fetched only when the tween completes, through the menu
                // service keyed by its type.
                GetStageSkinScreenViewModel viewModel = MenuService.Instance.GetMenuScreenViewModel(typeof(GetStageSkinScreenViewModel)) as GetStageSkinScreenViewModel;
                viewModel.ExecuteShowGetStageSkinScreenEffect();

            });






        }
    }
}
