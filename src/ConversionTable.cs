/*
 * ConversionTable: the type of ConverterBase's two static tables (_firstTable, _secondTable). No member of
 * it is called in this code, so it holds nothing yet.
 */
internal sealed class ConversionTable
{
}
