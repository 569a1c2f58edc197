// Plays the host: starts the stand-in host, registers the screens' callbacks (printing what they
// get), builds a small network and walks through what the model does.
using System;
using System.Collections.Generic;
using System.Linq;
using CFEthNetworkUiWpfDataModel;
using P = NetMgrPropertyName;

internal static unsafe class Program
{
	/// <summary>
	/// The steps run in order on one host, and later sections use the devices added first. S1 is
	/// the root, D1 and D2 name it as their parent, and M1 names D1.
	/// </summary>
	private static void Main()
	{
		NetworkHost.Start();
		// Each callback only prints what it receives, so the output shows when the model calls
		// back to the screens.
		CNetRoot.SetDeviceAddedOrRemovedCallback((aId, aParentId, aAdded, aIsScanner) =>
			Console.WriteLine($"  callback: {(aAdded ? "added" : "removed")} {aId} (parent '{aParentId}', scanner {aIsScanner})"));
		CNetRoot.SetDevicesModifiedCallback(() => Console.WriteLine("  callback: devices modified"));
		CNetRoot.SetDisplayModalDialogBoxCallback((aText, aCaption) =>
			Console.Write($"  dialog '{new string(aCaption)}':\n    {new string(aText).TrimEnd().Replace("\n", "\n    ")}\n"));
		CNetRoot.SetSelectEntryCallback((aId, aProperty) => Console.WriteLine($"  callback: select {aId} / {aProperty}"));
		CNetRoot.SetFilterBySubtypeCallback(aSubtype => Console.WriteLine($"  callback: filter by {aSubtype}"));

		Console.WriteLine("== device tree");
		NetworkHost.AddDevice("S1", true, Values("Scanner-1", NetMgrSubType.SubType_DO_RDY, new NetMgrTopoAddress(0, 0, 0, 0),
			Ip(192, 168, 1, 1), 2, "scanner-1", "^[a-z][a-z0-9-]*$", null));
		NetworkHost.AddDevice("D1", false, Values("Drive-20", NetMgrSubType.SubType_DO_RDY, new NetMgrTopoAddress(1, 2, 0, 0),
			Ip(192, 168, 1, 20), 1, "00:80:F4:01:02:20", "^([0-9A-F]{2}:){5}[0-9A-F]{2}$", "S1"));
		NetworkHost.AddDevice("D2", false, Values("Plc-10", NetMgrSubType.SubType_DID, new NetMgrTopoAddress(-1, -1, -1, -1),
			Ip(192, 168, 1, 10), 2, "plc-10", "^[a-z][a-z0-9-]*$", "S1"));
		// The dictionary is kept in a variable so that M1 can be added again with the same values
		// after it is removed.
		Dictionary<P, object> lModuleValues = Values("Io-Module", NetMgrSubType.SubType_MO_RDY, new NetMgrTopoAddress(1, 2, 0, 1),
			Ip(192, 168, 1, 21), 2, "io-module", "^[a-z][a-z0-9-]*$", "D1");
		NetworkHost.AddDevice("M1", false, lModuleValues);
		PrintTree();
		Console.WriteLine("remove M1");
		NetworkHost.RemoveDevice("M1");
		PrintTree();
		NetworkHost.AddDevice("M1", false, lModuleValues);

		Console.WriteLine("== device values");
		foreach (IDevice lDevice in AllDevices())
		{
			PrintValues(lDevice);
			// Each iteration captures its own lDevice, so each delegate prints the id of the
			// device it was registered on.
			lDevice.SetPropertyChangedDelegate(aProperty => Console.WriteLine($"  callback: {lDevice.Id} changed {aProperty}"));
		}

		Console.WriteLine("== editing, cancel and redo");
		IDevice lD1 = CNetRoot.GetDevice("D1");
		IDevice lD2 = CNetRoot.GetDevice("D2");
		IDevice lM1 = CNetRoot.GetDevice("M1");
		// A one-element array is enough here, because the IP_Address edit setter in
		// CEditableEthDevice reads only value[0].
		lD1.IP_Address = new[] { Address(192, 168, 1, 25) };
		lD1.GatewayAddress = Address(192, 168, 1, 254);
		lD2.Identifier = "plc-10b";
		Console.WriteLine($"edited D1 and D2: IsDataModified {CNetRoot.IsDataModified()}");
		PrintEdits(lD1, lD2, lM1);
		// In CEditableEthDevice, undo writes the backup back to the host but keeps the edited
		// copy, so the redo that follows can write it again.
		CNetRoot.CancelModifications();
		Console.WriteLine($"cancelled: IsDataModified {CNetRoot.IsDataModified()}");
		PrintEdits(lD1, lD2, lM1);
		CNetRoot.RedoModifications();
		Console.WriteLine($"redone: IsDataModified {CNetRoot.IsDataModified()}");
		PrintEdits(lD1, lD2, lM1);

		Console.WriteLine("== cells in error, and applying");
		lD1.IP_Address = new[] { Address(192, 168, 1, 255) };
		lD2.Identifier = "10-plc";
		foreach (KeyValuePair<int, string> lCell in CNetRoot.CellsInError)
		{
			Console.WriteLine($"  row {lCell.Key}: {lCell.Value}");
		}
		Console.WriteLine($"apply: {NetworkHost.ApplyModifications()}, IsDataModified {CNetRoot.IsDataModified()}");
		// These pass every check: the host part is 25, not 0 or 255. The gateway .254 lies in the
		// same /24 subnet and differs from .25. "plc-10b" matches the rule.
		lD1.IP_Address = new[] { Address(192, 168, 1, 25) };
		lD2.Identifier = "plc-10b";
		Console.WriteLine($"mended, cells in error: {CNetRoot.CellsInError.Count}");
		Console.WriteLine($"apply: {NetworkHost.ApplyModifications()}, IsDataModified {CNetRoot.IsDataModified()}");
		PrintEdits(lD1, lD2, lM1);

		Console.WriteLine("== the host's requests to the screens");
		NetworkHost.SelectEntry("D1", P.ePropertyIPAddressCurrent);
		NetworkHost.FilterBySubtype(NetMgrSubType.SubType_CPU_DIO);
		Console.WriteLine("host changes S1's pending subnet mask, then its HSBY flag (no key)");
		// OnPropertyChanged passes a change on only when ToPropertyKey gives a non-empty key. A
		// host property without a key therefore raises no property-changed delegate.
		NetworkHost.SetValue("S1", P.ePropertySubnetMaskPending, Ip(255, 255, 0, 0));
		NetworkHost.SetValue("S1", P.ePropertyIsHSBY, 1);
		// A scanner's SubnetMask lists the configured, current and pending mask, so the new
		// pending mask appears in the third entry.
		Console.WriteLine($"  S1 subnet masks: {Text(CNetRoot.GetDevice("S1").SubnetMask)}, IsHSBY {CNetRoot.GetDevice("S1").IsHSBY}");

		Console.WriteLine("== scanner routing");
		IDevice lS1 = CNetRoot.GetDevice("S1");
		// The first routing edit keeps a backup, and each setter resends all four routing values
		// to the host.
		lS1.IsRouted = true;
		lS1.RouterId = "router-7";
		Console.WriteLine($"  S1 IsRouted {lS1.IsRouted}, RouterId {lS1.RouterId}: IsDataModified {CNetRoot.IsDataModified()}");
		NetworkHost.SetInModification(true);
		Console.WriteLine($"  IsInModif {CNetRoot.IsInModif()}");
		Console.WriteLine($"apply: {NetworkHost.ApplyModifications()}, IsDataModified {CNetRoot.IsDataModified()}");
	}

