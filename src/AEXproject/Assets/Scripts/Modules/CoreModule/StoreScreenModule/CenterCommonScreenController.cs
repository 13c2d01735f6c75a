/*
 * Controller for a common center-screen child; it only runs the base initialization and adds no
 * behaviour of its own.
 */
using UnityEngine;
using UniRx;
using uFrame.IOC;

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
