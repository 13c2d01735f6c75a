using System.Linq;

namespace RenleDor.AEX
{
    public class RoleScreenController : RoleScreenControllerBase
    {
        public RoleScreenController()
        {
        }

        // the magic panel's compound items and the box slots start with the screen
        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);
            var roleScreen = (RoleScreenViewModel)viewModel;
            // the skins the screen lists are those the skin service sorts when one is got
            SnailSkinUIService.Instance.roleScreen = roleScreen;
            SnailSkinUIService.Instance.AllSnailSkinItemArray = roleScreen.SkinItemCollection;
            CompoundManager.Instance.InitCompoundInfo(roleScreen);
            roleScreen.ExecuteRefreshBox();
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            ((RoleScreenViewModel)viewModel).ExecuteRefreshBox();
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
            OpenBoxManager.Instance.TryCollectBox(false);
            viewModel.ExecuteRefreshBox();
        }

        public override void ColletBoxCmd(RoleScreenViewModel viewModel)
        {
            base.ColletBoxCmd(viewModel);
            var item = viewModel.OpenBoxItemCollection.FirstOrDefault(b => b.OpenBoxItemState == OpenBoxState.OpenComplete);
            if (item != null)
            {
                item.ExecuteCollectBox();
            }
        }

        public override void PayForCollectBoxCmd(RoleScreenViewModel viewModel)
        {
            base.PayForCollectBoxCmd(viewModel);
            var item = viewModel.OpenBoxItemCollection.FirstOrDefault(b => b.OpenBoxItemState == OpenBoxState.OpenNotComplete);
            if (item != null)
            {
                item.ExecutePayForOpenBox();
            }
        }
    }
}
