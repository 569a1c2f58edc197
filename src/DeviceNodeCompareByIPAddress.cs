/*
 * Orders device tree nodes by one IP address each, taking element 0 of IP_Address for non-scanners
 * and element 2 for scanners, compared with CompareTo.
 */
using System.Collections.Generic;
using CFEthNetworkUiWpfDataModel;

internal class DeviceNodeCompareByIPAddress : IComparer<TreeNode<IDevice>>
{
	public virtual int Compare(TreeNode<IDevice> aDeviceNode1, TreeNode<IDevice> aDeviceNode2)
	{
		return ((!aDeviceNode1.Value.IsScanner) ? aDeviceNode1.Value.IP_Address[0] : aDeviceNode1.Value.IP_Address[2]).CompareTo((!aDeviceNode2.Value.IsScanner) ? aDeviceNode2.Value.IP_Address[0] : aDeviceNode2.Value.IP_Address[2]);
	}
}
