/*
 * Reports one device added or removed, with its parent id; both flags marshal as single bytes.
 */
using System.Runtime.InteropServices;

namespace CFEthNetworkUiWpfDataModel
{
	public delegate void DeviceAddedOrRemovedDel(string aDeviceId, string aParentId, [MarshalAs(UnmanagedType.U1)] bool aDeviceAdded, [MarshalAs(UnmanagedType.U1)] bool aIsScanner);
}
