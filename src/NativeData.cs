using System.Text.RegularExpressions;
using CFEthNetworkUiWpfDataModel;
using std;

/// <summary>
/// The numbers that UpdateData, IsDataValid and CommitChanges give the editable values.
/// </summary>
internal enum EditableProperty
{
	IPAddress,
	SubnetMask,
	Gateway,
	Identifier
}

internal struct ValidationResult
{
	public bool mIsValid;

	/// <summary>
	/// True when mMessage holds a resource key rather than the text itself.
	/// </summary>
	public bool mIsPredefinedMsg;

	public CppString mMessage;
}

/// <summary>
/// One state of a device's editable values: three 4-byte values and one string.
/// </summary>
internal unsafe struct EditableValues
{
	public fixed uint mValues[3];

	public CppString mText;
}

/// <summary>
/// IP address, subnet mask and gateway in mValues, numbered as EditableProperty numbers them, and
/// the identifier in mText.
/// </summary>
internal struct CEditableEthDeviceData
{
	public EditableValues mBackup;

	public EditableValues mEdited;

	public bool mHasBackup;

	/// <summary>
	/// Set by undo: mEdited then holds the values that redo puts back.
	/// </summary>
	public bool mHasRedo;
}

/// <summary>
/// IsRouted, IPAddressDevice and IPAddressExtended in mValues, and RouterId in mText.
/// </summary>
internal struct CEditableScannerDeviceData
{
	public EditableValues mBackup;

	public EditableValues mEdited;

	public bool mHasBackup;
}

/// <summary>
/// Gathers the error lines of one dialog box, one line a cell in error.
/// </summary>
internal struct DeviceErrorDisplayHelper
{
	public CppString mText;
}

internal static unsafe partial class Module1
{
	internal static bool das(CEditableEthDeviceData* aData)
	{
		return aData->mHasBackup && Differ(&aData->mBackup, &aData->mEdited);
	}

	internal static bool dat(CEditableEthDeviceData* aData)
	{
		return aData->mHasBackup;
	}

	internal static void daz(CEditableEthDeviceData* aData)
	{
		aData->mHasBackup = false;
	}

	internal static bool dbp(CEditableScannerDeviceData* aData)
	{
		return aData->mHasBackup && Differ(&aData->mBackup, &aData->mEdited);
	}

	internal static bool dbq(CEditableScannerDeviceData* aData)
	{
		return aData->mHasBackup;
	}

	internal static void dbs(CEditableScannerDeviceData* aData)
	{
		aData->mHasBackup = false;
	}

	private static bool Differ(EditableValues* aValues1, EditableValues* aValues2)
	{
		for (int lIndex = 0; lIndex < 3; lIndex++)
		{
			if (aValues1->mValues[lIndex] != aValues2->mValues[lIndex])
			{
				return true;
			}
		}
		return new string(c_str(&aValues1->mText)) != new string(c_str(&aValues2->mText));
	}

	internal static EthAddressStruct ToEthAddressStruct(EthAddress* aEthAddress)
	{
		byte* lOctets = (byte*)aEthAddress;
		return new EthAddressStruct { IPAddress1 = lOctets[0], IPAddress2 = lOctets[1], IPAddress3 = lOctets[2], IPAddress4 = lOctets[3] };
	}

	/// <summary>
	/// IsDataValid of both editable device classes: checks one of the device's IP address (the
	/// first entry), subnet mask, gateway and identifier. A message is a resource key.
	/// </summary>
	internal static ValidationResult* CheckDeviceData(ValidationResult* aResult, int aEditableProperty, IDevice aDevice)
	{
		uint lIPAddress = ToUInt(aDevice.IP_Address[0]);
		uint lSubnetMask = ToUInt(aDevice.SubnetMask[0]);
		uint lGateway = ToUInt(aDevice.GatewayAddress);
		string lMessage = null;

		switch ((EditableProperty)aEditableProperty)
		{
		case EditableProperty.IPAddress:
			if (!IsHostAddress(lIPAddress, lSubnetMask))
			{
				lMessage = "InvalidIPAddress";
			}
			break;
		case EditableProperty.SubnetMask:
			// Contiguous: the inverted mask plus one is a power of two.
			if (lSubnetMask == 0 || (~lSubnetMask & (~lSubnetMask + 1)) != 0)
			{
				lMessage = "InvalidSubnetMask";
			}
			break;
		case EditableProperty.Gateway:
			if (lGateway != 0 && (!IsHostAddress(lGateway, lSubnetMask) || (lGateway & lSubnetMask) != (lIPAddress & lSubnetMask) || lGateway == lIPAddress))
			{
				lMessage = "InvalidGateway";
			}
			break;
		case EditableProperty.Identifier:
			if (!Regex.IsMatch(aDevice.Identifier, aDevice.IdentifierRule))
			{
				lMessage = "InvalidIdentifier";
			}
			break;
		}

		aResult->mIsValid = lMessage == null;
		aResult->mIsPredefinedMsg = lMessage != null;
		bdg(&aResult->mMessage, false, 0u);
		fixed (char* lChars = lMessage)
		{
			assign(&aResult->mMessage, lChars);
		}
		return aResult;
	}

	/// <summary>
	/// CommitChanges of both editable device classes: the first invalid value stops it; else the
	/// host commits the device and the backup is reset.
	/// </summary>
	internal static ValidationResult* CommitDevice(ValidationResult* aResult, IEditableDevice aDevice, string aDeviceId)
	{
		for (int lProperty = 0; lProperty <= (int)EditableProperty.Identifier; lProperty++)
		{
			if (!aDevice.IsDataValid(aResult, lProperty)->mIsValid)
			{
				return aResult;
			}
		}
		CNetRoot.CommitDevice(aDeviceId);
		aDevice.ResetBackupData();
		return aResult;
	}

	internal static string MessageText(CppString* aMessage, bool aIsPredefinedMsg)
	{
		string lMessage = new string(c_str(aMessage));
		return aIsPredefinedMsg ? Resources.GetString(lMessage) : lMessage;
	}

	/// <summary>
	/// Not 0.0.0.0, broadcast, loopback or multicast, and neither the first nor the last address
	/// of its subnet.
	/// </summary>
	private static bool IsHostAddress(uint aAddress, uint aSubnetMask)
	{
		uint lHostPart = aAddress & ~aSubnetMask;
		return aAddress != 0 && aAddress != uint.MaxValue && aAddress >> 24 != 127 && aAddress >> 28 != 14 && lHostPart != 0 && lHostPart != ~aSubnetMask;
	}

	private static uint ToUInt(EthAddressStruct aAddress)
	{
		return (uint)aAddress.IPAddress1 << 24 | (uint)aAddress.IPAddress2 << 16 | (uint)aAddress.IPAddress3 << 8 | aAddress.IPAddress4;
	}
}
