using I2.Loc;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class SnailSkinItemController : SnailSkinItemControllerBase
    {
        public SnailSkinItemController()
        {
        }

        // An owned skin is equipped (SnailSkinUIService tells the items and the character); one not owned is only looked
        // at: the equipped one stays chosen.
        public override void ChangeCurrentSkinCmd(SnailSkinItemViewModel viewModel)
        {
            base.ChangeCurrentSkinCmd(viewModel);
            if (viewModel.IsOwn)
            {
                SnailSkinUIService.Instance.ChangedCurrentEquipSkin(viewModel.SkinId);
            }
            else
            {
                foreach (var item in SnailSkinUIService.Instance.AllSnailSkinItemArray)
                {
                    item.IsSelect = item.SkinId == DataService.instance.UserCommonInfo.SnailSkin;
                }
            }
        }

        // The skin's name in the language now chosen.
        public override void RefreshItemFont(SnailSkinItemViewModel viewModel)
        {
            base.RefreshItemFont(viewModel);
            viewModel.SkinName = ScriptLocalization.Get(DataService.instance.GeneralInfo.SkinDic[viewModel.SkinId.ToString()]["name"].Value<string>());
        }
    }
}
