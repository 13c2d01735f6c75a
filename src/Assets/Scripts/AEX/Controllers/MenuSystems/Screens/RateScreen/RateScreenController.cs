/*
 * Subclasses the generated rate-screen controller base; its initialization override only forwards
 * to the base.
 */
using UnityEngine;
using uFrame.IOC;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{    
    public class RateScreenController : RateScreenControllerBase
    {
        public override void InitializeRateScreen(RateScreenViewModel viewModel)
        {
            // Removing this call would skip the base class's initialization of the view model.
            base.InitializeRateScreen(viewModel);
        }

        

    }
}
