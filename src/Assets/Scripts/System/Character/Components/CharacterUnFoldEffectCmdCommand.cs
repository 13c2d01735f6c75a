/*
 * Command that carries an UnFoldArgument through the view model's unfold signal to the controller.
 */
using RenleDor.AEX;
using UnityEngine;

namespace RenleDor.AEX
{
	public class CharacterUnFoldEffectCmdCommand : uFrame.MVVM.ViewModelCommand
	{
		private UnFoldArgument _Argument;
		
		public UnFoldArgument Argument
		{
			get { return _Argument; }
			set { _Argument = value; }
		}
	}
}
