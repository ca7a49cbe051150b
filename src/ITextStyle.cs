/*
 * ITextStyle: the interface ITextStyle (IBinding).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// GetFontName is overloaded: without arguments it returns a string, and with a bool it returns a
/// FontBase. GetBackgroundColor has a nullable return, so callers must handle the case where it has
/// no value.
/// </summary>
internal interface ITextStyle : IBinding
{
    string GetFontName();
    float GetFontSize();
    float GetLineHeight();
    float GetLetterSpacing();
    float GetWordSpacing();
    float GetIndent();
    float GetBaselineShift();
    float GetScale();
    FontBase GetFontName(bool embed);
    ColorValue GetColor();
    ColorValue? GetBackgroundColor();
    LayoutData GetLayoutData();
    int GetWeight();
    int GetStyle();
    int GetDecoration();
}
