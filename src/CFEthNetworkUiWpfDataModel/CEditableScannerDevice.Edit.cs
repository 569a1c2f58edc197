/*
 * Edits a scanner's routing values: IsRouted, IPAddressDevice, IPAddressExtended and RouterId. The
 * first edit reads all four from the device into two native copies, a backup and an edited copy.
 * Each setter then changes one slot of the edited copy and writes all four values to the host
 * editor through CNetRoot.SetValue. Module1.dbp counts the scanner as modified while a backup
 * exists and the two copies differ, and Module1.dbs clears the backup flag. Unlike
 * CEditableEthDevice, there is no redo flag, and only the edited copy is ever written.
 */
using System.Runtime.InteropServices;
using std;

namespace CFEthNetworkUiWpfDataModel
{
	/// <summary>
	/// The scanner's routing is edited as CEditableEthDevice edits its values: the first edit
	/// keeps a backup, each edit is written to the host editor.
	/// </summary>
	internal sealed partial class CEditableScannerDevice
	{
		public unsafe CEditableScannerDevice(string aId) : base(aId)
		{
			// The zeroed allocation leaves mHasBackup false, so the first edit is the one that
			// reads the backup.
			mData = (CEditableScannerDeviceData*)NativeMemory.AllocZeroed((nuint)sizeof(CEditableScannerDeviceData));
			Module1.bdg(&mData->mBackup.mText, false, 0u);
			Module1.bdg(&mData->mEdited.mText, false, 0u);
		}

		~CEditableScannerDevice()
		{
			Dispose(false);
		}

		public override unsafe bool IsRouted
		{
			set
			{
				TakeBackup();
				// The flag is kept as 1 or 0 in slot 0, and WriteValues sends it to the host as an
				// int.
				mData->mEdited.mValues[0] = value ? 1u : 0u;
				WriteValues();
			}
		}

		public override unsafe string RouterId
		{
			set
			{
				TakeBackup();
				fixed (char* lRouterId = value)
				{
					Module1.assign(&mData->mEdited.mText, lRouterId);
				}
				WriteValues();
			}
		}

		public override EthAddressStruct IPAddressDevice
		{
			set
			{
				// Slots 1 and 2 of mValues hold the device and extended addresses, as ReadValues
				// and WriteValues lay them out.
				EditAddress(1, value);
			}
		}

		public override EthAddressStruct IPAddressExtended
		{
			set
			{
				EditAddress(2, value);
			}
		}

		/// <summary>
		/// CheckDeviceData checks the IP address, subnet mask, gateway and identifier, not the
		/// routing values edited in this class.
		/// </summary>
		public unsafe ValidationResult* IsDataValid(ValidationResult* aResult, int aEditableProperty)
		{
			return Module1.CheckDeviceData(aResult, aEditableProperty, this);
		}

		/// <summary>
		/// CommitDevice checks properties 0 to 3 in order and stops at the first invalid one;
		/// otherwise the host commits the device and the backup is reset.
		/// </summary>
		public unsafe ValidationResult* CommitChanges(ValidationResult* aResult)
		{
			return Module1.CommitDevice(aResult, this, Id);
		}

		private unsafe void EditAddress(int aIndex, EthAddressStruct aValue)
		{
			TakeBackup();
			EthAddressStruct.op_Explicit((EthAddress*)(mData->mEdited.mValues + aIndex), aValue);
			WriteValues();
		}

		private unsafe void TakeBackup()
		{
			// Only the first edit after a reset reads the values. Rereading on later edits would
			// overwrite the backup with values the earlier edits had already written to the host.
			if (!HasBackupData())
			{
				ReadValues(&mData->mBackup);
				// The edited copy starts equal to the backup, so the values not being changed are
				// written back unchanged.
				ReadValues(&mData->mEdited);
				mData->mHasBackup = true;
			}
		}

		private unsafe void ReadValues(EditableValues* aValues)
		{
			// The values are read through IDevice, because the scanner getters are reached as
			// explicit IDevice members.
			IDevice lDevice = this;

			aValues->mValues[0] = lDevice.IsRouted ? 1u : 0u;
			EthAddressStruct.op_Explicit((EthAddress*)(aValues->mValues + 1), lDevice.IPAddressDevice);
			EthAddressStruct.op_Explicit((EthAddress*)(aValues->mValues + 2), lDevice.IPAddressExtended);
			fixed (char* lRouterId = lDevice.RouterId)
			{
				Module1.assign(&aValues->mText, lRouterId);
			}
		}

		private unsafe void WriteValues()
		{
			EditableValues* lValues = &mData->mEdited;

			// Every edit sends all four values. For example, setting RouterId to "router-7" also
			// resends IsRouted and both addresses.
			CNetRoot.SetValue(Id, NetMgrPropertyName.ePropertyIsRouted, (int)lValues->mValues[0]);
			CNetRoot.SetValue(Id, NetMgrPropertyName.ePropertyIPAddressDevice, *(EthAddress*)(lValues->mValues + 1));
			CNetRoot.SetValue(Id, NetMgrPropertyName.ePropertyIPAddressExtended, *(EthAddress*)(lValues->mValues + 2));
			CNetRoot.SetValue(Id, NetMgrPropertyName.ePropertyRouterID, new string(Module1.c_str(&lValues->mText)));
		}

		/// <summary>
		/// Frees the native data.
		/// </summary>
		private unsafe void ddf()
		{
			// After this, mData is null, and any setter or check that reads it would dereference
			// null.
			CppString.Destroy(&mData->mBackup.mText);
			CppString.Destroy(&mData->mEdited.mText);
			NativeMemory.Free(mData);
			mData = null;
		}
	}
}
