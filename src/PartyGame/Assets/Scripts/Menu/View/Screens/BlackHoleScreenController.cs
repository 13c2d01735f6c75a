/*
 * Handles the black hole screen's replay command by running a MiscCMDCommand with the string
 * "bh_reset" on the current game's main object; initialisation only defers to the base class.
 */
using UnityEngine;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.IOC;

namespace  RenleDor.AEX
{
    public class BlackHoleScreenController : BlackHoleScreenControllerBase
    {
        public override void InitializeBlackHoleScreen(BlackHoleScreenViewModel viewModel)
        {
            base.InitializeBlackHoleScreen(viewModel);

        }
        public override void ReplayBlackHoleLevelCmd(BlackHoleScreenViewModel viewModel)
        {
            base.ReplayBlackHoleLevelCmd(viewModel);
            
            MainObjectViewModel m_game = GameController.GetGame().MainObject;
            m_game.Execute(new MiscCMDCommand(){cmd = "bh_reset"});
        }
    }
}
