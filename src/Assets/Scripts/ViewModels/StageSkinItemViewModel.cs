/*
 * Stage skin item controller. On each update it derives the numeric skin id from the item's string
 * id and marks whether the player owns that skin; the effect override defers to the base.
 */
namespace RenleDor.AEX
{
    using System.Linq;
    using System;
    using UnityEngine.Events;
    using uFrame.Kernel;
    using Newtonsoft.Json.Linq;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;


    public class StageSkinItemController : StageSkinItemControllerBase
    {
        public StageSkinItemController()
        {
        }

        public override void InitializeStageSkinItem(StageSkinItemViewModel viewModel)
        {
            base.InitializeStageSkinItem(viewModel);
        }

        public override void UpdateStageSkinItem(StageSkinItemViewModel viewModel)
        {
            base.UpdateStageSkinItem(viewModel);
            // int.Parse throws if SkinID is not numeric. ShowStageSkinFlyEffect matches against
            // this parsed value, so the value stays at its default until this runs.
            viewModel.SkinIdNum = int.Parse(viewModel.SkinID);
            viewModel.IsOwn = DataService.instance.UserCommonInfo.OwnSnailSkinIdArray.Contains(viewModel.SkinIdNum);
        }

        public override void ShowGetStageSkinEffect(StageSkinItemViewModel viewModel)
        {
            base.ShowGetStageSkinEffect(viewModel);
        }
    }
}
