// Stand-in for the host's interop assembly of the core liquid class; there is no COM here.
using System.Collections.Generic;
using HXPARAMSLib;

namespace Quasavel.Interop.HxCoreLiquid
{
    /// <summary>
    /// A TADM step as the host numbers it; the code only casts the host's number to it.
    /// </summary>
    public enum HxCoreTadmStep
    {
    }

    /// <summary>
    /// The core liquid class of one instrument; keeps each tolerance band it is given where the
    /// host can read it back.
    /// </summary>
    public class HxCoreLiquidClassClass
    {
        /// <summary>
        /// The bands set, by liquid class name, volume and step.
        /// </summary>
        public static readonly Dictionary<(string, double, HxCoreTadmStep), HxPars> ToleranceBands = new Dictionary<(string, double, HxCoreTadmStep), HxPars>();

        public string InstrumentName { get; private set; }

        public void InitCoreLiquidClass(string instrumentName, bool readOnly)
        {
            InstrumentName = instrumentName;
        }

        public void SetToleranceBand(string liquidClassName, double volume, HxCoreTadmStep tadmStep, object toleranceBand)
        {
            ToleranceBands[(liquidClassName, volume, tadmStep)] = (HxPars)toleranceBand;
        }
    }
}
