/*
 * Wraps a DeviceErrorDisplayHelper pointer and hands out AddErrorMsg as an InvalidDataAction, so
 * that reported errors are appended to that helper's mText.
 */
using CFEthNetworkUiWpfDataModel;
using std;

internal partial class DeviceErrorDisplayHelper_AddErrorMsg_Functor
{
	private unsafe DeviceErrorDisplayHelper* mDeviceErrorDisplayHelper;

	public unsafe DeviceErrorDisplayHelper_AddErrorMsg_Functor(DeviceErrorDisplayHelper* aDeviceErrorDisplayHelper)
	{
		mDeviceErrorDisplayHelper = aDeviceErrorDisplayHelper;
	}

	public unsafe InvalidDataAction GetAction()
	{
		return AddErrorMsg;
	}

	/// <summary>
	/// Adds the line "device name: message" to the helper's text.
	/// </summary>
	public unsafe void AddErrorMsg(CppString* aErrorMsg, bool aIsPredefinedMsg, CppString* aDeviceName, int aRowId, EditableProperty aEditableProperty, bool isEditable)
	{
		CppString* lText = &mDeviceErrorDisplayHelper->mText;
		// The whole text is rebuilt and reassigned. For example, existing text "A: x" plus a
		// newline, device "B" and message "y" give "A: x", a newline, "B: y" and a newline.
		string lLines = new string(Module1.c_str(lText)) + new string(Module1.c_str(aDeviceName)) + ": " + Module1.MessageText(aErrorMsg, aIsPredefinedMsg) + "\n";

		fixed (char* lChars = lLines)
		{
			Module1.assign(lText, lChars);
		}
	}
}
