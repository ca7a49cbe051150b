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
    public Rect2 FirstEntry;
    public Rect2 SecondEntry;
    public PageRange Trailer;
}
