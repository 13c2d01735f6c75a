using UnityEngine;
using RenleDor.Util;
using uFrame.Logic.InBuilt;
using UniRx;
using uFrame.IOC;
using RenleDor.TinyUGUI;

namespace RenleDor.AEX
{
    public class CenterCommonScreenController : CenterCommonScreenControllerBase
    {
        public CenterCommonScreenController()
        {
        }

        public override void InitializeCenterCommonScreen(CenterCommonScreenViewModel viewModel)
        {
            base.InitializeCenterCommonScreen(viewModel);
        }
    }
}
