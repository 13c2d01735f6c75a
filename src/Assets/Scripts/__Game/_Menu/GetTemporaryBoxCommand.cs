/*
 * Field-less command whose OpenBoxItemControllerBase handler passes its Sender to GetTemporaryBox.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GetTemporaryBoxCommand : ViewModelCommand
    {
    }
}
