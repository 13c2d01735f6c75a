/*
 * Keeps the shared CharacterGUIRoot view model in step with the stored user skin and with requests
 * to place the character in a GUI holder. Setup publishes the service through the static Instance,
 * and the base Setup subscribes the two handlers. A skin change is also written back to user data
 * and forwarded as a map-character skin command. The setters at the end write straight to the view
 * model.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using UniRx;

namespace RenleDor.AEX
{
	public class CharacterService : CharacterServiceBase
	{
		[Inject("CharacterGUIRoot")] public SkeletonCharacterViewModel CharacterGUIRoot;
		[Inject] public  DataService dataService;
		public static CharacterService Instance;
		
		public override void Setup()
		{
			base.Setup();
			Instance = this;
		}
		
		public override void RequestCharacterInGUICommandHandler(RequestCharacterInGUICommand data)
		{
			base.RequestCharacterInGUICommandHandler(data);
			// This sync is silent: NeedPlayChangeSkinAnim is cleared before SkinIndex changes,
			// unlike in an explicit skin change request.
			if(CharacterGUIRoot.SkinIndex != dataService.UserCommonInfo.SnailSkin)
			{
				CharacterGUIRoot.NeedPlayChangeSkinAnim = false;
				CharacterGUIRoot.SkinIndex = dataService.UserCommonInfo.SnailSkin;
			}
			// When both the holder and the sequence already match the request, neither one is
			// reassigned.
			if (CharacterGUIRoot.GUIHolderName == data.GUIHolderFlag && CharacterGUIRoot.AnimationSequenceName == data.AnimationSequenceFlag)
			{
				return;
			}
			CharacterGUIRoot.GUIHolderName = data.GUIHolderFlag;
			CharacterGUIRoot.AnimationSequenceName = data.AnimationSequenceFlag;
		}

		public override void RequestChangeSkinCommandHandler(RequestChangeSkinCommandCommand data)
		{
			base.RequestChangeSkinCommandHandler(data);
			CharacterGUIRoot.NeedPlayChangeSkinAnim = true;
			CharacterGUIRoot.SkinIndex = data.SkinId;
			dataService.UserCommonInfo.SnailSkin = data.SkinId;
			RequestChangeMapCharacterSkinCommand requestChangeMapCharacterSkinCommand = new RequestChangeMapCharacterSkinCommand();
			requestChangeMapCharacterSkinCommand.SkinId = data.SkinId;
			Publish(requestChangeMapCharacterSkinCommand);
		}
		
		public void SetSequenceName(string name)
		{
			CharacterGUIRoot.AnimationSequenceName = name;
		}
		
		public void SetGUIHolderName(string name)
		{
			CharacterGUIRoot.GUIHolderName = name;
		}
		
		public void SetPosition(Vector3 position)
		{
			CharacterGUIRoot.CharacterPosition = position;
		}

		
		public void SetScale(Vector3 scale)
		{
			CharacterGUIRoot.LocalScale = scale;
		}
	}
}
