/*
 * Languages numbered 0 to 6 in declared order, with Unknown last.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public enum Lang
	{
		English,
		French,
		Spanish,
		German,
		Italian,
		Chinese,
		Unknown
	}
}
