namespace Tests;

public class PlaceholderTests
{
}
