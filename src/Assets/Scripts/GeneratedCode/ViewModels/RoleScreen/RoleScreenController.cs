/*
 * Drives the role screen: skin items, the two timed props and the box slots. On bind, it
 * subscribes screen updates to CompoundManager's prop-state events and SnailSkinUIService's skin
 * events. It then runs InitRoleScreenCmd to build one item per skin before
 * CompoundManager.InitCompoundInfo gets the screen. Prop counts and start times live in
 * dataService.UserCommonInfo, which UsePropCmd changes and saves by publishing D_Save. Box
 * commands defer to OpenBoxManager and to per-slot item commands.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using uFrame.IOC;

namespace RenleDor.AEX
{
    public class RoleScreenController : RoleScreenControllerBase
    {
        [Inject]
        public DataService dataService;

        [Inject]
        public TimeService TSrv;

        public RoleScreenController()
        {
        }

        // At the menu's start (MenuService.GameStartBindScreens), before the props' use states are first set; the magic
        // panel's compound items start with the screen, the box slots with its first refresh (RefreshScreenCmd).
        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);
            var roleScreen = (RoleScreenViewModel)viewModel;
            // The lambdas capture this roleScreen, so state changes go to the screen bound here.
            CompoundManager.Instance.InfiniteStateChangedEvent += state =>
            {
                roleScreen.PropInfiniteState = state;
                // Both flags come from the one state. IsUsing gives GBIsUsing true and CanUseGB
                // false, CanButNotUsing gives the reverse, and any other state leaves both false.
                roleScreen.GBIsUsing = state == PropState.IsUsing;
                roleScreen.CanUseGB = state == PropState.CanButNotUsing;
            };
            CompoundManager.Instance.ExploreStateChangedEvent += state =>
            {
                roleScreen.PropExplorerState = state;
                roleScreen.GCIsUsing = state == PropState.IsUsing;
                roleScreen.CanUseGC = state == PropState.CanButNotUsing;
            };
            SnailSkinUIService.Instance.GetNewHandler += skinId =>
            {
                foreach (var item in roleScreen.SkinItemCollection)
                {
                    // Marks each item carrying the new skin's id as owned. An id with no item
                    // changes nothing.
                    if (item.SkinId == skinId) item.IsOwn = true;
                }
            };
            // the equipped skin: the items' selection, and the character's skin (CharacterService keeps it in the data)
            SnailSkinUIService.Instance.EquipSnailSkinChangedHandler += skinId =>
            {
                roleScreen.SelectSkin = skinId;
                foreach (var item in roleScreen.SkinItemCollection)
                {
                    item.IsSelect = item.SkinId == skinId;
                }
                // Published after the items are updated, so the change request follows the
                // screen's new selection.
                Publish(new RequestChangeSkinCommandCommand { SkinId = skinId });
            };
            // Through the action wired in the base, this fills SkinItemCollection before
            // CompoundManager reads the screen.
            roleScreen.ExecuteInitRoleScreenCmd();
            CompoundManager.Instance.InitCompoundInfo(roleScreen);
        }

        // One item a skin of the skin table, owned or not, the equipped one selected; the props' counts.
        public override void InitRoleScreenCmd(RoleScreenViewModel viewModel)
        {
            base.InitRoleScreenCmd(viewModel);
            UserCommonInfo info = dataService.UserCommonInfo;
            // Cleared first, so a repeated init rebuilds the list rather than appending
            // duplicates.
            viewModel.SkinItemCollection.Clear();
            foreach (var skin in dataService.GeneralInfo.SkinDic)
            {
                var item = CreateViewModel<SnailSkinItemViewModel>();
                // Skin table keys are parsed as ints; a non-numeric key throws FormatException.
                item.SkinId = int.Parse(skin.Key);
                item.IsOwn = info.OwnSnailSkinIdArray.Contains(item.SkinId);
                item.IsSelect = item.SkinId == info.SnailSkin;
                item.SkinLevel = skin.Value["level"].Value<int>();
                item.ExecuteRefreshItemFont();
                viewModel.SkinItemCollection.Add(item);
            }
            viewModel.SelectSkin = info.SnailSkin;
            SnailSkinUIService.Instance.roleScreen = viewModel;
            // The service gets the screen and its finished collection before sorting and before
            // InitSnailSkinUIService is published.
            SnailSkinUIService.Instance.AllSnailSkinItemArray = viewModel.SkinItemCollection;
            SnailSkinUIService.Instance.SetSortOderAll();
            Publish(new InitSnailSkinUIService());
            viewModel.ExecuteRefreshScreenCmd();
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            var roleScreen = (RoleScreenViewModel)viewModel;
            UserCommonInfo info = dataService.UserCommonInfo;
            // Counts are copied from the saved user data on each refresh: GB3 for the infinite
            // prop, GC3 for the explorer prop.
            roleScreen.GBCount = info.GB3;
            roleScreen.GCCount = info.GC3;
            roleScreen.ExecuteRefreshBox();
        }

        // 2: the infinite lives prop, 3: the explorer prop; one of the kept ones is used from now on.
        public override void UsePropCmd(RoleScreenViewModel viewModel, int arg)
        {
            base.UsePropCmd(viewModel, arg);
            UserCommonInfo info = dataService.UserCommonInfo;
            // The start time is stored as ToFileTime's count of 100-nanosecond intervals since
            // 1601 UTC, written as a decimal string.
            string now = TSrv.GetCurrentTime().ToFileTime().ToString();
            // Nothing is used when arg is neither 2 nor 3, or when the count is zero. Example: GB3
            // = 1 with arg 2 leaves GB3 = 0 and a start time; a second arg 2 then only refreshes
            // and saves.
            if (arg == 2 && info.GB3 > 0)
            {
                info.GB3 -= 1;
                info.GBStartUseTime = now;
                viewModel.ExecuteShowUseHeartEffect();
                CompoundManager.Instance.StartUseInfinite();
            }
            else if (arg == 3 && info.GC3 > 0)
            {
                info.GC3 -= 1;
                info.GCStartUseTime = now;
                viewModel.ExecuteShowUseTowerEffect();
                CompoundManager.Instance.StartUseExplore();
            }
            // These run in every case: the screen refreshes, the data is saved through D_Save,
            // then RefreshScreenCommand is published.
            viewModel.ExecuteRefreshScreenCmd();
            Publish(new D_Save());
            Publish(new RefreshScreenCommand());
        }

        // each slot shows its box: none, waiting its turn, opening (pay to open it now) or open (collect it)
        public override void RefreshBox(RoleScreenViewModel viewModel)
        {
            base.RefreshBox(viewModel);
            foreach (var item in viewModel.OpenBoxItemCollection)
            {
                item.ExecuteRefreshOpenBoxItem();
            }
            viewModel.GBoxCount = OpenBoxManager.Instance.OwnBoxCount;
        }

        // the boxes open one after another by themselves: the next one not opened starts
        public override void StartOpenBoxCmd(RoleScreenViewModel viewModel)
        {
            base.StartOpenBoxCmd(viewModel);
            // OpenBoxManager does the starting, and the refresh right after shows the slots' new
            // states.
            OpenBoxManager.Instance.TryCollectBox(false);
            viewModel.ExecuteRefreshBox();
        }

        public override void ColletBoxCmd(RoleScreenViewModel viewModel)
        {
            base.ColletBoxCmd(viewModel);
            // Only the first finished box is collected per command; with none finished, nothing
            // happens.
            var item = viewModel.OpenBoxItemCollection.FirstOrDefault(b => b.OpenBoxItemState == OpenBoxState.OpenComplete);
            if (item != null)
            {
                item.ExecuteCollectBox();
            }
        }

        public override void PayForCollectBoxCmd(RoleScreenViewModel viewModel)
        {
            base.PayForCollectBoxCmd(viewModel);
            // Pays for the first box still opening, if any. The others wait for later commands.
            var item = viewModel.OpenBoxItemCollection.FirstOrDefault(b => b.OpenBoxItemState == OpenBoxState.OpenNotComplete);
            if (item != null)
            {
                item.ExecutePayForOpenBox();
            }
        }
    }
}
