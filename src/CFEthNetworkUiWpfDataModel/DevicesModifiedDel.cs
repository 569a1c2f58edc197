/*
 * Parameterless callback; listeners receive nothing beyond the call itself.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public delegate void DevicesModifiedDel();
}
