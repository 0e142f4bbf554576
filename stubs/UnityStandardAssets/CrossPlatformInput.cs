// Replacement for Unity's standard assets' CrossPlatformInputManager, which no registry serves:
// it gives the named axis from the engine stand-in's Input, which the host sets.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}
