/*
 * Callback for one invalid value, carrying the message, a predefined-message flag, the device
 * name, the row id, the property and its editability.
 */
using System.Runtime.InteropServices;
using std;

namespace CFEthNetworkUiWpfDataModel
{
	internal unsafe delegate void InvalidDataAction(CppString* aErrorMsg, [MarshalAs(UnmanagedType.U1)] bool aIsPredefinedMsg, CppString* aDeviceName, int aRowId, EditableProperty aEditableProperty, [MarshalAs(UnmanagedType.U1)] bool isEditable);
}
