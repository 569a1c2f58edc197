using CFEthNetworkUiWpfDataModel;

internal partial class DeviceErrorDisplayHelper_AddErrorMsg_Functor
{
	/// <summary>
	/// Raw native pointer. The helper must outlive this functor and any delegate taken from
	/// GetAction.
	/// </summary>
	private unsafe DeviceErrorDisplayHelper* mDeviceErrorDisplayHelper;

	public unsafe DeviceErrorDisplayHelper_AddErrorMsg_Functor(DeviceErrorDisplayHelper* aDeviceErrorDisplayHelper)
	{
		mDeviceErrorDisplayHelper = aDeviceErrorDisplayHelper;
	}

	public unsafe InvalidDataAction GetAction()
	{
		return AddErrorMsg;
	}
}
