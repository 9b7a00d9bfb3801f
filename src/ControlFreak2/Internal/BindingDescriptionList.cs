/*
 * Describes one input binding so that it can be listed, and declares the interface through which
 * binding holders report their bindings and which keys, axes or emulation they use.
 */
namespace ControlFreak2.Internal
{
    [System.Serializable]
    public struct BindingDescription
    {
        public BindingType type;
        public string name;
        public string nameFormatted;
        public string menuPath;
        public InputBindingBase binding;
        public InputRig.InputSource axisSource;
        public UnityEngine.Object undoObject;
             
        
        /// <summary>
        /// Each member is a single bit, so values can be OR-combined into a filter. All is the
        /// union of the seven.
        /// </summary>
        [System.FlagsAttribute]
        public enum BindingType  //Keep actual bit masks here
        {
            Digital = 0x01,
            Axis = 0x02,
            Direction = 0x04,
            JoystickState = 0x08,
            GestureState = 0x10,
            EmuTouch = 0x20,
            MousePos = 0x40,
            All = (Digital | Axis | Direction | JoystickState | GestureState | EmuTouch | MousePos)
        }
    }

    
    public interface IBindingContainer
    {
        void GetSubBindingDescriptions(BindingDescriptionList descList, UnityEngine.Object undoObject, string parentMenuPath);
        bool IsBoundToKey(UnityEngine.KeyCode key, InputRig rig);
        bool IsBoundToAxis(string axisName, InputRig rig);
        bool IsEmulatingTouches();
        bool IsEmulatingMousePosition();
    }
}
