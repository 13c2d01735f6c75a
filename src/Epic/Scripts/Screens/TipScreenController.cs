/*
 * Controller for the tip screen that adds nothing beyond the base initialization.
 */
using UniRx;
using DG.Tweening;
using UnityEngine;

namespace RenleDor.AEX
{
    public class TipScreenController : TipScreenControllerBase
    {
        public override void InitializeTipScreen(TipScreenViewModel viewModel)
        {
            base.InitializeTipScreen(viewModel);
        }
    }
}
