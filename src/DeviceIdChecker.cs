/*
 * Holds one device id and yields a Predicate that matches devices whose Id equals it,
 * case-sensitively.
 */
using System;
using CFEthNetworkUiWpfDataModel;

internal struct DeviceIdChecker
{
	private readonly string mId;

	public DeviceIdChecker(string aId)
	{
		mId = aId;
	}

	public bool Check(IDevice aDevice)
	{
		return aDevice.Id == mId;
	}

	public Predicate<IDevice> GetPredicate()
	{
		return Check;
	}
}
