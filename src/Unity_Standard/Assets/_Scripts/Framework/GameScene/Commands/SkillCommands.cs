/*
 * Declares two payload-free commands, one for changing the selected skill and one for linking
 * Facebook.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;

namespace RenleDor.AEX
{
	public class ChangeSelectSkillCmdCommand : ViewModelCommand
	{
	}

	public class LinkFaceBookCommand : ViewModelCommand
	{
	}
}
