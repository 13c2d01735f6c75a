/*
 * Carries no payload; its handler runs the create-default-data hook and then republishes this
 * command.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
namespace RenleDor.AEX
{
    public class Achievement_CreateDefaultDataCommand : ViewModelCommand
    {
    
    }
}
