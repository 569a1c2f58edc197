/*
 * Callback taking a single SubtypeEnum value as its only argument.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public delegate void FilterBySubtypeDel(SubtypeEnum aSubType);
}
