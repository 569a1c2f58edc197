/*
 * Same shape as GetDeviceDel, but for ScannerHandle pointers.
 */
using ATL;

namespace CFEthNetworkUiWpfDataModel
{
	internal unsafe delegate ScannerHandle* GetScannerDel(ScannerHandle* aHandle);
}
