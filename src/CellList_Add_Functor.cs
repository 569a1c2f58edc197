using System.Collections.Generic;
using CFEthNetworkUiWpfDataModel;

internal partial class CellList_Add_Functor
{
	private List<KeyValuePair<int, string>> mCellList;

	public CellList_Add_Functor(List<KeyValuePair<int, string>> aCellList)
	{
		mCellList = aCellList;
	}

	/// <summary>
	/// The returned delegate is bound to this instance and appends to the list given to the
	/// constructor.
	/// </summary>
	public unsafe InvalidDataAction GetAction()
	{
		return Add;
	}
}
