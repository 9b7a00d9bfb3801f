// Stand-in for the CnControls joystick asset: its axes are the engine stand-in's input axes.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) => UnityEngine.Input.GetAxis(axisName);
    }
}
