/*
 * Values 0 to 12; DeviceBase and ScannerDeviceBase cast subtype numbers into this enum.
 */
namespace CFEthNetworkUiWpfDataModel
{
	public enum SubtypeEnum
	{
		Unknown,
		DID,
		CRA,
		DeviceReady,
		ModuleReady,
		DeviceGateway,
		ModuleGateway,
		DeviceGatewayReady,
		ModuleGatewayReady,
		ScannerCPUDIO,
		ScannerCPURIODIO,
		ScannerNOCDIO,
		ScannerNOCCTRL
	}
}
