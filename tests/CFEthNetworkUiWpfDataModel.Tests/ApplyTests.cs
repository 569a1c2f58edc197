/*
 * Checks the cells in error and the apply: bad edits are listed as cells with their messages, the
 * host's apply fails while any remain and shows one dialog, and once the values are mended the
 * apply succeeds and commits.
 */
using System.Collections.Generic;
using CFEthNetworkUiWpfDataModel;
using Xunit;

public class ApplyTests : NetworkTest
{
	[Fact]
	public void CellsInErrorAreShownAndBlockTheApplyUntilMended()
	{
		NetworkHost.AddDevice("S1", true, Values(NetMgrSubType.SubType_CPU_DIO, "192.168.1.1"));
		// Both devices hang under scanner S1 on buses 1 and 2; the expected cell keys 1 and 2 come
		// after D1 and D2 are broken in that order.
		Add("D1", NetMgrSubType.SubType_DO_RDY, "192.168.1.10", "S1", 1);
		Add("D2", NetMgrSubType.SubType_DID, "192.168.1.20", "S1", 2);
		IDevice lD1 = CNetRoot.GetDevice("D1");
		IDevice lD2 = CNetRoot.GetDevice("D2");
		mEvents.Clear();

		lD1.IP_Address = new[] { Address("127.0.0.1") };
		lD2.Identifier = "Bad-1";
		Assert.Equal(new[] { 1, 2 }, CNetRoot.CellsInError.ConvertAll(aCell => aCell.Key));
		Assert.Equal("The identifier does not follow its rule.", CNetRoot.CellsInError[1].Value);

		Assert.False(NetworkHost.ApplyModifications());
		Assert.Equal("dialog Invalid network settings: Name-192.168.1.10: The IP address is not a host address of its subnet.\n" +
			"Name-192.168.1.20: The identifier does not follow its rule.\n", Assert.Single(mEvents));
		Assert.True(CNetRoot.IsDataModified());

		lD1.IP_Address = new[] { Address("192.168.1.11") };
		lD2.Identifier = "good";
		Assert.True(NetworkHost.ApplyModifications());
		Assert.False(CNetRoot.IsDataModified());
		// No second dialog was added: a successful apply shows none.
		Assert.Single(mEvents);
	}

	[Fact]
	public void NoDevicesOrValidDevicesGiveNoCellInError()
	{
		// With no devices the list is empty rather than null.
		Assert.Empty(CNetRoot.CellsInError);
		Add("D1", NetMgrSubType.SubType_DID, "192.168.1.10");
		Assert.Empty(CNetRoot.CellsInError);
	}
}
