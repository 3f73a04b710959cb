using System;
using System.Linq;

namespace Photon.Pun.Demo.Hub
{
    public class DemoPunPlayerMenu
    {
        // True once the framework plugin is imported: a type of Photon.Pun is loaded.
        public static bool isPunAvailable
        {
            get
            {
                return AppDomain.CurrentDomain.GetAssemblies()
                    .Any(assembly => assembly.GetTypes().Any(type => type.Namespace == "Photon.Pun"));
            }
        }
    }
}