	private static Dictionary<P, object> Values(string aName, NetMgrSubType aSubType, NetMgrTopoAddress aTopoAddress, EthAddress aIPAddress,
		int aIdentifiedBy, string aIdentifier, string aIdentifierRule, string aParentId)
	{
		EthAddress lMask = Ip(255, 255, 255, 0);
		return new Dictionary<P, object>
		{
			[P.ePropertyDeviceName] = aName, [P.ePropertySubType] = aSubType, [P.ePropertyProfile] = 1, [P.ePropertyTopoAddress] = aTopoAddress,
			[P.ePropertyIPAddress] = aIPAddress, [P.ePropertySubnetMask] = lMask, [P.ePropertyIdentifyingBy] = aIdentifiedBy,
			[P.ePropertyIdentifier] = aIdentifier, [P.ePropertyIdentifierRule] = aIdentifierRule, [P.ePropertyParentID] = aParentId,
			[P.ePropertyIPAddressStatic] = aIPAddress, [P.ePropertyIPAddressCurrent] = aIPAddress, [P.ePropertyIPAddressPending] = aIPAddress,
			[P.ePropertySubnetMaskCurrent] = lMask, [P.ePropertySubnetMaskPending] = lMask, [P.ePropertySNMPAddress] = Ip(192, 168, 1, 200),
			[P.ePropertySNMPAddressCurrent] = Ip(192, 168, 1, 200), [P.ePropertyNTPServerAddress] = Ip(192, 168, 1, 201),
			[P.ePropertyNTPServerAddressCurrent] = Ip(192, 168, 1, 201), [P.ePropertyNTPServerState] = 2, [P.ePropertyHasRoutingFunction] = 1,
			[P.ePropertyCanBeRouted] = 1, [P.ePropertyGatewayAddress] = Ip(0, 0, 0, 0), [P.ePropertyIsRouted] = 0, [P.ePropertyRouterID] = "",
			[P.ePropertyIPAddressDevice] = Ip(0, 0, 0, 0), [P.ePropertyIPAddressExtended] = Ip(0, 0, 0, 0)
		};
	}

