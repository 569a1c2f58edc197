/*
 * Numbered 0 to 2, and DeviceBase casts the number from getIdentifiedBy straight into this enum.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public enum IdentifiedByEnum
	{
		Unknown,
		MACAddress,
		DeviceName
	}
}
