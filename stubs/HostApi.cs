// Stand-in for the native host's API header: the value types and property names that the host
// and the data model exchange. The host program itself cannot be had; see NetworkHost.cs.
using System.Runtime.InteropServices;

/// <summary>
/// An IPv4 address as the host holds it: four bytes, first octet first.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct EthAddress
{
	private byte mOctet1;
	private byte mOctet2;
	private byte mOctet3;
	private byte mOctet4;

	public EthAddress(byte aOctet1, byte aOctet2, byte aOctet3, byte aOctet4)
	{
		mOctet1 = aOctet1;
		mOctet2 = aOctet2;
		mOctet3 = aOctet3;
		mOctet4 = aOctet4;
	}
}

/// <summary>
/// Bus, drop, rack and slot at byte offsets 0, 2, 4 and 6. A negative bus means no address.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct NetMgrTopoAddress
{
	private short mBus;
	private short mDrop;
	private short mRack;
	private short mSlot;

	public NetMgrTopoAddress(short aBus, short aDrop, short aRack, short aSlot)
	{
		mBus = aBus;
		mDrop = aDrop;
		mRack = aRack;
		mSlot = aSlot;
	}
}

/// <summary>
/// Lines up with SubtypeEnum up to SubType_NOC_CTRL.
/// </summary>
public enum NetMgrSubType
{
	SubType_Unknown,
	SubType_DID,
	SubType_CRA,
	SubType_DO_RDY,
	SubType_MO_RDY,
	SubType_DO_GTWY,
	SubType_MO_GTWY,
	SubType_DO_GTWY_RDY,
	SubType_MO_GTWY_RDY,
	SubType_CPU_DIO,
	SubType_CPU_RIO_DIO,
	SubType_NOC_DIO,
	SubType_NOC_CTRL,
	SubType_MO_DID
}

/// <summary>
/// Flags are ints (0 = false), addresses EthAddress, the topo address NetMgrTopoAddress, the
/// subtype NetMgrSubType, names, ids and rules strings.
/// </summary>
public enum NetMgrPropertyName
{
	ePropertyDeviceID,
	ePropertyDeviceName,
	ePropertySubType,
	ePropertyProfile,
	ePropertyTopoAddress,
	ePropertyDHCPEnable,
	ePropertyIPAddress,
	ePropertyIPAddressStatic,
	ePropertyIPAddressDHCP,
	ePropertyIPAddressCurrent,
	ePropertyIPAddressPending,
	ePropertySubnetMask,
	ePropertySubnetMaskCurrent,
	ePropertySubnetMaskPending,
	ePropertyGatewayAddress,
	ePropertyIdentifyingBy,
	ePropertyIdentifier,
	ePropertyIdentifierRule,
	ePropertySNMPAddress,
	ePropertySNMPAddressCurrent,
	ePropertyNTPServerAddress,
	ePropertyNTPServerAddressCurrent,
	ePropertyNTPServerState,
	ePropertyParentID,
	ePropertyIsHSBY,
	ePropertyIsIsolated,
	ePropertyIsRouted,
	ePropertyRouterID,
	ePropertyIPAddressDevice,
	ePropertyIPAddressExtended,
	ePropertyHasRoutingFunction,
	ePropertyHasExtendedRoutingFunction,
	ePropertyCanBeRouted
}

namespace ATL
{
	internal struct DeviceHandle
	{
	}

	internal struct ScannerHandle
	{
	}
}
