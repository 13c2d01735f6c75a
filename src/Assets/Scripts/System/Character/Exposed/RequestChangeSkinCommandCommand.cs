/*
 * Command carrying the skin id to apply; the controller publishes it to CharacterService.
 */
using RenleDor.AEX;
using UnityEngine;

namespace RenleDor.AEX
{
	public class RequestChangeSkinCommandCommand : uFrame.MVVM.ViewModelCommand
	{
		private int _SkinId;
		
		public int SkinId
		{
			get { return _SkinId; }
			set { _SkinId = value; }
		}
	}
}
