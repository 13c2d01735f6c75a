using UnityEngine;
using Invert.uFrame;

namespace RenleDor.AEX
{
    public class PlayerSignOffCommandBase
    {
    }
}
