internal sealed partial class IndexBuffer {
    private int size;
    private int[] items;
    /// <summary>
    /// Allocates items with size zeroed entries before aknh runs. A negative size throws
    /// OverflowException.
    /// </summary>
    internal IndexBuffer(int size) {
        this.size = size;
        items = new int[size];
        aknh();
    }

    /// <summary>
    /// Fills items with the identity order 0..size-1.
    /// </summary>
    private void aknh() {
        for (int i = 0; i < size; i++) {
            items[i] = i;
        }
    }
}
