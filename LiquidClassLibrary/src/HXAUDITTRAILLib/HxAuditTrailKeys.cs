/*
 * Integer keys that GetDesignHistory passes to LookupItem to read each design-history entry's
 * fields.
 */
using System.Runtime.InteropServices;

namespace HXAUDITTRAILLib {
	#pragma warning disable 1591

	public enum HxAuditTrailKeys {
		keyDateTime = -532742143,
		keyAuthor = -532742142,
		keyDescription = -532742141,
		keyAction = -532742140,
		keyMajorVersion = -532742139,
		keyMinorVersion = -532742138,
	}
}
