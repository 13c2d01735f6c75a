/*
 * Command that carries the SnailBubbleItem to open; BubbleUIService publishes it from the
 * manager's open event and reads it in its handler.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine.Events;


namespace RenleDor.AEX
{
public class OpenBubbleUICommandBase { 
    private SnailBubbleItem _SnailBubbleItem;
    public SnailBubbleItem SnailBubbleItem {
        get { return _SnailBubbleItem; }
        set { _SnailBubbleItem = value; }
    }
}

public class OpenBubbleUICommand : OpenBubbleUICommandBase  {
}

}
