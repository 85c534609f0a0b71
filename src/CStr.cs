/*
 * An empty four-byte, sequentially laid out value type standing in for a native C++ class.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size=4)]
[NativeCppClass]
[MiscellaneousBits(64)]
[DebugInfoInPDB]
internal struct CStr
{
}
