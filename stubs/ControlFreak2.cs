// Stand-in for the ControlFreak2 input asset: the types that its fragments in src/ControlFreak2 name.
// Like the asset's own source, it builds with the game (see src/Game.csproj).
using System.Collections.Generic;

namespace ControlFreak2
{
    public class InputRig
    {
        public class InputSource
        {
        }
    }
}

namespace ControlFreak2.Internal
{
    public class InputBindingBase
    {
    }

    public class BindingDescriptionList : List<BindingDescription>
    {
    }
}
