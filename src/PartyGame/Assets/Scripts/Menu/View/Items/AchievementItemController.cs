/*
 * Shows one achievement entry in the menu by looking up its data in AchievementService by the view
 * model's SortNum and copying level, awards, target, title, progress and claim state into the view
 * model. Claiming an award publishes a D_Save. Only when that save succeeds are the diamond or CP
 * awards granted, the reward command published and the entry re-initialised. A language change
 * re-formats the description through a handler added at initialisation.
 */
using UnityEngine;
using System.Linq;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.IOC;

namespace  RenleDor.AEX
{
    public class AchievementItemController : AchievementItemControllerBase
    {
        [Inject]
        public AchievementService AchievementService;
        [Inject]
        public MenuService menuService;
        [Inject]
        public DataService DataService;

        public override void InitializeAchievementItem(AchievementItemViewModel viewModel)
        {
            base.InitializeAchievementItem(viewModel);
            // The lambda captures this view model, so each language change rebuilds its
            // description from the newly loaded text.
            menuService.ChangeLanguageEvent += ()=> SetDescribeLanguage(viewModel);
        }
        public override void UpdateaAchievementItemDateCmd(AchievementItemViewModel viewModel)
        {
            base.UpdateaAchievementItemDateCmd(viewModel);
            AchievementItemGroup item = AchievementService.GetAchievementItemGroupBySortNumber(viewModel.SortNum);
            // Each property is written only when its value differs, so a refresh with unchanged
            // data leaves the view model untouched.
            if (viewModel.IsNewComplete != item.DynamicItem.IsNewCompleted)
                viewModel.IsNewComplete = item.DynamicItem.IsNewCompleted;
            if (viewModel.CurrentCount != item.DynamicItem.CurrentValue)
                viewModel.CurrentCount = item.DynamicItem.CurrentValue;
            // A claim is open whenever AwardLevel differs from CurrentLevel: AwardLevel 1 with
            // CurrentLevel 2 gives true, and equal levels give false.
            if (viewModel.CanGetAward != !(item.DynamicItem.AwardLevel == item.DynamicItem.CurrentLevel))
                viewModel.CanGetAward = !(item.DynamicItem.AwardLevel == item.DynamicItem.CurrentLevel);
        }
        #region 设置用户奖励数据
        public void UserGetWard(AchievementItemViewModel viewModel)
        {
            // Entries are keyed by currency code; keys other than "CD" and "CP" are skipped
            // without effect.
            var awardlist = viewModel.AwardList.ToList();
            MainScreenViewModel menuRoot = menuService.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel ;
            foreach (var item in awardlist)
            {
                if (item.key == "CD")
                {
                    // Diamonds are added straight to the user's info, while CP further down goes
                    // through a RequestCpCountChangeCommand instead.
                    DataService.UserCommonInfo.Diamond += item.value;
                    menuService.RefreshMainScreenDataAndPlayAnim(FlyObjectType.CD, (float)0.8,true);
                    var ar = new BonusAssetsCommand() { fromSource = SourceItem.Achievement, item = BonusItem.Diamond, count = item.value };
                    Publish(ar);
                }
                else if (item.key == "CP")
                {
                    Publish(new RequestCpCountChangeCommand { Count = item.value });
                    menuService.RefreshMainScreenDataAndPlayAnim(FlyObjectType.CP, (float)0.8, true);
                    var ar = new BonusAssetsCommand() { fromSource = SourceItem.Achievement, item = BonusItem.Life, count = item.value };
                    Publish(ar);
                }
            }
        }
        #endregion

        public override void GetAward(AchievementItemViewModel viewModel)
        {
            base.GetAward(viewModel);
            // The waiting state is entered before the save, and both callbacks leave it, so the UI
            // is restored whether the save succeeds or fails.
            menuService.EnterWaitingLinkFaceBookState(true);
            var dsave = new D_Save();
            // Awards are applied only after the save confirms. The reward command then marks the
            // achievement as collected before the remaining count is checked.
            dsave.SuccessCallback = (str) =>
           {
               UserGetWard(viewModel);
               var arg = new Achievement_GetRewardCommand();
               arg.AchievementID = AchievementService.GetAchievementItemGroupBySortNumber(viewModel.SortNum).ComputeItem.AchievementID;
               arg.DoUpload = true;
               Publish(arg);
               // Once nothing is left to collect, the menu's "new achievement" indicator is
               // cleared.
               if (AchievementService.GetWaitingForCollectCount() <= 0)
               {
                   var ar = new RequestRefreshAchievementHaveNewCommand();
                   ar.IsHaveNewComplete = false;
                   Publish(ar);
               }
               // Re-running initialisation reloads the award list, target and claim state for the
               // level that was just advanced.
               viewModel.ExecuteInitAchievementItemCmd();
               menuService.EnterWaitingLinkFaceBookState(false);
           };
            dsave.FailureCallback = (str) =>
            {
                menuService.EnterWaitingLinkFaceBookState(false);
            };
            Publish(dsave);
        }
        private void SetDescribeLanguage(AchievementItemViewModel viewModel)
        {
            var item = AchievementService.GetAchievementItemGroupBySortNumber(viewModel.SortNum);
            // The target index is capped at 2: AwardLevel 0 to 2 is used as is, and AwardLevel 3
            // reads TargetValuesAtLevel[2]. That target fills the description's format argument.
            var dsr = string.Format(item.StaticItem.Discription, item.StaticItem.TargetValuesAtLevel[item.DynamicItem.AwardLevel <= 2 ? item.DynamicItem.AwardLevel : 2]);
            viewModel.Describe = dsr;
        }
        public override void InitAchievementItemCmd(AchievementItemViewModel viewModel)
        {
            base.InitAchievementItemCmd(viewModel);
            var item = AchievementService.GetAchievementItemGroupBySortNumber(viewModel.SortNum);
            viewModel.AwardLevel = item.DynamicItem.AwardLevel;
            // Once AwardLevel reaches AwardsAtLevel.Count, the last award set is shown instead.
            // With Count 3, AwardLevel 3 reads index 2, while AwardLevel 1 reads index 1.
            var awards = item.StaticItem.AwardsAtLevel[item.DynamicItem.AwardLevel != item.StaticItem.AwardsAtLevel.Count ? 
                item.DynamicItem.AwardLevel : item.StaticItem.AwardsAtLevel.Count - 1].Award;
            viewModel.AwardList = awards;
            viewModel.CurrentLevel = item.DynamicItem.CurrentLevel;
            SetDescribeLanguage(viewModel);
            // Uses the same cap at index 2 as the description, so the shown total matches the
            // target in the text.
            var total = item.StaticItem.TargetValuesAtLevel[item.DynamicItem.AwardLevel <= 2 ? item.DynamicItem.AwardLevel : 2];
            viewModel.TotalCount = total;
            viewModel.CanGetAward = !(item.DynamicItem.AwardLevel == item.DynamicItem.CurrentLevel);
            viewModel.Title = item.StaticItem.Title;
            viewModel.IsNewComplete = item.DynamicItem.IsNewCompleted;
            viewModel.CurrentCount = item.DynamicItem.CurrentValue;
            viewModel.CanGetAward = !(item.DynamicItem.AwardLevel == item.DynamicItem.CurrentLevel);
        }
    }
}
