/*
 * Checks the editing cycle on devices: edits mark the data modified, cancelling goes back to the
 * host's committed values, and redo brings the edits back. Editing a value back to its committed
 * value leaves nothing modified. It also checks that editable scanner routing is written, and that
 * each kind of editable value is checked when a device is added.
 */
using System.Collections.Generic;
using CFEthNetworkUiWpfDataModel;
using Xunit;

public class EditingTests : NetworkTest
{
	[Fact]
	public void EditsAreCancelledAndRedone()
	{
		Add("D1", NetMgrSubType.SubType_DO_RDY, "192.168.1.10");
		Add("D2", NetMgrSubType.SubType_DID, "192.168.1.20");
		Add("D3", NetMgrSubType.SubType_DID, "192.168.1.30");
		IDevice lD1 = CNetRoot.GetDevice("D1");
		IDevice lD2 = CNetRoot.GetDevice("D2");
		IDevice lD3 = CNetRoot.GetDevice("D3");
		// The clear leaves only the events caused by the edits, cancel and redo.
		mEvents.Clear();

		lD1.IP_Address = new[] { Address("192.168.1.11") };
		lD1.GatewayAddress = Address("192.168.1.254");
		lD2.Identifier = "edited";
		Assert.True(CNetRoot.IsDataModified());

		CNetRoot.CancelModifications();
		Assert.False(CNetRoot.IsDataModified());
		Assert.Equal("192.168.1.10 0.0.0.0 device", Text(lD1.IP_Address[0], lD1.GatewayAddress) + " " + lD2.Identifier);

		CNetRoot.RedoModifications();
		Assert.True(CNetRoot.IsDataModified());
		Assert.Equal("192.168.1.11 192.168.1.254 edited", Text(lD1.IP_Address[0], lD1.GatewayAddress) + " " + lD2.Identifier);
		// Redo touches only edited values; untouched D3 keeps its address and identifier.
		Assert.Equal("192.168.1.30 device", Text(lD3.IP_Address) + " " + lD3.Identifier);
		// The edits themselves fire no "modified" event: only cancel and redo do, one each.
		Assert.Equal(new[] { "modified", "modified" }, mEvents);
	}

	[Fact]
	public void EditingAValueBackToTheBackupLeavesNothingModified()
	{
		Add("D1", NetMgrSubType.SubType_DID, "192.168.1.10");
		IDevice lD1 = CNetRoot.GetDevice("D1");

		lD1.SubnetMask = new[] { Address("255.255.0.0") };
		// The second edit equals the committed /24 mask, so no value differs.
		lD1.SubnetMask = new[] { Address("255.255.255.0") };

		Assert.False(CNetRoot.IsDataModified());
	}

	[Fact]
	public void EditableScannerRoutingIsWrittenToTheHost()
	{
		// DO_RDY makes this scanner editable, so routing values are written rather than ignored.
		NetworkHost.AddDevice("S1", true, Values(NetMgrSubType.SubType_DO_RDY, "192.168.1.1"));
		IDevice lScanner = CNetRoot.GetDevice("S1");

		lScanner.IsRouted = true;
		lScanner.RouterId = "router-2";
		lScanner.IPAddressDevice = Address("10.0.0.2");

		Assert.True(CNetRoot.IsDataModified());
		Assert.Equal((true, "router-2", "10.0.0.2"), (lScanner.IsRouted, lScanner.RouterId, Text(lScanner.IPAddressDevice)));
		// Applying commits the edits, so the data is no longer modified.
		Assert.True(NetworkHost.ApplyModifications());
		Assert.False(CNetRoot.IsDataModified());
	}

	[Theory]
	[InlineData(NetMgrPropertyName.ePropertyIPAddress, "192.168.1.99", null)]
	[InlineData(NetMgrPropertyName.ePropertyIPAddress, "0.0.0.0", "IP address")]
	[InlineData(NetMgrPropertyName.ePropertyIPAddress, "255.255.255.255", "IP address")]
	[InlineData(NetMgrPropertyName.ePropertyIPAddress, "127.0.0.1", "IP address")]
	[InlineData(NetMgrPropertyName.ePropertyIPAddress, "224.0.0.1", "IP address")]
	[InlineData(NetMgrPropertyName.ePropertyIPAddress, "192.168.1.0", "IP address")]
	[InlineData(NetMgrPropertyName.ePropertyIPAddress, "192.168.1.255", "IP address")]
	[InlineData(NetMgrPropertyName.ePropertySubnetMask, "255.255.0.0", null)]
	[InlineData(NetMgrPropertyName.ePropertySubnetMask, "0.0.0.0", "subnet mask")]
	[InlineData(NetMgrPropertyName.ePropertySubnetMask, "255.0.255.0", "subnet mask")]
	[InlineData(NetMgrPropertyName.ePropertyGatewayAddress, "192.168.1.254", null)]
	[InlineData(NetMgrPropertyName.ePropertyGatewayAddress, "192.168.2.254", "gateway")]
	[InlineData(NetMgrPropertyName.ePropertyGatewayAddress, "192.168.1.10", "gateway")]
	[InlineData(NetMgrPropertyName.ePropertyIdentifier, "other", null)]
	[InlineData(NetMgrPropertyName.ePropertyIdentifier, "Other-1", "identifier")]
	public void EachEditableValueIsChecked(NetMgrPropertyName aProperty, string aValue, string aMessagePart)
	{
		Dictionary<NetMgrPropertyName, object> lValues = Values(NetMgrSubType.SubType_DID, "192.168.1.10");
		// The value is set before AddDevice, so the check runs on the host's initial values with
		// no edit. Only the identifier is a string; the others are parsed into EthAddress.
		lValues[aProperty] = aProperty == NetMgrPropertyName.ePropertyIdentifier ? aValue : Ip(aValue);
		NetworkHost.AddDevice("D1", false, lValues);

		List<KeyValuePair<int, string>> lCells = CNetRoot.CellsInError;

		if (aMessagePart == null)
		{
			Assert.Empty(lCells);
		}
		else
		{
			// Exactly one cell is expected, and its message names the kind of value.
			Assert.Contains(aMessagePart, Assert.Single(lCells).Value);
		}
	}
}
