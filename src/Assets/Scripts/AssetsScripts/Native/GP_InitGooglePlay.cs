/*
 * Declares an empty base class and an empty derived class, neither of which holds data.
 */
using UnityEngine;

namespace RenleDor.AEX {
    public class GP_InitGooglePlayBase {
    }

    public class GP_InitGooglePlay : GP_InitGooglePlayBase {
    }
}
