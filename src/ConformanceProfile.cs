/*
 * The e-invoice profile (conformance level) of embedded invoice data.
 */
/// <summary>
/// Six consecutive values with Minimum as the default.
/// </summary>
internal enum ConformanceProfile : int
{
    Minimum = 0,
    BasicWL = 1,
    Basic = 2,
    En16931 = 3,
    Extended = 4,
    XRechnung = 5,
}
