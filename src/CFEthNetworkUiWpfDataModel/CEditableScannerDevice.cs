/*
 * Editable scanner device whose modified-data check, backup-data check and backup reset go to
 * Module1 routines acting on mData. Dispose(true) runs ddf once through DisposeOnce and
 * Dispose(false) runs it directly; on both paths base disposal follows in a finally block.
 */
using System.Runtime.ExceptionServices;

namespace CFEthNetworkUiWpfDataModel
{
	internal sealed partial class CEditableScannerDevice : CScannerDevice, IEditableDevice
	{
		private GetScannerDel mGetScannerDel;

		private unsafe CEditableScannerDeviceData* mData;

		/// <summary>
		/// Stops repeated Dispose(true) calls from running ddf again.
		/// </summary>
		private bool mIsDisposed;

		private void DisposeOnce()
		{
			if (!mIsDisposed)
			{
				ddf();
				mIsDisposed = true;
			}
		}

		public unsafe bool HasModifiedData()
		{
			return Module1.dbp(mData);
		}

		public unsafe bool HasBackupData()
		{
			return Module1.dbq(mData);
		}

		public unsafe void ResetBackupData()
		{
			Module1.dbs(mData);
		}

		public void UndoChanges()
		{
		}

		public void RedoChanges()
		{
		}

		public void UpdateData(int aEditableProperty)
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose(bool disposing)
		{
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
			try
			{
				ddf();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
