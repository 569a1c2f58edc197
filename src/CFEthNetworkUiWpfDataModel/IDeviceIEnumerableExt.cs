/*
 * Sorts, flattens and scans lists of device tree nodes. The two sort methods first check whether
 * every node has a topology address, then choose a comparer. Flatten turns the trees into one
 * device list. ForEach walks that flat list and reports invalid editable cells through a callback,
 * passing native strings that it creates and destroys itself.
 */
using System.Collections.Generic;
using std;

namespace CFEthNetworkUiWpfDataModel
{
    internal static class IDeviceIEnumerableExt
    {
        public static void SortByTopoAddressOrIPAddress(this List<TreeNode<IDevice>> aDeviceCollection)
        {
            // Topology order is used only when every node has an address. An empty list passes
            // this test, and sorting it does nothing. If even one node lacks an address, the whole
            // list is sorted by IP instead.
            List<TreeNode<IDevice>> _DevicesHaveTopoAddress = aDeviceCollection.FindAll(IDeviceExt.HasTopoAddress);
            if (_DevicesHaveTopoAddress.Count == aDeviceCollection.Count)
            {
                aDeviceCollection.Sort(new DeviceNodeCompareByTopoAddress());
            }
            else
            {
                aDeviceCollection.Sort(new DeviceNodeCompareByIPAddress());
            }
        }

        public static void SortByTopoAddress(this List<TreeNode<IDevice>> aDeviceCollection)
        {
            // Unlike the method above, a list in which any node lacks a topology address keeps its
            // current order.
            List<TreeNode<IDevice>> _DevicesHaveTopoAddress = aDeviceCollection.FindAll(IDeviceExt.HasTopoAddress);
            if (_DevicesHaveTopoAddress.Count == aDeviceCollection.Count)
            {
                aDeviceCollection.Sort(new DeviceNodeCompareByTopoAddress());
            }
        }

        public static List<IDevice> Flatten(this List<TreeNode<IDevice>> aDeviceCollection)
        {
            List<IDevice> _DeviceFlatten = new List<IDevice>();

            // Each root's flattened subtree is appended in list order, and an empty list gives an
            // empty result.
            foreach(TreeNode<IDevice> _TreeNode in aDeviceCollection)
            {
                _DeviceFlatten.AddRange(_TreeNode.Flatten());
            }
            return _DeviceFlatten;
        }

        /// <summary>
        /// Calls the action once for each invalid cell of each editable device; a device's row id
        /// is its index in the list.
        /// </summary>
        public static unsafe void ForEach(this List<IDevice> aDevices, InvalidDataAction aAction)
        {
            for (int _RowId = 0; _RowId < aDevices.Count; _RowId++)
            {
                IEditableDevice _EditableDevice = aDevices[_RowId] as IEditableDevice;
                if (_EditableDevice == null)
                {
                    continue;
                }

                CppString _DeviceName;
                Module1.bdg(&_DeviceName, false, 0u);
                fixed (char* _Name = aDevices[_RowId].Name)
                {
                    Module1.assign(&_DeviceName, _Name);
                }

                // Every property value from 0 up to and including Identifier is checked. The
                // result's message is destroyed after each check, whether or not it was reported,
                // so the action must not keep the message pointer.
                for (int _Property = 0; _Property <= (int)EditableProperty.Identifier; _Property++)
                {
                    ValidationResult _Result;
                    if (!_EditableDevice.IsDataValid(&_Result, _Property)->mIsValid)
                    {
                        aAction(&_Result.mMessage, _Result.mIsPredefinedMsg, &_DeviceName, _RowId, (EditableProperty)_Property, aDevices[_RowId].IsEditable);
                    }
                    CppString.Destroy(&_Result.mMessage);
                }
                // The device name lives only for this device's pass, so any pointer the action was
                // given to it is no longer usable after this line.
                CppString.Destroy(&_DeviceName);
            }
        }
    }
}
