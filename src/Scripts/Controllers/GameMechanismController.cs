using Newtonsoft.Json.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GameMechanismController : GameMechanismControllerBase
    {
        public override void Mechanism_Init(GameMechanismViewModel viewModel)
        {
            base.Mechanism_Init(viewModel);

            // The props and the skill the player took into this level (GameService.SetPropsWhenStartGameHandler).
            var gameService = GameService.Instance;
            if (gameService != null)
            {
                viewModel.PropA = gameService.PropA;
                viewModel.PropB = gameService.PropB;
                viewModel.PropC = gameService.PropC;
                viewModel.MainObjectSkillType = gameService.SkillType;
            }

            // Jump, MoveForward, Drop and HalfGravity are used by tapping the hot areas; the other skills work by themselves.
            viewModel.IsActiveSkill = viewModel.MainObjectSkillType == MainObjectSkillType.Jump
                || viewModel.MainObjectSkillType == MainObjectSkillType.MoveForward
                || viewModel.MainObjectSkillType == MainObjectSkillType.Drop
                || viewModel.MainObjectSkillType == MainObjectSkillType.HalfGravity;

            // The skill's parameters (its row of the skill table); the level's snail becomes the skill's snail.
            viewModel.SkillPara = (JObject)DataService.instance.GeneralInfo.SkillTable[((int)viewModel.MainObjectSkillType).ToString()];
            var game = GameController.GetGame();
            if (viewModel.MainObjectSkillType != MainObjectSkillType.None && game != null && game.Mechanism == viewModel)
            {
                game.SwitchMainObjectSkill.OnNext(new SwitchMainObjectSkillCommand { SkillType = viewModel.MainObjectSkillType });
            }
        }
    }
}
