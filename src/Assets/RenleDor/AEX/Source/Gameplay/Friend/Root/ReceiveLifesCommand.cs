/*
 * Declares a uFrame view-model command whose payload is a list of PlayFab ids, held in PlayFabId.
 */
using System.Collections.Generic;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class ReceiveLifesCommand : ViewModelCommand
    {
        public List<string> PlayFabId { get; set; }
    }
}
