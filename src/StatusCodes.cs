/// <summary>
/// Names two status values: Initial as 0 and Final as 2.
/// </summary>
internal struct StatusCodes
{
    public static readonly int Initial = 0;
    public static readonly int Final = 2;
}
