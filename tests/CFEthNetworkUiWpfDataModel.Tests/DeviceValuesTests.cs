using System.Collections.Generic;
using CFEthNetworkUiWpfDataModel;
using Xunit;

public class DeviceValuesTests : NetworkTest
{
	[Fact]
	public void ScreensReadADeviceAndAScannerFromTheHost()
	{
		Dictionary<NetMgrPropertyName, object> lScannerValues = Values(NetMgrSubType.SubType_NOC_CTRL, "192.168.1.1");
		// Besides the Values defaults, the scanner gets DHCP and pending addresses, a pending
		// mask, current SNMP, NTP settings and routing values, so each array and routing property
		// below has something to show.
		lScannerValues[NetMgrPropertyName.ePropertyIPAddressDHCP] = Ip("192.168.1.2");
		lScannerValues[NetMgrPropertyName.ePropertyIPAddressPending] = Ip("192.168.1.4");
		lScannerValues[NetMgrPropertyName.ePropertySubnetMaskPending] = Ip("255.255.0.0");
		lScannerValues[NetMgrPropertyName.ePropertySNMPAddressCurrent] = Ip("192.168.1.200");
		lScannerValues[NetMgrPropertyName.ePropertyNTPServerAddress] = Ip("192.168.1.201");
		lScannerValues[NetMgrPropertyName.ePropertyNTPServerState] = 1;
		lScannerValues[NetMgrPropertyName.ePropertyIsRouted] = 1;
		lScannerValues[NetMgrPropertyName.ePropertyRouterID] = "router-1";
		lScannerValues[NetMgrPropertyName.ePropertyIPAddressExtended] = Ip("10.0.0.1");
		lScannerValues[NetMgrPropertyName.ePropertyHasExtendedRoutingFunction] = 1;
		NetworkHost.AddDevice("S1", true, lScannerValues);
		Dictionary<NetMgrPropertyName, object> lDeviceValues = Values(NetMgrSubType.SubType_DID, "192.168.1.10", "S1", 4);
		// Profile 2 reads as ProfileEnum.Remote, IdentifyingBy 1 as IdentifiedByEnum.MACAddress,
		// and DHCPEnable 1 as true.
		lDeviceValues[NetMgrPropertyName.ePropertyProfile] = 2;
		lDeviceValues[NetMgrPropertyName.ePropertyIdentifyingBy] = 1;
		lDeviceValues[NetMgrPropertyName.ePropertyGatewayAddress] = Ip("192.168.1.254");
		lDeviceValues[NetMgrPropertyName.ePropertyDHCPEnable] = 1;
		NetworkHost.AddDevice("D1", false, lDeviceValues);

		IDevice lDevice = CNetRoot.GetDevice("D1");
		Assert.Equal(("Device", "Name-192.168.1.10", SubtypeEnum.DID, ProfileEnum.Remote, (short)4), (lDevice.Type, lDevice.Name, lDevice.Subtype, lDevice.Profile, lDevice.TopoAddress.BusAddress));
		Assert.Equal("192.168.1.10/255.255.255.0/192.168.1.254", Text(lDevice.IP_Address) + "/" + Text(lDevice.SubnetMask) + "/" + Text(lDevice.GatewayAddress));
		Assert.Equal((IdentifiedByEnum.MACAddress, "device", "^[a-z]+$", true), (lDevice.IdentifyingBy, lDevice.Identifier, lDevice.IdentifierRule, lDevice.DHCP_Enable));
		Assert.StartsWith("A MAC address", lDevice.IdentifierRuleHumanReadable);
		// D1 holds no ePropertyNTPServerState, so the default 0 reads as Disabled; the scanner's 1
		// reads as NTPClient. A device's SNMP_Address is null, not an empty array.
		Assert.Equal(("S1", SNTPStateEnum.Disabled, false), (lDevice.ParentId, lDevice.NTP_Server_State, lDevice.IsScanner));
		Assert.Null(lDevice.SNMP_Address);

		IDevice lScanner = CNetRoot.GetDevice("S1");
		// The scanner's null ParentID reads as an empty string.
		Assert.Equal(("Scanner", SubtypeEnum.ScannerNOCCTRL, "", true), (lScanner.Type, lScanner.Subtype, lScanner.ParentId, lScanner.IsScanner));
		Assert.Equal("192.168.1.1 192.168.1.2 192.168.1.1 192.168.1.4", Text(lScanner.IP_Address));
		Assert.Equal("255.255.255.0 0.0.0.0 255.255.0.0", Text(lScanner.SubnetMask));
		Assert.Equal("0.0.0.0 192.168.1.200/192.168.1.201 0.0.0.0", Text(lScanner.SNMP_Address) + "/" + Text(lScanner.NTP_Server_Address));
		Assert.Equal((SNTPStateEnum.NTPClient, true, "router-1", "10.0.0.1"), (lScanner.NTP_Server_State, lScanner.IsRouted, lScanner.RouterId, Text(lScanner.IPAddressExtended)));
		// HasRoutingFunction and IsIsolated were never set, so both read false.
		Assert.Equal((false, true, false), (lScanner.HasRoutingFunction, lScanner.HasExtendedRoutingFunction, lScanner.IsIsolated));
	}

	[Theory]
	[InlineData(false, NetMgrSubType.SubType_DO_RDY, true, true, "Device")]
	[InlineData(false, NetMgrSubType.SubType_DID, false, true, "Device")]
	[InlineData(false, NetMgrSubType.SubType_MO_GTWY_RDY, true, true, "Module")]
	[InlineData(false, NetMgrSubType.SubType_MO_DID, false, false, "Module")]
	[InlineData(false, NetMgrSubType.SubType_CRA, false, false, "Device")]
	[InlineData(true, NetMgrSubType.SubType_CPU_DIO, false, false, "Scanner")]
	[InlineData(true, NetMgrSubType.SubType_MO_RDY, true, true, "Module")]
	public void SubtypeDecidesReadinessEditingAndType(bool aIsScanner, NetMgrSubType aSubType, bool aIsDeviceReady, bool aIsEditable, string aType)
	{
		NetworkHost.AddDevice("D1", aIsScanner, Values(aSubType, "192.168.1.10"));

		IDevice lDevice = CNetRoot.GetDevice("D1");
		Assert.Equal((aIsDeviceReady, aIsEditable, aType), (lDevice.IsDeviceReady, lDevice.IsEditable, lDevice.Type));
		// IP_Address is editable only when the device is and it is not a scanner, so the MO_RDY
		// scanner row expects false here.
		Assert.Equal(aIsEditable && !aIsScanner, lDevice.IsEditableProperty("IP_Address"));
	}

	[Fact]
	public void LangConvertsCodeNamesAndIds()
	{
		Assert.Equal(("de", 1036), (LangExt.CodeName(Lang.German), LangExt.Id(Lang.French)));
		Assert.Equal((Lang.Chinese, Lang.Italian), (LangExt.FromCodeName("zh-CN"), LangExt.FromId(1040)));
		// Unmatched code names and ids give Lang.Unknown rather than throwing.
		Assert.Equal((Lang.Unknown, Lang.Unknown), (LangExt.FromCodeName("xx"), LangExt.FromId(9999)));
	}
}
