/*
 * Callback naming a device id and one of its property names.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public delegate void SelectEntryDel(string aDeviceId, string aPropertyName);
}
