// Stand-in for the touch-input library's manager. It uses the game's VirtualAxis, so it is compiled
// with src/ (see src/src.csproj), not into the engine stand-in.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, VirtualAxis> virtualAxes = new Dictionary<string, VirtualAxis>();

        public static int TouchCount { get { return Input.touchCount; } }
        public static Touch GetTouch(int index) { return Input.GetTouch(index); }

        /// <summary>The last axis registered under a name answers for it; a reloaded scene's replaces the old.</summary>
        public static void RegisterVirtualAxis(VirtualAxis virtualAxis) { virtualAxes[virtualAxis.Name] = virtualAxis; }

        /// <summary>A registered axis's value when it is not 0, else Input's axis.</summary>
        public static float GetAxis(string axisName)
        {
            VirtualAxis virtualAxis;
            if (virtualAxes.TryGetValue(axisName, out virtualAxis) && virtualAxis.Value != 0) return virtualAxis.Value;
            return Input.GetAxis(axisName);
        }
    }
}
