using System.Collections.Generic;
using CFEthNetworkUiWpfDataModel;
using std;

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

	/// <summary>
	/// Adds the row and the message of one cell in error.
	/// </summary>
	public unsafe void Add(CppString* aErrorMsg, bool aIsPredefinedMsg, CppString* aDeviceName, int aRowId, EditableProperty aEditableProperty, bool isEditable)
	{
		mCellList.Add(new KeyValuePair<int, string>(aRowId, Module1.MessageText(aErrorMsg, aIsPredefinedMsg)));
	}
}