	private static EthAddress Ip(byte a1, byte a2, byte a3, byte a4)
	{
		return new EthAddress(a1, a2, a3, a4);
	}

	/// <summary>
	/// EthAddress is the host's value type, and EthAddressStruct is the model's property type with
	/// four named octets.
	/// </summary>
	private static EthAddressStruct Address(byte a1, byte a2, byte a3, byte a4)
	{
		return new EthAddressStruct { IPAddress1 = a1, IPAddress2 = a2, IPAddress3 = a3, IPAddress4 = a4 };
	}

	private static string Text(EthAddressStruct aAddress)
	{
		return $"{aAddress.IPAddress1}.{aAddress.IPAddress2}.{aAddress.IPAddress3}.{aAddress.IPAddress4}";
	}

	private static string Text(EthAddressStruct[] aAddresses)
	{
		// A null array prints as "null" instead of throwing.
		return aAddresses == null ? "null" : "[" + string.Join(", ", aAddresses.Select(Text)) + "]";
	}

	private static IEnumerable<IDevice> AllDevices()
	{
		// Each root node is flattened into its devices, and the results are joined in the order
		// the roots are listed.
		return CNetRoot.GetDeviceCollection().SelectMany(aRoot => aRoot.Flatten());
	}

	private static void PrintTree()
	{
		foreach (TreeNode<IDevice> lRoot in CNetRoot.GetDeviceCollection())
		{
			// Each node is indented two spaces per tree level, so children print under their
			// parent.
			lRoot.Traverse((TreeNode<IDevice> aNode) => Console.WriteLine(
				$"  {new string(' ', 2 * aNode.TreeLevel)}{aNode.Value.Id} {aNode.Value.Name} {Text(aNode.Value.IP_Address)} parent '{aNode.Value.ParentId}'"));
		}
	}

	private static void PrintValues(IDevice aDevice)
	{
		TopoAddressStruct lTopo = aDevice.TopoAddress;
		Console.WriteLine($"  {aDevice.Id}: Type {aDevice.Type}, Name {aDevice.Name}, Subtype {aDevice.Subtype}, Profile {aDevice.Profile}, " +
			$"TopoAddress {lTopo.BusAddress}.{lTopo.DropAddress}.{lTopo.RackAddress}.{lTopo.SlotAddress}, IP_Address {Text(aDevice.IP_Address)}, " +
			$"SubnetMask {Text(aDevice.SubnetMask)}, GatewayAddress {Text(aDevice.GatewayAddress)}, IdentifyingBy {aDevice.IdentifyingBy}, " +
			$"Identifier {aDevice.Identifier}, IdentifierRuleHumanReadable '{aDevice.IdentifierRuleHumanReadable}', " +
			$"NTP_Server_State {aDevice.NTP_Server_State}, IsDeviceReady {aDevice.IsDeviceReady}, IsEditable {aDevice.IsEditable}");
		// The scanner-only values are printed only for devices flagged as scanners.
		if (aDevice.IsScanner)
		{
			Console.WriteLine($"    SNMP_Address {Text(aDevice.SNMP_Address)}, NTP_Server_Address {Text(aDevice.NTP_Server_Address)}, " +
				$"IsRouted {aDevice.IsRouted}, RouterId '{aDevice.RouterId}', HasRoutingFunction {aDevice.HasRoutingFunction}, " +
				$"HasExtendedRoutingFunction {aDevice.HasExtendedRoutingFunction}, CanBeRouted {aDevice.CanBeRouted}, IsIsolated {aDevice.IsIsolated}");
		}
	}

	/// <summary>
	/// params lets callers pass devices directly, as in PrintEdits(lD1, lD2, lM1).
	/// </summary>
	private static void PrintEdits(params IDevice[] aDevices)
	{
		foreach (IDevice lDevice in aDevices)
		{
			Console.WriteLine($"  {lDevice.Id}: IP_Address {Text(lDevice.IP_Address)}, GatewayAddress {Text(lDevice.GatewayAddress)}, Identifier {lDevice.Identifier}");
		}
	}
}
