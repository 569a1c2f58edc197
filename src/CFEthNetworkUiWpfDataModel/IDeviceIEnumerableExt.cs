using System;
using System.Collections.Generic;

namespace CFEthNetworkUiWpfDataModel
{
    /// <summary>
    /// Extension helpers over top-level device tree node lists; all of them work on the list in
    /// place or build a new list.
    /// </summary>
    internal static class IDeviceIEnumerableExt
    {
        /// <summary>
        /// Topology order is used only when every node has a topo address, so a single node without
        /// one switches the whole list to IP order. An empty list counts as all-having and sorts by
        /// topo address.
        /// </summary>
        public static void SortByTopoAddressOrIPAddress(this List<TreeNode<IDevice>> aDeviceCollection)
        {
            Predicate<TreeNode<IDevice>> _Predicate = new Predicate<TreeNode<IDevice>>(IDeviceExt.HasTopoAddress);
            List<TreeNode<IDevice>> _DevicesHaveTopoAddress = aDeviceCollection.FindAll(_Predicate);
            if (_DevicesHaveTopoAddress.Count == aDeviceCollection.Count)
            {
                DeviceNodeCompareByTopoAddress _DeviceCompare = new DeviceNodeCompareByTopoAddress();
                aDeviceCollection.Sort(_DeviceCompare);
                
            }
            else
            {
                DeviceNodeCompareByIPAddress _DeviceCompare = new DeviceNodeCompareByIPAddress();
                aDeviceCollection.Sort(_DeviceCompare);
            }
        }

        /// <summary>
        /// Unlike SortByTopoAddressOrIPAddress, a list where any node lacks a topo address is left
        /// in its current order.
        /// </summary>
        public static void SortByTopoAddress(this List<TreeNode<IDevice>> aDeviceCollection)
        {
            Predicate<TreeNode<IDevice>> _Predicate = new Predicate<TreeNode<IDevice>>(IDeviceExt.HasTopoAddress);
            List<TreeNode<IDevice>> _DevicesHaveTopoAddress = aDeviceCollection.FindAll(_Predicate);
            if (_DevicesHaveTopoAddress.Count == aDeviceCollection.Count)
            {
                DeviceNodeCompareByTopoAddress _DeviceCompare = new DeviceNodeCompareByTopoAddress();
                aDeviceCollection.Sort(_DeviceCompare);

            }
        }

        /// <summary>
        /// Concatenates each node's own flattened devices in list order; an empty list yields an
        /// empty result.
        /// </summary>
        public static List<IDevice> Flatten(this List<TreeNode<IDevice>> aDeviceCollection)
        {
            List<IDevice> _DeviceFlatten = new List<IDevice>();

            foreach(TreeNode<IDevice> _TreeNode in aDeviceCollection)
            {
                _DeviceFlatten.AddRange(_TreeNode.Flatten());
            }
            return _DeviceFlatten;
        }
    }
}
