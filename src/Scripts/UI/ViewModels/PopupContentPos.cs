/*
 * Concrete argument type for SetContentPosCmd; all its members come from PopupContentPosBase.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UniRx;

namespace RenleDor.AEX
{
    public class PopupContentPos : PopupContentPosBase
    {

    }
}
