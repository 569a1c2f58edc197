/*
 * Numbered 0 to 3, and DeviceBase.Profile casts the value from getProfile into it.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public enum ProfileEnum
	{
		Unknown,
		Distributed,
		Remote,
		DistributedAndRemote
	}
}
