/*
 * Label widget whose two constructors run the same steps in the same order. Each applies two size
 * values through SetWidth and SetHeight, passes the version string to SetText, and then sets both SetLeft and SetRight on
 * the margins to 3. Only the float overload takes the sizes directly; the other reads them from an
 * AssetIndex. The margins start at zero on every side before the constructor changes them.
 */
#pragma warning disable CS1591

using System;
using System.Security.Cryptography.X509Certificates;

internal sealed partial class DateTimeTextBox : FixedSizeTextBoxBase
{
    private DateTime date;
    private DateFormat dateFormat;
    private bum source;
    private DateKind dateKind;
    private bool isFixed = false;
    internal bool IsInteractive = false;
    internal TextElement Renderer;
    private StyledText text = new StyledText();
    private Thickness margins = new Thickness(0F, 0F, 0F, 0F);
    public DateTimeTextBox(string versionString, AssetIndex documentSize)
    {
        this.SetWidth(documentSize.GetWidth());
        this.SetHeight(documentSize.GetHeight());
        this.SetText(versionString);
        this.GetMargins().SetLeft(3f);
        this.GetMargins().SetRight(3f);
    }
    public DateTimeTextBox(string versionString, float documentSizeWidth, float documentSizeHeight)
    {
        this.SetWidth(documentSizeWidth);
        this.SetHeight(documentSizeHeight);
        this.SetText(versionString);
        this.GetMargins().SetLeft(3f);
        this.GetMargins().SetRight(3f);
    }
}
