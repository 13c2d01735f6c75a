using UnityEngine;
using uFrame.IOC;
using Newtonsoft.Json.Linq;
using UnityEngine.SocialPlatforms;

namespace RenleDor.AEX
{    
    public class RateScreenController : RateScreenControllerBase
    {
        public override void InitializeRateScreen(RateScreenViewModel viewModel)
        {
            base.InitializeRateScreen(viewModel);
        }

        

    }
}
