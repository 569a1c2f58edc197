/*
 * Base for every test class. Each test instance starts an empty network with a new data model and
 * records each callback as a formatted line in mEvents. Helpers build host value sets, host
 * addresses and model addresses, and turn addresses back into dotted text for assertions.
 */
using System.Collections.Generic;
using System.Linq;
using CFEthNetworkUiWpfDataModel;
using Xunit;

// CNetRoot and the host are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the stand-in host for each test and records what the screens' callbacks get.
/// </summary>
public abstract unsafe class NetworkTest
{
	/// <summary>
	/// xUnit creates one instance per test, so every test starts with its own empty list.
	/// </summary>
	protected readonly List<string> mEvents = new List<string>();

	protected NetworkTest()
	{
		// The model is started first, then the screen callbacks are set on it.
		NetworkHost.Start();
		// A null parent id prints as nothing, as in "added S1  True".
		CNetRoot.SetDeviceAddedOrRemovedCallback((aId, aParentId, aAdded, aIsScanner) => mEvents.Add($"{(aAdded ? "added" : "removed")} {aId} {aParentId} {aIsScanner}"));
		CNetRoot.SetDevicesModifiedCallback(() => mEvents.Add("modified"));
		// Text and caption arrive as character pointers and are copied into strings.
		CNetRoot.SetDisplayModalDialogBoxCallback((aText, aCaption) => mEvents.Add($"dialog {new string(aCaption)}: {new string(aText)}"));
		CNetRoot.SetSelectEntryCallback((aId, aProperty) => mEvents.Add($"select {aId} {aProperty}"));
		CNetRoot.SetFilterBySubtypeCallback(aSubtype => mEvents.Add($"filter {aSubtype}"));
	}

	/// <summary>
	/// A device in 192.168.1.0/24 without gateway, identified by a lower-case name.
	/// </summary>
	protected static Dictionary<NetMgrPropertyName, object> Values(NetMgrSubType aSubType, string aIPAddress, string aParentId = null, short aBus = 0)
	{
		// The identifier "device" matches its rule ^[a-z]+$, so a fresh device has no cell in
		// error. The parent defaults to null and the bus to 0. IPAddress, Static and Current all
		// take aIPAddress.
		return new Dictionary<NetMgrPropertyName, object>
		{
			[NetMgrPropertyName.ePropertyDeviceName] = "Name-" + aIPAddress,
			[NetMgrPropertyName.ePropertySubType] = aSubType,
			[NetMgrPropertyName.ePropertyParentID] = aParentId,
			[NetMgrPropertyName.ePropertyTopoAddress] = new NetMgrTopoAddress(aBus, 0, 0, 0),
			[NetMgrPropertyName.ePropertyIPAddress] = Ip(aIPAddress),
			[NetMgrPropertyName.ePropertyIPAddressStatic] = Ip(aIPAddress),
			[NetMgrPropertyName.ePropertyIPAddressCurrent] = Ip(aIPAddress),
			[NetMgrPropertyName.ePropertySubnetMask] = Ip("255.255.255.0"),
			[NetMgrPropertyName.ePropertyGatewayAddress] = Ip("0.0.0.0"),
			[NetMgrPropertyName.ePropertyIdentifier] = "device",
			[NetMgrPropertyName.ePropertyIdentifierRule] = "^[a-z]+$"
		};
	}

	protected static void Add(string aId, NetMgrSubType aSubType, string aIPAddress, string aParentId = null, short aBus = 0)
	{
		// Add never makes a scanner; tests add scanners through NetworkHost.AddDevice.
		NetworkHost.AddDevice(aId, false, Values(aSubType, aIPAddress, aParentId, aBus));
	}

	protected static EthAddress Ip(string aText)
	{
		byte[] lOctets = aText.Split('.').Select(byte.Parse).ToArray();
		return new EthAddress(lOctets[0], lOctets[1], lOctets[2], lOctets[3]);
	}

	/// <summary>
	/// This builds the model's EthAddressStruct, which screens set; Ip builds the host's
	/// EthAddress.
	/// </summary>
	protected static EthAddressStruct Address(string aText)
	{
		byte[] lOctets = aText.Split('.').Select(byte.Parse).ToArray();
		return new EthAddressStruct { IPAddress1 = lOctets[0], IPAddress2 = lOctets[1], IPAddress3 = lOctets[2], IPAddress4 = lOctets[3] };
	}

	protected static string Text(params EthAddressStruct[] aAddresses)
	{
		return string.Join(" ", aAddresses.Select(a => $"{a.IPAddress1}.{a.IPAddress2}.{a.IPAddress3}.{a.IPAddress4}"));
	}
}
