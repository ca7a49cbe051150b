internal sealed partial class IndexBuffer {
    private int size;
    private int[] items;
    /// <summary>
    /// Allocates items with size zeroed entries before FillIdentityOrder runs. A negative size throws
    /// OverflowException.
    /// </summary>
    internal IndexBuffer(int size) {
        this.size = size;
        items = new int[size];
        FillIdentityOrder();
    }

    /// <summary>
    /// Fills items with the identity order 0..size-1.
    /// </summary>
    private void FillIdentityOrder() {
        for (int i = 0; i < size; i++) {
            items[i] = i;
        }
    }
}
