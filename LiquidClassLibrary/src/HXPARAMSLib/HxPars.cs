using System.Runtime.InteropServices;

namespace HXPARAMSLib
{
    /// <summary>
    /// Class interface of the parameter collection: <c>new HxPars()</c> creates the class that
    /// CoClass names.
    /// </summary>
    [ComImport]
    [Guid("62458BA1-1DEB-11D1-8C7D-004095E12BC7")]
    [CoClass(typeof(HxParsClass))]
    public interface HxPars : IHxPars3
    {
    }
}
