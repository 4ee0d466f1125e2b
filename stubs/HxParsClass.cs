// Stand-in for the host's COM server of the HxPars parameter collection; there is no COM here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace HXPARAMSLib
{
    /// <summary>
    /// Keeps values under keys in the order they were added. A key is compared as a COM VARIANT
    /// carries it, so an enum key is its int value. Only the first key of a path is read: the
    /// project's code passes one, and the others arrive as Type.Missing.
    /// </summary>
    public class HxParsClass : HxPars
    {
        private readonly OrderedDictionary<object, object> items = new OrderedDictionary<object, object>();

        public object Item(object iKey0, object iKey1, object iKey2, object iKey3, object iKey4, object iKey5, object iKey6, object iKey7, object iKey8, object iKey9)
        {
            return items[Key(iKey0)];
        }

        public void Add(object iValue, object iKey0, object iKey1, object iKey2, object iKey3, object iKey4, object iKey5, object iKey6, object iKey7, object iKey8, object iKey9)
        {
            items[Key(iKey0)] = iValue;
        }

        public object Item1(object iKey)
        {
            return items[Key(iKey)];
        }

        public bool LookupItem(object iKey, out object poValue)
        {
            return items.TryGetValue(Key(iKey), out poValue);
        }

        public object GetKeys()
        {
            return items.Keys.ToArray();
        }

        public IEnumerator GetEnumerator()
        {
            return items.Values.GetEnumerator();
        }

        /// <summary>
        /// The interfaces' reserved slots; the runtime drops them, so they are plain methods that
        /// nothing calls.
        /// </summary>
        public void _VtblGap1_1() { }
        public void _VtblGap2_1() { }
        public void _VtblGap3_3() { }
        public void _VtblGap4_2() { }
        public void _VtblGap5_2() { }

        private static object Key(object key)
        {
            return key is Enum ? Convert.ToInt32(key) : key;
        }
    }
}
