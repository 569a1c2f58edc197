/*
 * Editable Ethernet device. Its modified-data check, backup-data check and backup reset go to
 * Module1 routines that act on mData, and undo and redo go to dcr and dcv. UpdateData rewrites one
 * property through this class's setters. Cleanup through dcq runs before base disposal on both
 * Dispose paths.
 */
using System.Runtime.ExceptionServices;

namespace CFEthNetworkUiWpfDataModel
{
	internal sealed partial class CEditableEthDevice : CEthDevice, IEditableDevice
	{
		private GetDeviceDel mGetDeviceDel;

		private unsafe CEditableEthDeviceData* mData;

		/// <summary>
		/// Set after the first dcq call, so repeated Dispose(true) calls skip it.
		/// </summary>
		private bool mIsDisposed;

		private void DisposeOnce()
		{
			if (!mIsDisposed)
			{
				dcq();
				mIsDisposed = true;
			}
		}

		public unsafe bool HasModifiedData()
		{
			return Module1.das(mData);
		}

		public unsafe bool HasBackupData()
		{
			return Module1.dat(mData);
		}

		public unsafe void ResetBackupData()
		{
			Module1.daz(mData);
		}

		public void UndoChanges()
		{
			dcr();
		}

		public void RedoChanges()
		{
			dcv();
		}

		/// <summary>
		/// The property is numbered as EditableProperty numbers it. Any other value does nothing.
		/// Each case writes the current value back through this class's setter.
		/// </summary>
		public void UpdateData(int aEditableProperty)
		{
			switch ((EditableProperty)aEditableProperty)
			{
			case EditableProperty.IPAddress:
				IP_Address = base.IP_Address;
				break;
			case EditableProperty.SubnetMask:
				SubnetMask = base.SubnetMask;
				break;
			case EditableProperty.Gateway:
				GatewayAddress = base.GatewayAddress;
				break;
			case EditableProperty.Identifier:
				Identifier = base.Identifier;
				break;
			}
		}

		private void UndoChangesImpl()
		{
		}

		private void RedoChangesImpl()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose(bool disposing)
		{
			// The return inside try still runs the finally block, so base.Dispose(true) follows
			// DisposeOnce even when DisposeOnce throws.
			if (disposing)
			{
				try
				{
					DisposeOnce();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			// With disposing false, dcq runs directly, without consulting mIsDisposed.
			try
			{
				dcq();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
