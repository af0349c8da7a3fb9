// Stand-in for the attribute classes that src/Module1.cs names with a verbatim '@' (DllImport,
// MethodImpl, SuppressUnmanagedCodeSecurity): they only describe a declaration and do nothing.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[AttributeUsage(AttributeTargets.Method)]
internal sealed class DllImport : Attribute
{
    public bool SetLastError;
    public CallingConvention CallingConvention;

    public DllImport(string dllName)
    {
    }
}

[AttributeUsage(AttributeTargets.Method)]
internal sealed class MethodImpl : Attribute
{
    public MethodImpl(MethodImplOptions options)
    {
    }
}

[AttributeUsage(AttributeTargets.Method)]
internal sealed class SuppressUnmanagedCodeSecurity : Attribute
{
}
