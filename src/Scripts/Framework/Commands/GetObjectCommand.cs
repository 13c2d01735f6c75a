/*
 * Parameterless command published on the loader's GetObject signal.
 */
using uFrame.MVVM;
using uFrame.Attributes;
using uFrame.Serialization;
using uFrame.IOC;
using uFrame.Kernel;
namespace RenleDor.AEX
{
    public class GetObjectCommand : ViewModelCommand
    {

    }
}
