/*
 * AnnotationIcon: the icon of an annotation.
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// The three Custom members, 5 to 7, come after the fixed icon shapes, so a test of value &gt;=
/// CustomString catches exactly those three.
/// </summary>
internal enum AnnotationIcon : int
{
    None = 0,
    Disk = 1,
    Square = 2,
    Asterisk = 3,
    Circle = 4,
    CustomString = 5,
    CustomImage = 6,
    CustomTemplate = 7,
}
