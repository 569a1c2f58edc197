/*
 * Invoked with a property name by RaisePropertyChanged in both device base classes.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public delegate void PropertyChangedDel(string aPropertyName);
}
