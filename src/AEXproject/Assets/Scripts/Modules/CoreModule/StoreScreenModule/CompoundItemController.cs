/*
 * Runs the shared compound-item flow for the A, B and C variants, which supply their data through
 * the virtual hooks declared here. FreeCreateCmd starts a compound when enough power is stored,
 * writing start time, size and spent power through the hooks and then saving. PayCreateCmd spends
 * diamonds to claim early. ClickGetItemCmd shows the effect and, one second later, grants the
 * reward through AddPropData and clears the size. UpdateCmd copies stored values into the view
 * model, and the subscriptions made in InitAfterBindCmd recompute CompoundState whenever GSize,
 * NeedTime, GValue or CompoundDisable changes.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM;
using Newtonsoft.Json.Linq;
using uFrame.MVVM.Services;
using uFrame.IOC;

namespace RenleDor.AEX
{
    public class CompoundItemController : CompoundItemControllerBase
    {
        [Inject]
        public DataService dataService;

        /// <summary>
        /// TSrv supplies the current time for the start stamp; timeService is used by the B and C
        /// subclasses for their repeating timers.
        /// </summary>
        [Inject]
        public TimeService TSrv;

        [Inject]
        public MenuService menuService;

        [Inject]
        public TimeService timeService;

        public IDisposable id;

        public CompoundItemController()
        {
        }

        public override void InitializeCompoundItem(CompoundItemViewModel viewModel)
        {
            base.InitializeCompoundItem(viewModel);
        }

        /// <summary>
        /// Maps size 1, 2 and 3 to "small", "middle" and "big"; any other size gives an empty
        /// string.
        /// </summary>
        public string GetStringTypeFromGSize(int Gsize)
        {
            switch (Gsize)
            {
                case 1:
                    return "small";
                case 2:
                    return "middle";
                case 3:
                    return "big";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The diamond cost for the remaining seconds comes from MenuService.Instance, not from the
        /// injected menuService.
        /// </summary>
        public int GetNeedDiamond(int remainTime)
        {
            return MenuService.Instance.GetNeedDiamond(remainTime);
        }

        public override void FreeCreateCmd(CompoundItemViewModel viewModel)
        {
            base.FreeCreateCmd(viewModel);
            // Only the big size is started here. Size is 3 when GValue reaches Compound3NeedPower
            // and 0 otherwise, so 80 power against a need of 100 gives size 0 and nothing starts.
            if (viewModel.GValue >= viewModel.Compound3NeedPower) {
                viewModel.GSize = 3;
            } else {
                viewModel.GSize = 0;
            }

            if (viewModel.GSize != 0) {
                TaskManager.Instance.IncreaseTaskValue("task_011", 1, true);
                // The start time is stored as a file-time string, the same format AddPropData
                // writes when it resets the stamp.
                SetDataCompoundStartTime(TSrv.GetCurrentTime().ToFileTime().ToString());
                SetDataGSize(viewModel.GSize);
                // The variant hooks subtract this amount from stored power.
                SetDataGPower(viewModel.Compound3NeedPower);
                SetEventCompoundState(true);
                CompoundManager.Instance.StartCompound();
                var D_Save = new D_Save();
                D_Save.SuccessCallback = (string s) => { };
                // Saves with an empty success callback, then asks screens to refresh.
                Publish(D_Save);
                Publish(new RefreshScreenCommand());
            }
           
        }

        /// <summary>
        /// Empty hooks; each variant subclass writes to its own user-data fields.
        /// </summary>
        public virtual void SetEventCompoundState(bool isCompound)
        {
     
        }

        public virtual void SetDataCompoundStartTime(string time)
        {

        }

        public virtual void SetDataGSize(int size)
        {

        }

        public virtual void SetDataGPower(int power)
        {

        }

        public virtual void PayCreateEvent(CompoundItemViewModel viewModel)
        {

        }

        public override void PayCreateCmd(CompoundItemViewModel viewModel, System.Action<bool> arg)
        {
            base.PayCreateCmd(viewModel, arg);
            // check meet needDiamond
            if (dataService.UserCommonInfo.Diamond >= viewModel.NeedGD) {
     
                // Diamonds are deducted first, so the consumption command and the immediate claim
                // both run after the balance is reduced.
                dataService.UserCommonInfo.Diamond -= viewModel.NeedGD;

               

                PayCreateEvent(viewModel);
                // Claiming grants the reward through ClickGetItemCmd; compound state is switched
                // off afterwards.
                viewModel.ExecuteClickGetItemCmd();
                SetEventCompoundState(false);
                
                Publish(new D_Save());
            }
            // not reach diamond require
            else {
                // Too few diamonds opens the buy-tip prompt in diamond mode, with the center
                // screen recorded as the origin so that closing the prompt returns input there.
                var cmd = new RequestOpenBuyTipScreenCommand();
                cmd.State = BuyTipState.BuyDiamond;
                cmd.FromScreenType = typeof(CenterScreenViewModel);
                Publish(cmd);
            }
        }

        /// <summary>
        /// Assigns only on change, so subscribers to CompoundState are not notified when the state
        /// repeats.
        /// </summary>
        void SetCompoundStateDetectSelf(CompoundItemViewModel viewModel, CompoundState state)
        {
            if (viewModel.CompoundState != state) viewModel.CompoundState = state;
        }

        /// <summary>
        /// With no compound running (size 0), the item is Disable if disabled or not compoundable
        /// and NotStart otherwise. While running, it is Complete once NeedTime is 0 or less and
        /// Progress otherwise.
        /// </summary>
        public void SetCompoundItemState(CompoundItemViewModel viewModel)
        {
            // not compounding
            if (viewModel.GSize == 0) {
                if (viewModel.CompoundDisable == true) SetCompoundStateDetectSelf(viewModel, CompoundState.Disable);
                else if (viewModel.CanCompoundItem == true) SetCompoundStateDetectSelf(viewModel, CompoundState.NotStart);
                else SetCompoundStateDetectSelf(viewModel, CompoundState.Disable);
            }
            // is compounding
            else {
                if (viewModel.NeedTime <= 0) {
                    SetCompoundStateDetectSelf(viewModel, CompoundState.Complete);
                } else {
                    SetCompoundStateDetectSelf(viewModel, CompoundState.Progress);
                }
            }

            
        }

        /// <summary>
        /// These defaults return 0, so a controller without overrides reports no power, size,
        /// reward or remaining time.
        /// </summary>
        public virtual int GetGValue()
        {
            return 0;
        }

        public virtual int GetGSize()
        {
            return 0;
        }

        public virtual int GetCompoundPropValue()
        {
            return 0;
        }

        public virtual int GetRemainTime()
        {
            return 0;
        }

        public override void UpdateCmd(CompoundItemViewModel viewModel)
        {
            base.UpdateCmd(viewModel);
            viewModel.GValue = GetGValue();
            // Size is compared before assignment so the GSize subscription, which calls
            // StartCompound, fires only on real changes.
            if (viewModel.GSize != GetGSize()) viewModel.GSize = GetGSize();
            viewModel.CompoundPropValue = GetCompoundPropValue();

            if (viewModel.GSize != 0) {
                var remainTime = GetRemainTime();
                // compounding over
                if (remainTime <= 0) {
                    // A finished compound shows zero time; NeedGD is not recomputed on this path.
                    viewModel.NeedTime = 0;
                }
                else {
                    viewModel.NeedTime = remainTime;
                    viewModel.NeedGD = GetNeedDiamond(viewModel.NeedTime);
                }
            }

        }

        public virtual void AddPropCountData(int count)
        {

        }

        public virtual void AddPropData(CompoundItemViewModel viewModel)
        {
            // Every claim adds 1 to achievement a014 and asks for upload.
            var cmd_archive = new Achievement_SetValueCommand();
            cmd_archive.AchievementID = "a014";
            cmd_archive.Value = 1;
            cmd_archive.IsIncrease = true;
            cmd_archive.DoUpload = true;
            Publish(cmd_archive);

            // The reward count is added only when the stored size is 3, read through the hook and
            // not from the view model.
            if (GetGSize() == 3)
            {
                AddPropCountData(viewModel.CompoundPropValue);
            }
            SetDataGSize(0);
            viewModel.GSize = 0;
            // Resets the start stamp by round-tripping file time 0 through DateTime.
            SetDataCompoundStartTime(DateTime.FromFileTime(0).ToFileTime().ToString());

            var D_Save = new D_Save();
            D_Save.SuccessCallback = (string s) => { };
            Publish(D_Save);
        }

        public virtual void SetRemainTimeAndNeedGD(CompoundItemViewModel viewModel)
        {

        }

        public override void ClickGetItemCmd(CompoundItemViewModel viewModel)
        {
            base.ClickGetItemCmd(viewModel);
            viewModel.ExecuteShowGetPropEffect();
            // The reward, the manager's count refresh and the main-screen refresh all wait one
            // second after the effect is triggered.
            Observable.Timer(TimeSpan.FromSeconds(1.0)).Subscribe(_ =>
            {
                AddPropData(viewModel);
                CompoundManager.Instance.RefreshGPropCount();
                MainScreenViewModel mainscreeVM = menuService.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
                mainscreeVM.ExecuteMainScreenRefresh();
            });           
        }

        /// <summary>
        /// Only size 3 has a duration, read as need_second from the "big" entry of
        /// FragmentCombineTable; other sizes return 0.
        /// </summary>
        public int GetCompoundNeedTime(CompoundItemViewModel viewModel)
        {
            switch (viewModel.CanCompoundGSize)
            {
                case 3:
                    return dataService.GeneralInfo.FragmentCombineTable["big"]["need_second"].Value<int>();
            }
            return 0;
        }

        public override void InitAfterBindCmd(CompoundItemViewModel viewModel)
        {
            base.InitAfterBindCmd(viewModel);
            // While time remains, the state is recomputed only if it is not already Progress. At 0
            // or less it is always recomputed and StartCompound is called.
            viewModel.NeedTimeProperty.Subscribe((time) =>
            {
                if (time > 0) {
                    if (viewModel.CompoundState != CompoundState.Progress) {
                        SetCompoundItemState(viewModel);
                    }
                }
                else {
                    SetCompoundItemState(viewModel);
                    CompoundManager.Instance.StartCompound();
                }
                
            });
            // Any size change, including the reset to 0 after a claim, recomputes the state and
            // calls StartCompound.
            viewModel.GSizeProperty.Subscribe((size) =>
            {
                SetCompoundItemState(viewModel);
                CompoundManager.Instance.StartCompound();
            });
            viewModel.GValueProperty.Subscribe((value) =>
            {
                SetCompoundItemState(viewModel);
                // Uses strict greater-than: with a need of 100, power 100 does not call
                // StartCompound here but 101 does, provided the item is Disable and not forced
                // off.
                if (value > viewModel.Compound3NeedPower && viewModel.CompoundState == CompoundState.Disable && viewModel.CompoundDisable == false) {
                    CompoundManager.Instance.StartCompound();
                }
            });
            viewModel.CompoundDisableProperty.Subscribe((disable) =>
            {
                // Disabling forces Disable only when no compound is running, so a running compound
                // keeps Progress or Complete.
                if (disable) {
                    if (viewModel.GSize == 0) viewModel.CompoundState = CompoundState.Disable;
                }
                else {
                    SetCompoundItemState(viewModel);
                }
            });
        }

        public override void ShowGetPropEffect(CompoundItemViewModel viewModel)
        {
            base.ShowGetPropEffect(viewModel);
         
        }
    }
}
