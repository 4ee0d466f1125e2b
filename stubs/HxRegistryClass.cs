// Stand-in for the host's interop assembly of its registry; there is no COM here.
using System;
using System.IO;

namespace Quasavel.Interop.HxReg
{
    /// <summary>
    /// Where the host keeps its instruments' settings.
    /// </summary>
    public class HxRegistryClass
    {
        /// <summary>
        /// The path of the instrument's configuration file, in the program's folder.
        /// </summary>
        public string InstClassCfgFile(string instrumentName)
        {
            return Path.Combine(AppContext.BaseDirectory, instrumentName + ".cfg");
        }
    }
}
