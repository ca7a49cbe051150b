/*
 * Marks the objects that carry the options of one HTML conversion: the converter options and each
 * HTML section. Their settings are read through the other option interfaces they implement.
 */
internal interface IConverterOptions
{
}
