using System.Runtime.InteropServices;

namespace HXSTARLIQUIDLib
{
    /// <summary>
    /// Class interface of the liquid-class database: <c>new HxStarLiquidClass()</c> creates the
    /// class that CoClass names.
    /// </summary>
    [ComImport]
    [Guid("CCA55269-8A98-476F-9A54-F76582975AE9")]
    [CoClass(typeof(HxStarLiquidClassClass))]
    public interface HxStarLiquidClass : IHxStarLiquidClass4
    {
    }
}
