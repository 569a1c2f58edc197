/*
 * Edit lifecycle of a device: change and backup queries, backup reset, validation and commit into
 * a caller-supplied ValidationResult, undo, redo and per-property refresh.
 */
using System.Runtime.InteropServices;

namespace CFEthNetworkUiWpfDataModel
{
	internal interface IEditableDevice
	{
		[return: MarshalAs(UnmanagedType.U1)]
		bool HasModifiedData();

		[return: MarshalAs(UnmanagedType.U1)]
		bool HasBackupData();

		void ResetBackupData();

		unsafe ValidationResult* IsDataValid(ValidationResult* aResult, int aEditableProperty);

		unsafe ValidationResult* CommitChanges(ValidationResult* aResult);

		void UndoChanges();

		void RedoChanges();

		void UpdateData(int aEditableProperty);
	}
}
