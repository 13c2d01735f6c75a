using Newtonsoft.Json.Linq;
using PogoTools;

namespace RenleDor.AEX
{
    /// <summary>
    /// Gives the player what a paid product holds; called only from a payment's success callback.
    /// </summary>
    public class PurchaseUIManager : Singleton<PurchaseUIManager>
    {
        // every snail skin at once
        public void BuyAllSnailSkin()
        {
            DataService dataService = DataService.instance;
            dataService.UserCommonInfo.OwnAllSanilSkin = true;
            foreach (JProperty skin in dataService.GeneralInfo.SkinDic.Properties())
            {
                int skinId;
                if (int.TryParse(skin.Name, out skinId))
                {
                    SnailSkinUIService.Instance.TryGetNewSnailSkin(skinId);
                }
            }
            dataService.Publish(new D_Save());
        }

        // one more group of physical (CP) on top of the player's maximum
        public void BuyPhysicalMax()
        {
            DataService dataService = DataService.instance;
            dataService.UserCommonInfo.CPExtraGroupCount += 1;
            dataService.Publish(new D_Save());
            UIDataManager.Instance.ChangedPhysical();
        }
    }
}
