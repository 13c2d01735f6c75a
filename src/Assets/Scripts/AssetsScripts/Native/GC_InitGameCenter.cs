/*
 * Declares an empty base class and an empty derived class, neither of which holds data.
 */
using UnityEngine;

namespace RenleDor.AEX {
    public class GC_InitGameCenterBase {
    }

    public class GC_InitGameCenter : GC_InitGameCenterBase {
    }
}
