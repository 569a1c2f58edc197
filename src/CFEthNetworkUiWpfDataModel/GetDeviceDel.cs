/*
 * Callback taking and returning a pointer to a DeviceHandle.
 */
using ATL;

namespace CFEthNetworkUiWpfDataModel
{
	internal unsafe delegate DeviceHandle* GetDeviceDel(DeviceHandle* aHandle);
}
