// Stand-in for the C++ runtime pieces that the native build linked in: the wide string's tidy,
// assign and c_str, and the BSTR copy and free behind CComBSTR. Small working replacements.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ATL;
using std;

internal static unsafe partial class Module1
{
	/// <summary>
	/// The BSTRs that CComBSTR handles point at; handle 0 is the null string.
	/// </summary>
	private static List<string> sBSTRs = new List<string> { null };

	/// <summary>
	/// CComBSTR copy: the target gets a new handle to a copy of the source's string.
	/// </summary>
	internal static void awz(CComBSTR* target, CComBSTR* source)
	{
		int lSource = *(int*)source;
		if (lSource == 0)
		{
			*(int*)target = 0;
			return;
		}
		sBSTRs.Add(sBSTRs[lSource]);
		*(int*)target = sBSTRs.Count - 1;
	}

	internal static void SysFreeString(int aHandle)
	{
		sBSTRs[aHandle] = null;
	}

	/// <summary>
	/// Wide string tidy: frees the heap buffer when aBuilt, then leaves an inline string of
	/// aNewSize characters.
	/// </summary>
	internal static void bdg(CppString* target, bool aBuilt, uint aNewSize)
	{
		if (aBuilt && Capacity(target) >= 8)
		{
			NativeMemory.Free(*(char**)target);
		}
		Capacity(target) = 7;
		Size(target) = (int)aNewSize;
		((char*)target)[aNewSize] = '\0';
	}

	/// <summary>
	/// Wide string assign of aCount characters of source from aPosition.
	/// </summary>
	internal static void bde(CppString* target, CppString* source, uint aPosition, uint aCount)
	{
		int lCount = (int)Math.Min(aCount, (uint)Size(source) - aPosition);
		Assign(target, c_str(source) + aPosition, lCount);
	}

	internal static void assign(CppString* target, char* aChars)
	{
		Assign(target, aChars, MemoryMarshal.CreateReadOnlySpanFromNullTerminated(aChars).Length);
	}

	internal static char* c_str(CppString* target)
	{
		return Capacity(target) < 8 ? (char*)target : *(char**)target;
	}

	private static void Assign(CppString* target, char* aChars, int aCount)
	{
		if (aCount > Capacity(target))
		{
			char* lBuffer = (char*)NativeMemory.Alloc((nuint)(aCount + 1) * sizeof(char));
			bdg(target, true, 0u);
			*(char**)target = lBuffer;
			Capacity(target) = aCount;
		}
		Buffer.MemoryCopy(aChars, c_str(target), aCount * sizeof(char), aCount * sizeof(char));
		Size(target) = aCount;
		c_str(target)[aCount] = '\0';
	}

	private static ref int Size(CppString* target)
	{
		return ref *(int*)((byte*)target + 16);
	}

	private static ref int Capacity(CppString* target)
	{
		return ref *(int*)((byte*)target + 20);
	}
}
