using System.Runtime.InteropServices;
using std;

namespace CFEthNetworkUiWpfDataModel
{
	/// <summary>
	/// The first edit keeps the four editable values as a backup; each edit is written to the host
	/// editor; the device is modified while the edited values differ from the backup.
	/// </summary>
	internal sealed partial class CEditableEthDevice
	{
		/// <summary>
		/// The host's names of the IP address, subnet mask and gateway, as EditableProperty
		/// numbers them.
		/// </summary>
		private static readonly NetMgrPropertyName[] sAddressProperties =
		{
			NetMgrPropertyName.ePropertyIPAddress,
			NetMgrPropertyName.ePropertySubnetMask,
			NetMgrPropertyName.ePropertyGatewayAddress
		};

		public unsafe CEditableEthDevice(string aId) : base(aId)
		{
			mData = (CEditableEthDeviceData*)NativeMemory.AllocZeroed((nuint)sizeof(CEditableEthDeviceData));
			Module1.bdg(&mData->mBackup.mText, false, 0u);
			Module1.bdg(&mData->mEdited.mText, false, 0u);
		}

		~CEditableEthDevice()
		{
			Dispose(false);
		}

		public override EthAddressStruct[] IP_Address
		{
			set
			{
				EditAddress(EditableProperty.IPAddress, value[0]);
			}
		}

		public override EthAddressStruct[] SubnetMask
		{
			set
			{
				EditAddress(EditableProperty.SubnetMask, value[0]);
			}
		}

		public override EthAddressStruct GatewayAddress
		{
			set
			{
				EditAddress(EditableProperty.Gateway, value);
			}
		}

		public override unsafe string Identifier
		{
			set
			{
				TakeBackup();
				fixed (char* lIdentifier = value)
				{
					Module1.assign(&mData->mEdited.mText, lIdentifier);
				}
				WriteValues(&mData->mEdited);
			}
		}

		public override bool IsEditableProperty(string aPropertyName)
		{
			switch (aPropertyName)
			{
			case "IP_Address":
			case "SubnetMask":
			case "GatewayAddress":
			case "Identifier":
				return true;
			default:
				return false;
			}
		}

		public unsafe ValidationResult* IsDataValid(ValidationResult* aResult, int aEditableProperty)
		{
			return Module1.CheckDeviceData(aResult, aEditableProperty, this);
		}

		public unsafe ValidationResult* CommitChanges(ValidationResult* aResult)
		{
			return Module1.CommitDevice(aResult, this, Id);
		}

		private unsafe void EditAddress(EditableProperty aEditableProperty, EthAddressStruct aValue)
		{
			TakeBackup();
			EthAddressStruct.op_Explicit((EthAddress*)(mData->mEdited.mValues + (int)aEditableProperty), aValue);
			WriteValues(&mData->mEdited);
		}

		private unsafe void TakeBackup()
		{
			if (!HasBackupData())
			{
				ReadValues(&mData->mBackup);
				ReadValues(&mData->mEdited);
				mData->mHasBackup = true;
				mData->mHasRedo = false;
			}
		}

		private unsafe void ReadValues(EditableValues* aValues)
		{
			EthAddressStruct.op_Explicit((EthAddress*)aValues->mValues, base.IP_Address[0]);
			EthAddressStruct.op_Explicit((EthAddress*)(aValues->mValues + 1), base.SubnetMask[0]);
			EthAddressStruct.op_Explicit((EthAddress*)(aValues->mValues + 2), base.GatewayAddress);
			fixed (char* lIdentifier = base.Identifier)
			{
				Module1.assign(&aValues->mText, lIdentifier);
			}
		}

		private unsafe void WriteValues(EditableValues* aValues)
		{
			for (int lIndex = 0; lIndex < sAddressProperties.Length; lIndex++)
			{
				CNetRoot.SetValue(Id, sAddressProperties[lIndex], *(EthAddress*)(aValues->mValues + lIndex));
			}
			CNetRoot.SetValue(Id, NetMgrPropertyName.ePropertyIdentifier, new string(Module1.c_str(&aValues->mText)));
		}

		/// <summary>
		/// Frees the native data.
		/// </summary>
		private unsafe void dcq()
		{
			CppString.Destroy(&mData->mBackup.mText);
			CppString.Destroy(&mData->mEdited.mText);
			NativeMemory.Free(mData);
			mData = null;
		}

		/// <summary>
		/// Undo: the host gets the backup back; the edited values stay for redo.
		/// </summary>
		private unsafe void dcr()
		{
			WriteValues(&mData->mBackup);
			mData->mHasBackup = false;
			mData->mHasRedo = true;
		}

		/// <summary>
		/// Redo: after an undo, the host gets the edited values again.
		/// </summary>
		private unsafe void dcv()
		{
			if (mData->mHasRedo)
			{
				WriteValues(&mData->mEdited);
				mData->mHasBackup = true;
				mData->mHasRedo = false;
			}
		}
	}
}
