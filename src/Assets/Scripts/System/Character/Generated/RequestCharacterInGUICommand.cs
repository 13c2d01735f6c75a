using RenleDor.AEX;
using UnityEngine;
using UniRx;
namespace RenleDor.AEX {
    /// <summary>
    /// RequestCharacterInGUICommand is the shareable version of the command.
    /// </summary>    
    public class RequestCharacterInGUICommand:RequestCharacterInGUICommandBase{

    }
}
