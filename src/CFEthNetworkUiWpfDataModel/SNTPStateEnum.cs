/*
 * Numbered 0 to 2, and CScannerDevice casts the value from getSNTPState directly to it.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public enum SNTPStateEnum
	{
		Disabled,
		NTPClient,
		NTPServer
	}
}
