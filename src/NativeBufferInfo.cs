/*
 * Record with sequential layout: two native handles that start as IntPtr.Zero, two rectangles,
 * then a page range, kept in declared order.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal sealed class NativeBufferInfo
{
    public NativeBufferInfo()
    { }
    public IntPtr PrimaryHandle = IntPtr.Zero;
    public IntPtr SecondaryHandle = IntPtr.Zero;
    public IntEdgeRect FirstEntry;
    public IntEdgeRect SecondEntry;
    public PageRange Trailer;
}
