// Stand-in for the host's COM server of the liquid-class database; there is no COM here.
using System.Collections.Generic;
using HXPARAMSLib;

namespace HXSTARLIQUIDLib
{
    /// <summary>
    /// The liquid-class database, kept in memory: the host fills <see cref="LiquidClasses"/>.
    /// </summary>
    public class HxStarLiquidClassClass : HxStarLiquidClass
    {
        /// <summary>
        /// Each liquid class's parameters by its name.
        /// </summary>
        public static readonly Dictionary<string, HxPars> LiquidClasses = new Dictionary<string, HxPars>();

        public int InitStarLiquidClass(object configurationFile, object readOnly, object liquidDbName, object createNew)
        {
            return 0;
        }

        /// <summary>
        /// Copies the entries of the named class into resultPars.
        /// </summary>
        public void GetLiquidClass(string liquidClassName, object resultPars, bool checkValidationState)
        {
            var storedPars = LiquidClasses[liquidClassName];
            foreach (var key in (object[])storedPars.GetKeys())
            {
                ((HxPars)resultPars).Add(storedPars.Item1(key), key);
            }
        }

        /// <summary>
        /// The interface's reserved slot; the runtime drops it, so it is a plain method that
        /// nothing calls.
        /// </summary>
        public void _VtblGap1_4() { }
    }
}
