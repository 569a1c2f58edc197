// Stand-in for the native host program that owns the Ethernet network and loads the data model.
// The host cannot be had here: this plain in-memory network lets the model's code run. No checks,
// no persistence.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using CFEthNetworkUiWpfDataModel;

/// <summary>
/// The host's network: each device is its scanner flag, its values and their committed copy. The
/// public calls are what the host does; the interface structs below answer the model's calls.
/// </summary>
public static unsafe class NetworkHost
{
	internal sealed class Device
	{
		public bool mIsScanner;
		public Dictionary<NetMgrPropertyName, object> mValues;
		public Dictionary<NetMgrPropertyName, object> mCommitted;
	}

	internal static Dictionary<string, Device> sDevices = new Dictionary<string, Device>();

	internal static bool sInModif;

	internal static delegate*<char*, bool, bool, bool> sOnDeviceAddedOrRemoved;

	internal static delegate*<char*, NetMgrPropertyName, void> sOnSelectEntry;

	internal static delegate*<NetMgrSubType, void> sOnFilterBySubtype;

	internal static delegate*<char*, NetMgrPropertyName, void> sOnPropertyChanged;

	internal static delegate*<bool> sOnApplyModifications;

	/// <summary>
	/// Empties the network and starts the data model with new interface structs.
	/// </summary>
	public static void Start()
	{
		sDevices.Clear();
		sInModif = false;
		CNetRoot.Initialize((ICFEthNetRoot*)NativeMemory.AllocZeroed(1), (ICFEthNetServices*)NativeMemory.AllocZeroed(1), (ICFEthNetEditor*)NativeMemory.AllocZeroed(1));
	}

	/// <summary>
	/// Adds a device with its values (ePropertyParentID names its parent) and returns the model's
	/// answer.
	/// </summary>
	public static bool AddDevice(string aId, bool aIsScanner, Dictionary<NetMgrPropertyName, object> aValues)
	{
		sDevices[aId] = new Device { mIsScanner = aIsScanner, mValues = aValues, mCommitted = new Dictionary<NetMgrPropertyName, object>(aValues) };
		fixed (char* lId = aId)
		{
			return sOnDeviceAddedOrRemoved(lId, true, aIsScanner);
		}
	}

	public static bool RemoveDevice(string aId)
	{
		bool lIsScanner = sDevices.Remove(aId, out Device lDevice) && lDevice.mIsScanner;
		fixed (char* lId = aId)
		{
			return sOnDeviceAddedOrRemoved(lId, false, lIsScanner);
		}
	}

	/// <summary>
	/// A value that the host itself changes: it is committed at once, and the model is told.
	/// </summary>
	public static void SetValue(string aId, NetMgrPropertyName aName, object aValue)
	{
		sDevices[aId].mValues[aName] = aValue;
		sDevices[aId].mCommitted[aName] = aValue;
		fixed (char* lId = aId)
		{
			sOnPropertyChanged(lId, aName);
		}
	}

	public static void SelectEntry(string aId, NetMgrPropertyName aName)
	{
		fixed (char* lId = aId)
		{
			sOnSelectEntry(lId, aName);
		}
	}

	public static void FilterBySubtype(NetMgrSubType aSubType)
	{
		sOnFilterBySubtype(aSubType);
	}

	public static bool ApplyModifications()
	{
		return sOnApplyModifications();
	}

	public static void SetInModification(bool aInModif)
	{
		sInModif = aInModif;
	}
}

/// <summary>
/// The host's root interface. Answers are ints, 0 meaning false.
/// </summary>
internal unsafe struct ICFEthNetRoot
{
	public int IsDataModified()
	{
		bool lModified = NetworkHost.sDevices.Values.Any(lDevice => lDevice.mValues.Any(lValue =>
			!lDevice.mCommitted.TryGetValue(lValue.Key, out object lCommitted) || !Equals(lValue.Value, lCommitted)));
		return lModified ? 1 : 0;
	}

	public int IsInModif()
	{
		return NetworkHost.sInModif ? 1 : 0;
	}

	public void RegisterCallbacks(delegate*<char*, bool, bool, bool> aOnDeviceAddedOrRemoved, delegate*<char*, NetMgrPropertyName, void> aOnSelectEntry, delegate*<NetMgrSubType, void> aOnFilterBySubtype, delegate*<char*, NetMgrPropertyName, void> aOnPropertyChanged, delegate*<bool> aOnApplyModifications)
	{
		NetworkHost.sOnDeviceAddedOrRemoved = aOnDeviceAddedOrRemoved;
		NetworkHost.sOnSelectEntry = aOnSelectEntry;
		NetworkHost.sOnFilterBySubtype = aOnFilterBySubtype;
		NetworkHost.sOnPropertyChanged = aOnPropertyChanged;
		NetworkHost.sOnApplyModifications = aOnApplyModifications;
	}
}

/// <summary>
/// The host's read interface: one device's value by id and property name.
/// </summary>
internal struct ICFEthNetServices
{
	/// <summary>
	/// A value the host does not hold reads as the type's default.
	/// </summary>
	public T GetValue<T>(string aId, NetMgrPropertyName aName)
	{
		return NetworkHost.sDevices[aId].mValues.TryGetValue(aName, out object lValue) ? (T)lValue : default(T);
	}
}

/// <summary>
/// The host's write interface: values are edited, then one device's edits are committed.
/// </summary>
internal struct ICFEthNetEditor
{
	public void SetValue<T>(string aId, NetMgrPropertyName aName, T aValue)
	{
		NetworkHost.sDevices[aId].mValues[aName] = aValue;
	}

	public void Commit(string aId)
	{
		NetworkHost.sDevices[aId].mCommitted = new Dictionary<NetMgrPropertyName, object>(NetworkHost.sDevices[aId].mValues);
	}
}
