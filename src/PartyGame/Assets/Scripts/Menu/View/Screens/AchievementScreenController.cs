/*
 * Builds and refreshes the achievement list screen. UpdateAchievementList creates one item view
 * model per enabled static achievement, holding its sort number and placeholder values.
 * RefreshScreenCmd builds the list when the collection is empty and otherwise sends every existing
 * item an update command. LockFirstCompleteAchievementCmd refreshes first, then records the index
 * of the first item whose reward can be collected.
 */
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.IOC;
using System.Diagnostics;

namespace  RenleDor.AEX
{
    public class AchievementScreenController : AchievementScreenControllerBase
    {
        [Inject]
        public AchievementService AchievementService;

        public override void InitializeAchievementScreen(AchievementScreenViewModel viewModel)
        {
            base.InitializeAchievementScreen(viewModel);

        }
        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);
            var avm = viewModel as AchievementScreenViewModel;
            var swatch = Stopwatch.StartNew();
            swatch.Start();
            swatch.Stop();
            UnityEngine.Debug.Log("<color=yellow>AchievementWatch</color>"+swatch.ElapsedMilliseconds);
        }

        public override void UpdateAchievementList(AchievementScreenViewModel viewModel)
        {
            base.UpdateAchievementList(viewModel);

            // Disabled entries get no row, so collection indices need not match StaticItems
            // indices.
            int dataCount = this.AchievementService.AchievementData.StaticItems.Count;
            for (int i = 0; i < dataCount; i++)
            {
                if (this.AchievementService.AchievementData.StaticItems[i].Enabled)
                {
                    AchievementItemViewModel itemVM = this.CreateViewModel<AchievementItemViewModel>();
                    itemVM.SortNum = this.AchievementService.AchievementData.StaticItems[i].SortNumber;
                    // Placeholder values: a null award list and counts of -1 stand until the
                    // item's own data is filled in.
                    itemVM.AwardLevel = 0;
                    itemVM.AwardList = null;
                    itemVM.CurrentCount = -1;
                    itemVM.TotalCount = -1;
                    viewModel.AchievementCollection.Add(itemVM);

                }
            }
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            AchievementScreenViewModel avm = viewModel as AchievementScreenViewModel;
            // An empty collection means the list was never built, so it is built instead of
            // updated.
            if (avm.AchievementCollection.Count == 0)
            {
                avm.ExecuteUpdateAchievementList();
            }
            else
            {
                for (int i = 0; i < avm.AchievementCollection.Count; i++)
                {
                    // Pushes a new command into each item's command stream, which makes the item
                    // re-read its progress from the service.
                    avm.AchievementCollection[i].UpdateaAchievementItemDateCmd.OnNext(new UpdateaAchievementItemDateCmdCommand());
                }
            }
        }

        public override void LockFirstCompleteAchievementCmd(AchievementScreenViewModel viewModel)
        {
            base.LockFirstCompleteAchievementCmd(viewModel);
            // The refresh runs first so CanGetAward reflects current progress before the scan.
            viewModel.ExecuteRefreshScreenCmd();
            for (int i = 0; i < viewModel.AchievementCollection.Count; i++)
            {
                // Stops at the first match; if no item can collect, FirstAchievementIndex keeps
                // its previous value.
                if (viewModel.AchievementCollection[i].CanGetAward)
                {
                    viewModel.FirstAchievementIndex = i;
                    return;
                }
            }
        }
    }
}
