/*
 * Holds a name, a value and an enabled flag that starts true.
 */
using SkiaSharp;

internal sealed class SourceInfo {
    private string name;
    private string value;
    private bool isEnabled = true;
    public SourceInfo() {
    }
}
