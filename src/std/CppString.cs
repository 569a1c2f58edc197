/*
 * A 24-byte native string layout. CopyFrom zeroes the ints at byte offsets 16 and 20, then calls
 * bdg, then bde with the source, 0 and uint.MaxValue. Destroy calls bdg with true.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct CppString
	{
		[SpecialName]
		public unsafe static void CopyFrom(CppString* target, CppString* source)
		{
			*(int*)((byte*)target + 16) = 0;
			*(int*)((byte*)target + 20) = 0;
			Module1.bdg(target, false, 0u);
			Module1.bde(target, source, 0u, uint.MaxValue);
		}

		[SpecialName]
		public unsafe static void Destroy(CppString* target)
		{
			Module1.bdg(target, true, 0u);
		}
	}
}
