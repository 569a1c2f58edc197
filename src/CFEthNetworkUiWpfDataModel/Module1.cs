/*
 * Maps language values to code names and numeric ids, reads localized strings, and keeps a managed
 * tree of network devices sorted by topology address. TopoAddressStruct and EthAddressStruct copy
 * fixed-layout native address blocks field by field and order themselves field by field, first
 * field deciding. TreeNode<T> is a generic tree with pre-order search and traversal. CNetRoot
 * holds a list of such trees, one root per top-level device. OnDeviceAddedOrRemoved turns a native
 * id into a string, builds or removes the device through AddDevice, RemoveDevice and MakeIDevice,
 * then calls the registered added-or-removed callback, so callbacks must be set before these paths
 * run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Resources;
using System.Runtime.InteropServices;

namespace CFEthNetworkUiWpfDataModel
{
    /// <summary>
    /// Both tables are indexed by the integer value of a Lang, and a language's code name and id
    /// share the same slot.
    /// </summary>
    public static class LangExt
    {
        private static string[] sCodeNames;

        private static int[] sIds;

        /// <summary>
        /// Indexes directly with the enum's integer value, so a value outside the seven slots
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static string CodeName(Lang aLang)
        {
            return sCodeNames[(int)aLang];
        }

        /// <summary>
        /// Scans every declared Lang value with ordinal, case-sensitive string equality, so "EN"
        /// does not match "en"; a name such as "pt" that fills no slot gives Lang.Unknown.
        /// </summary>
        public static Lang FromCodeName(string aCodeName)
        {
            foreach (Lang lang in Enum.GetValues(typeof(Lang)))
            {
                if (sCodeNames[(int)lang] == aCodeName)
                {
                    return lang;
                }
            }

            return Lang.Unknown;
        }

        public static int Id(Lang aLang)
        {
            return sIds[(int)aLang];
        }

        /// <summary>
        /// Reverse lookup by scan: FromId(1036) finds 1036 at index 1 and returns the Lang whose
        /// integer value is 1, while an unmatched id gives Lang.Unknown.
        /// </summary>
        public static Lang FromId(int aLangId)
        {
            foreach (Lang lang in Enum.GetValues(typeof(Lang)))
            {
                if (sIds[(int)lang] == aLangId)
                {
                    return lang;
                }
            }
            return Lang.Unknown;
        }

        /// <summary>
        /// Runs once before any member is first used, so the tables are filled before any lookup.
        /// Only indexes 0 to 5 are assigned, so slot 6 keeps a null name and id 0.
        /// </summary>
        static LangExt()
        {
            sCodeNames = new string[7];

            sCodeNames[0] = "en";
            sCodeNames[1] = "fr";
            sCodeNames[2] = "es";
            sCodeNames[3] = "de";
            sCodeNames[4] = "it";
            sCodeNames[5] = "zh-CN";

            sIds = new int[7];

            sIds[0] = 1033;
            sIds[1] = 1036;
            sIds[2] = 1034;
            sIds[3] = 1031;
            sIds[4] = 1040;
            sIds[5] = 2052;
        }
    }

    public static partial class Resources
    {
        /// <summary>
        /// Created once per type; GetString looks keys up for the current UI culture, falls back to
        /// the neutral resources and returns null for an absent key.
        /// </summary>
        private static readonly ResourceManager sResourceManager =
            new ResourceManager("CFEthNetworkUiWpfDataModel.Strings", typeof(Resources).Assembly);

        private static string LoadResourceString(string aKey)
        {
            return sResourceManager.GetString(aKey);
        }

        public static string GetString(string aKey)
        {
            return LoadResourceString(aKey);
        }
    }

    /// <summary>
    /// Four-part topology address, ordered bus, drop, rack, then slot, so device nodes can be
    /// sorted by it.
    /// </summary>
    public struct TopoAddressStruct : System.IComparable
    {
        public short BusAddress;
        public short DropAddress;
        public short RackAddress;
        public short SlotAddress;

        /// <summary>
        /// Reads four 16-bit values at byte offsets 0, 2, 4 and 6 of the native block in machine
        /// byte order. The pointer must be valid for eight bytes.
        /// </summary>
        unsafe public TopoAddressStruct(NetMgrTopoAddress* aTopoAddr)
        {
            BusAddress = *((short*)aTopoAddr);
            DropAddress = *((short*)((byte*)aTopoAddr + 2));
            RackAddress = *((short*)((byte*)aTopoAddr + 4));
            SlotAddress = *((short*)((byte*)aTopoAddr + 6));
        }

        /// <summary>
        /// The first differing field decides, so bus 1/drop 9 sorts before bus 2/drop 0. Unboxing
        /// throws InvalidCastException for another type and NullReferenceException for null.
        /// </summary>
        public Int32 CompareTo(Object aTopoAddress2)
        {
            TopoAddressStruct lOther = (TopoAddressStruct)aTopoAddress2;

            if (this.BusAddress != lOther.BusAddress)
            {
                return this.BusAddress.CompareTo(lOther.BusAddress);
            }

            if (this.DropAddress != lOther.DropAddress)
            {
                return this.DropAddress.CompareTo(lOther.DropAddress);
            }

            if (this.RackAddress != lOther.RackAddress)
            {
                return this.RackAddress.CompareTo(lOther.RackAddress);
            }

            if (this.SlotAddress != lOther.SlotAddress)
            {
                return this.SlotAddress.CompareTo(lOther.SlotAddress);
            }

            return 0;
        }
    }

    /// <summary>
    /// Four address octets that compare octet by octet, first octet first.
    /// </summary>
    public struct EthAddressStruct : System.IComparable
    {
        public byte IPAddress1;
        public byte IPAddress2;
        public byte IPAddress3;
        public byte IPAddress4;

        /// <summary>
        /// With two parameters C# does not treat this as a conversion operator, so it is called as
        /// a plain static method. It writes the octets into bytes 0 to 3 of the native block and
        /// returns the same pointer.
        /// </summary>
        public static unsafe EthAddress* op_Explicit(EthAddress* aEthAddress, EthAddressStruct aEthAddressStruct)
        {
            *((byte*)aEthAddress) = aEthAddressStruct.IPAddress1;
            *((byte*)aEthAddress + 1) = aEthAddressStruct.IPAddress2;
            *((byte*)aEthAddress + 2) = aEthAddressStruct.IPAddress3;
            *((byte*)aEthAddress + 3) = aEthAddressStruct.IPAddress4;

            return aEthAddress;
        }

        public Int32 CompareTo(Object aEthAddress2)
        {
            EthAddressStruct lOther = (EthAddressStruct)aEthAddress2;

            if (this.IPAddress1 != lOther.IPAddress1)
            {
                return this.IPAddress1.CompareTo(lOther.IPAddress1);
            }

            if (this.IPAddress2 != lOther.IPAddress2)
            {
                return this.IPAddress2.CompareTo(lOther.IPAddress2);
            }

            if (this.IPAddress3 != lOther.IPAddress3)
            {
                return this.IPAddress3.CompareTo(lOther.IPAddress3);
            }

            if (this.IPAddress4 != lOther.IPAddress4)
            {
                return this.IPAddress4.CompareTo(lOther.IPAddress4);
            }

            return 0;
        }
    }

    /// <summary>
    /// A node's parent link and depth are set only through AddChild, so a node built with the
    /// constructor is a root at level 0.
    /// </summary>
    public class TreeNode<T>
    {
        private readonly T mValue;
        private TreeNode<T> mParent;
        /// <summary>
        /// Depth from the root: parent level plus one, computed once when the child is attached.
        /// </summary>
        private int mTreeLevel;
        private readonly List<TreeNode<T>> mChildren;

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside the child list.
        /// </summary>
        public TreeNode<T> this[int index] => mChildren[index];

        public TreeNode<T> Parent
        {
            get => mParent;
            // Also recomputes the level from the new parent, so assigning null throws.
            private set
            {
                mParent = value;
                mTreeLevel = value.mTreeLevel + 1;
            }
        }

        public T Value => mValue;

        public int TreeLevel
        {
            get => mTreeLevel;
            private set => mTreeLevel = value;
        }

        /// <summary>
        /// Wraps the live list, so callers see later additions but cannot add or remove through it.
        /// </summary>
        public ReadOnlyCollection<TreeNode<T>> Children => mChildren.AsReadOnly();

        public TreeNode(T value)
        {
            mValue = value;
            mTreeLevel = 0;
            mChildren = new List<TreeNode<T>>();
        }

        /// <summary>
        /// The object initializer runs the Parent setter after construction. A child of a root gets
        /// level 1, and its own child gets level 2.
        /// </summary>
        public TreeNode<T> AddChild(T value)
        {
            var node = new TreeNode<T>(value)
            {
                Parent = this
            };

            mChildren.Add(node);
            return node;
        }

        /// <summary>
        /// Checks direct children first, then asks each child's subtree in order and stops at the
        /// first removal. This node itself is never removed, and the removed node keeps its Parent,
        /// level and subtree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Remove(TreeNode<T> aNode)
        {
            if (mChildren.Contains(aNode))
            {
                return mChildren.Remove(aNode);
            }

            foreach (TreeNode<T> lChild in mChildren)
            {
                if (lChild.Remove(aNode))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Pre-order: this value first, then each child's subtree in insertion order.
        /// </summary>
        public void Traverse(Action<T> action)
        {
            action(mValue);
            foreach (var child in mChildren)
            {
                child.Traverse(action);
            }
        }

        public void Traverse(Action<TreeNode<T>> action)
        {
            action(this);
            foreach (var child in mChildren)
            {
                child.Traverse(action);
            }
        }

        /// <summary>
        /// Each node's live child list, empty for leaves, goes to the action before the loop over
        /// it starts. A reordering made by the action is therefore the order in which the children
        /// are visited.
        /// </summary>
        public void Traverse(Action<List<TreeNode<T>>> action)
        {
            action(mChildren);
            foreach (var child in mChildren)
            {
                child.Traverse(action);
            }
        }

        /// <summary>
        /// Pre-order search that stops at the first value the predicate accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Any(Predicate<T> aPredicate)
        {
            if (aPredicate(mValue))
            {
                return true;
            }

            foreach (var child in mChildren)
            {
                if (child.Any(aPredicate))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first match in pre-order, so a matching ancestor wins over a matching
        /// descendant; returns null when nothing matches.
        /// </summary>
        public TreeNode<T> Find(Predicate<T> aPredicate)
        {
            if (aPredicate(mValue))
            {
                return this;
            }

            TreeNode<T> lCurrent;

            foreach (var child in mChildren)
            {
                lCurrent = child.Find(aPredicate);
                if (lCurrent != null)
                {
                    return lCurrent;
                }
            }

            return null;
        }

        public IEnumerable<T> Flatten()
        {
            List<T> lFlattenedList = new List<T>();

            // List<T>.Add fits the Action<T> overload, so values are collected in pre-order into a
            // new list.
            this.Traverse(lFlattenedList.Add);
            return lFlattenedList;
        }
    }

    /// <summary>
    /// A device that is not an IEditableDevice counts as having no modified or backup data.
    /// </summary>
    internal static class IDeviceExt
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool HasModifiedData(IDevice aDevice)
        {
            var lEditableDevice = aDevice as IEditableDevice;

            return lEditableDevice != null && lEditableDevice.HasModifiedData();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool HasBackupData(IDevice aDevice)
        {
            var lEditableDevice = aDevice as IEditableDevice;

            return lEditableDevice != null && lEditableDevice.HasBackupData();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool HasTopoAddress(TreeNode<IDevice> aDeviceNode)
        {
            // A negative bus address is read as no topology address; a null node or value throws.
            return aDeviceNode.Value.TopoAddress.BusAddress >= 0;
        }

        /// <summary>
        /// Tolerates null so callers can release without checking.
        /// </summary>
        public static void Release(IDevice aDevice)
        {
            if (aDevice != null)
            {
                aDevice.Dispose();
            }
        }
    }

    /// <summary>
    /// Orders nodes by the topology address of each node's device, using that address's CompareTo.
    /// </summary>
    internal class DeviceNodeCompareByTopoAddress : IComparer<TreeNode<IDevice>>
    {
        public virtual int Compare(TreeNode<IDevice> aDeviceNode1, TreeNode<IDevice> aDeviceNode2)
        {
            return aDeviceNode1.Value.TopoAddress.CompareTo(aDeviceNode2.Value.TopoAddress);
        }
    }

    public static partial class CNetRoot
    {
        /// <summary>
        /// Null until assigned; IsDataModified and IsInModif dereference it directly.
        /// </summary>
        internal unsafe static ICFEthNetRoot* sICFEthNetRoot = null;

        internal unsafe static ICFEthNetServices* sICFEthNetServices = null;

        /// <summary>
        /// Top-level device nodes; each entry roots a tree of the devices attached under it.
        /// </summary>
        private static List<TreeNode<IDevice>> sDeviceCollection;

        /// <summary>
        /// Each callback slot holds one delegate, so a second registration replaces the first.
        /// </summary>
        private static DeviceAddedOrRemovedDel sDeviceAddedOrRemovedDel;

        private static DevicesModifiedDel sDevicesModifiedDel;

        private static DisplayModalDialogBoxDel sDisplayModalDialogBoxDel;

        private static SelectEntryDel sSelectEntryDel;

        private static FilterBySubtypeDel sFilterBySubtypeDel;

        private unsafe static ICFEthNetEditor* sICFEthNetEditor = null;

        public static List<TreeNode<IDevice>> GetDeviceCollection()
        {
            // Sorts the roots in place; List.Sort is not stable, so roots with equal addresses may
            // swap.
            sDeviceCollection.Sort(new DeviceNodeCompareByTopoAddress());

            // Flattening the list of device node
            Action<List<TreeNode<IDevice>>> lActionDevicesFlattening = DevicesFlattening;
            // Each tree passes every child list, in pre-order, to DevicesFlattening. The same list
            // instance is then returned, not a copy.
            foreach (var deviceNodesList in sDeviceCollection)
            {
                deviceNodesList.Traverse(lActionDevicesFlattening);
            }

            return sDeviceCollection;
        }

        // Get required IDevice
        public static IDevice GetDevice(string aDeviceId)
        {
            // GetDeviceNode returns null for an unknown id, so reading Value then throws
            // NullReferenceException.
            return GetDeviceNode(aDeviceId).Value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool IsDataModified()
        {
            // The native call returns an integer, and any non-zero value means modified.
            return sICFEthNetRoot->IsDataModified() != 0;
        }

        /// <summary>
        /// Undoes only editable devices that report modified data, then notifies once through the
        /// devices-modified callback, which must already be registered.
        /// </summary>
        public static void CancelModifications()
        {
            foreach (IDevice lDevice in sDeviceCollection.Flatten())
            {
                var lEditableDevice = lDevice as IEditableDevice;
                if (lEditableDevice != null && lEditableDevice.HasModifiedData())
                {
                    lEditableDevice.UndoChanges();
                }
            }

            sDevicesModifiedDel();
        }

        /// <summary>
        /// Unlike cancel, calls RedoChanges on every editable device whether or not it reports
        /// modified data.
        /// </summary>
        public static void RedoModifications()
        {
            foreach (IDevice lDevice in sDeviceCollection.Flatten())
            {
                var lEditableDevice = lDevice as IEditableDevice;
                if (lEditableDevice != null)
                {
                    lEditableDevice.RedoChanges();
                }
            }

            sDevicesModifiedDel();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool IsInModif()
        {
            return sICFEthNetRoot->IsInModif() != 0;
        }

        public static List<KeyValuePair<int, string>> CellsInError
        {
            get
            {
                // A new list is built on each get, so repeated reads do not share or accumulate
                // entries.
                List<KeyValuePair<int, string>> lIdsMessagesList = new List<KeyValuePair<int, string>>();

                var lDevicesList = sDeviceCollection.Flatten();

                var lCellListAddFunctorObject = new CellList_Add_Functor(lIdsMessagesList);

                // The functor's action runs for each flattened device and appends its pairs into
                // lIdsMessagesList.
                lDevicesList.ForEach(lCellListAddFunctorObject.GetAction());

                return lIdsMessagesList;
            }
        }

        public static void SetDeviceAddedOrRemovedCallback(
            DeviceAddedOrRemovedDel aDeviceAddedOrRemovedDel)
        {
            sDeviceAddedOrRemovedDel = aDeviceAddedOrRemovedDel;
        }

        public static void SetDevicesModifiedCallback(DevicesModifiedDel aDevicesModifiedDel)
        {
            sDevicesModifiedDel = aDevicesModifiedDel;
        }

        public static void SetDisplayModalDialogBoxCallback(
            DisplayModalDialogBoxDel aDisplayModalDialogBoxDel)
        {
            sDisplayModalDialogBoxDel = aDisplayModalDialogBoxDel;
        }

        public static void SetSelectEntryCallback(SelectEntryDel aSelectEntryDel)
        {
            sSelectEntryDel = aSelectEntryDel;
        }

        public static void SetFilterBySubtypeCallback(FilterBySubtypeDel aFilterBySubtypeDel)
        {
            sFilterBySubtypeDel = aFilterBySubtypeDel;
        }

        /// <summary>
        /// Searches the roots in list order and each tree in pre-order. Returns the first node
        /// whose device matches the id predicate, or null.
        /// </summary>
        private static TreeNode<IDevice> GetDeviceNode(string aDeviceId)
        {
            TreeNode<IDevice> lCurrent;
            Predicate<IDevice> lPredicate = new DeviceIdChecker(aDeviceId).GetPredicate();

            foreach (var lTreeNode in sDeviceCollection)
            {
                lCurrent = lTreeNode.Find(lPredicate);
                if (lCurrent != null)
                {
                    return lCurrent;
                }
            }

            return null;
        }

        ///<summary>
        ///Returns the device that has been added to sDeviceCollection
        ///</summary>
        private static IDevice AddDevice(string aDeviceId, string aParentId,
                                    [MarshalAs(UnmanagedType.U1)] bool aIsScanner)
        {
            IDevice lDevice;
            TreeNode<IDevice> lParentNode = null;

            lDevice = MakeIDevice(aDeviceId, aIsScanner);

            // A null or empty parent id makes the device a new root. Otherwise it goes under the
            // first node found with that id.
            if (!string.IsNullOrEmpty(aParentId))
            {
                Predicate<IDevice> lPredicate = new DeviceIdChecker(aParentId).GetPredicate();

                foreach (var lTreeNode in sDeviceCollection)
                {
                    lParentNode = lTreeNode.Find(lPredicate);
                    if (lParentNode != null)
                    {
                        break;
                    }
                }

                // Requires the parent to be present in some tree already, so a parent must be
                // added before its children.
                lParentNode.AddChild(lDevice);
            }
            else
            {
                sDeviceCollection.Add(new TreeNode<IDevice>(lDevice));
            }

            return lDevice;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private static bool RemoveDevice(string aDeviceId)
        {
            // An unknown id gives a null node, which matches no root and is removed by no subtree,
            // so the result stays false.
            bool lResult = false;

            TreeNode<IDevice> lDeviceNode = GetDeviceNode(aDeviceId);

            foreach (var lTreeNode in sDeviceCollection)
            {
                // A root match leaves the list itself; otherwise each root's subtree is asked to
                // remove the node. Both branches break right after the change, so the list is not
                // enumerated once modified.
                if (lTreeNode == lDeviceNode)
                {
                    lResult = sDeviceCollection.Remove(lTreeNode);

                    lTreeNode.Value?.Dispose();
                    break;
                }

                if (lTreeNode.Remove(lDeviceNode))
                {
                    lResult = true;

                    lDeviceNode.Value?.Dispose();
                    break;
                }
            }

            return lResult;
        }

        ///<summary>
        /// Returns a created IDevice based on the id and the type of device.
        ///</summary>
        private static IDevice MakeIDevice(string aId, [MarshalAs(UnmanagedType.U1)] bool aIsScanner)
        {
            bool lEditable;

            if (aIsScanner)
            {
                // A temporary wrapper is created only to read IsEditable and is disposed at once.
                // The returned device is a separate instance of the editable or plain type.
                using (CScannerDevice lScannerDevice = new CScannerDevice(aId))
                {
                    lEditable = lScannerDevice.IsEditable;
                }

                if (lEditable)
                {
                    return new CEditableScannerDevice(aId);
                }
                else
                {
                    return new CScannerDevice(aId);
                }
            }

            using (CEthDevice lEthDevice = new CEthDevice(aId))
            {
                lEditable = lEthDevice.IsEditable;
            }

            if (lEditable)
            {
                return new CEditableEthDevice(aId);
            }
            else
            {
                return new CEthDevice(aId);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe private static bool OnDeviceAddedOrRemoved(char* aDeviceId,
                                [MarshalAs(UnmanagedType.U1)] bool aDeviceAdded,
                                [MarshalAs(UnmanagedType.U1)] bool aIsScanner)
        {
            // Copies the native null-terminated UTF-16 text into a managed string.
            string lDeviceId = new string(aDeviceId);
            bool lResult;

            string lParentId = null;

            if (aDeviceAdded)
            {
                // Only non-scanner devices look up a parent, through a temporary CEthDevice. A
                // scanner keeps a null parent id and is always added as a root.
                if (!aIsScanner)
                {
                    using (var lDevice = new CEthDevice(lDeviceId))
                    {
                        lParentId = lDevice.ParentId;
                    }
                }

                // AddDevice either returns the new device or throws, so this result is true
                // whenever it returns.
                lResult = AddDevice(lDeviceId, lParentId, aIsScanner) != null;
            }
            else
            {
                lResult = RemoveDevice(lDeviceId);
            }

            // The UI hears of the change only after the tree has changed. On removal the parent id
            // passed is null.
            if (lResult)
            {
                sDeviceAddedOrRemovedDel(lDeviceId, lParentId, aDeviceAdded, aIsScanner);
            }

            return lResult;
        }
    }
}
