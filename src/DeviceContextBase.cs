/// <summary>
/// Abstract drawing surface that reports its width, height, depth, position, stride, flags, mode
/// and format through getters, copies pixel regions with Blit or BlitWithMask, and can be locked
/// with a timeout.
/// </summary>
internal abstract class DeviceContextBase : DrawingPrimitive
{
	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetWidth();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetHeight();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetDepth();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetX();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetY();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetStride();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetFlags();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetMode();

	[System.Runtime.CompilerServices.SpecialName]
	public abstract int GetFormat();

	/// <summary>
	/// Source and target each come with an object plus x, y and stride; width and height give the
	/// region, and a mask object is passed as well.
	/// </summary>
	public abstract void Blit(object source, int sourceX, int sourceY, int sourceStride, object target, int targetX, int targetY, int targetStride, object mask, int width, int height);

	/// <summary>
	/// Takes exactly the same parameters as Blit, in the same order.
	/// </summary>
	public abstract void BlitWithMask(object source, int sourceX, int sourceY, int sourceStride, object target, int targetX, int targetY, int targetStride, object mask, int width, int height);

	/// <summary>
	/// Tries a lock at x and y within the timeout and returns the outcome as a bool.
	/// </summary>
	public abstract bool TryLock(int x, int y, int timeout);
}
