/*
 * After the base wiring, seeds each new character view model's SkinIndex from the stored user
 * skin, so it starts with the saved skin. The two command overrides only call the empty base
 * hooks.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;
using RenleDor.AEX;
namespace RenleDor.AEX {
    public class SkeletonCharacterController : SkeletonCharacterControllerBase {
		
		[Inject] public  DataService dataService;

		public override void InitializeSkeletonCharacter(SkeletonCharacterViewModel viewModel)
		{
			base.InitializeSkeletonCharacter(viewModel);
			viewModel.SkinIndex = dataService.UserCommonInfo.SnailSkin;
		}

		public override void RequestChangeSkinCommand(SkeletonCharacterViewModel viewModel, RequestChangeSkinCommandCommand arg) {
			base.RequestChangeSkinCommand(viewModel, arg);
			
        }

        public override void CharacterUnFoldEffectCmd(SkeletonCharacterViewModel viewModel, UnFoldArgument arg) {
            base.CharacterUnFoldEffectCmd(viewModel, arg);
        }
    }
}
