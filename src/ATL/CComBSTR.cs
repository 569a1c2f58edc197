/*
 * Four-byte value type: copying goes through Module1.awz, and freeing reads the stored four bytes
 * as an int and passes them to Module1.SysFreeString.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ATL
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct CComBSTR
	{
		[SpecialName]
		public unsafe static void CopyFrom(CComBSTR* target, CComBSTR* source)
		{
			Module1.awz(target, source);
		}

		[SpecialName]
		public unsafe static void Free(CComBSTR* target)
		{
			Module1.SysFreeString(*(int*)target);
		}
	}
}
