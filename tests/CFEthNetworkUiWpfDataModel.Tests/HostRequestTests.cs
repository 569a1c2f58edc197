/*
 * Checks that host requests reach the screens: selecting an entry, filtering by subtype and a
 * host-side value change reach their callbacks, and properties are named as the model names them.
 */
using CFEthNetworkUiWpfDataModel;
using Xunit;

public class HostRequestTests : NetworkTest
{
	[Fact]
	public void HostRequestsReachTheScreens()
	{
		NetworkHost.AddDevice("S1", true, Values(NetMgrSubType.SubType_CPU_DIO, "192.168.1.1"));
		CNetRoot.GetDevice("S1").SetPropertyChangedDelegate(aProperty => mEvents.Add("changed " + aProperty));
		mEvents.Clear();

		// IPAddressCurrent is reported as the IP_Address property, and SubnetMaskPending as
		// SubnetMask.
		NetworkHost.SelectEntry("S1", NetMgrPropertyName.ePropertyIPAddressCurrent);
		NetworkHost.FilterBySubtype(NetMgrSubType.SubType_NOC_DIO);
		NetworkHost.SetValue("S1", NetMgrPropertyName.ePropertySubnetMaskPending, Ip("255.255.0.0"));
		NetworkHost.SetValue("S1", NetMgrPropertyName.ePropertyIsHSBY, 1);

		Assert.Equal(new[] { "select S1 IP_Address", "filter ScannerNOCDIO", "changed SubnetMask" }, mEvents);
		// The IsHSBY change raises no "changed" event, but the new value is read.
		Assert.True(CNetRoot.GetDevice("S1").IsHSBY);
	}
}
