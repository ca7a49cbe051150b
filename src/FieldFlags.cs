/*
 * FieldFlags: the field flags of an AcroForm field (/Ff bits).
 * (Moved unchanged out of PdfProcessor.cs, which is not compiled yet.)
 */
/// <summary>
/// Apart from Default, each member is one bit, so flags combine with OR; ReadOnly | Required is 3.
/// RichText and RadiosInUnison share 33554432, and in PDF form fields that bit means rich text on
/// text fields and unison radios on button fields, so the field type decides its meaning. Without a
/// Flags attribute, ToString of a combination prints the number.
/// </summary>
internal enum FieldFlags : int
{
    Default = 0,
    ReadOnly = 1,
    Required = 2,
    NoExport = 4,
    Multiline = 4096,
    Password = 8192,
    FileSelect = 1048576,
    DoNotSpellCheck = 4194304,
    DoNotScroll = 8388608,
    Comb = 16777216,
    RichText = 33554432,
    NoToggleToOff = 16384,
    Radio = 32768,
    PushButton = 65536,
    RadiosInUnison = 33554432,
    Combo = 131072,
    Edit = 262144,
    Sort = 524288,
    MultiSelect = 2097152,
    CommitOnSelChange = 67108864,
}
