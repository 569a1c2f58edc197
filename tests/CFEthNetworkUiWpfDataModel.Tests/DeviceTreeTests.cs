/*
 * Checks how host additions and removals build the model's device tree. A scanner is a root,
 * ePropertyParentID places every other device under its parent, children are ordered, and each
 * change reaches the added-or-removed callback with the parent's id.
 */
using System.Linq;
using CFEthNetworkUiWpfDataModel;
using Xunit;

public class DeviceTreeTests : NetworkTest
{
	[Fact]
	public void HostAddsAndRemovesDevices()
	{
		NetworkHost.AddDevice("S1", true, Values(NetMgrSubType.SubType_CPU_DIO, "192.168.1.1"));
		Add("D1", NetMgrSubType.SubType_DO_RDY, "192.168.1.20", "S1", 1);
		// Bus -1 gives D2 no topo address, so not all children have one; the expected order still
		// puts D2 before D1.
		Add("D2", NetMgrSubType.SubType_DID, "192.168.1.10", "S1", -1);
		Add("M1", NetMgrSubType.SubType_MO_GTWY, "192.168.1.21", "D1");

		TreeNode<IDevice> lScanner = CNetRoot.GetDeviceCollection().Single();
		Assert.Equal(new[] { "D2", "D1" }, lScanner.Children.Select(aNode => aNode.Value.Id));
		TreeNode<IDevice> lModule = lScanner[1][0];
		Assert.Equal("M1", lModule.Value.Id);
		Assert.Same(CNetRoot.GetDevice("D1"), lModule.Parent.Value);
		Assert.Equal(2, lModule.TreeLevel);
		// A scanner's null parent id formats as an empty string, hence the double space in "added
		// S1  True".
		Assert.Equal(new[] { "added S1  True", "added D1 S1 False", "added D2 S1 False", "added M1 D1 False" }, mEvents);

		mEvents.Clear();
		Assert.True(NetworkHost.RemoveDevice("D2"));
		// An unknown id answers false and records no event.
		Assert.False(NetworkHost.RemoveDevice("unknown"));
		Assert.Equal(new[] { "removed D2  False" }, mEvents);
		// Flatten yields the tree depth first: S1, then D1 and its child M1.
		Assert.Equal(new[] { "S1", "D1", "M1" }, CNetRoot.GetDeviceCollection().Single().Flatten().Select(aDevice => aDevice.Id));
	}

	[Fact]
	public void ChildrenThatAllHaveATopoAddressAreOrderedByIt()
	{
		NetworkHost.AddDevice("S1", true, Values(NetMgrSubType.SubType_CPU_DIO, "192.168.1.1"));
		Add("D1", NetMgrSubType.SubType_DID, "192.168.1.10", "S1", 3);
		// Buses 3 and 2 put D2 before D1 even though D1 was added first.
		Add("D2", NetMgrSubType.SubType_DID, "192.168.1.20", "S1", 2);

		Assert.Equal(new[] { "S1", "D2", "D1" }, CNetRoot.GetDeviceCollection().Single().Flatten().Select(aDevice => aDevice.Id));
	}
}
