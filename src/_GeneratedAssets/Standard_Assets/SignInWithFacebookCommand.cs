/*
 * An empty command type carried by the window's SignInWithFacebook signal.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SignInWithFacebookCommand : ViewModelCommand
    {
    }
}
