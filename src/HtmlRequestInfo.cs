/// <summary>
/// A record of a key, a font array and four strings, all private and set only in the constructor.
/// </summary>
internal sealed class HtmlRequestInfo
{
  private string key;
  private string firstValue;
  private string secondValue;
  private string thirdValue;
  private string fourthValue;
  private FontEntry[] fonts;

  /// <summary>
  /// Parameter order differs from field naming: thirdValue comes before firstValue and secondValue,
  /// so callers must follow the parameters, not the names.
  /// </summary>
  internal HtmlRequestInfo(
    string key,
    FontEntry[] fonts,
    string thirdValue,
    string firstValue,
    string secondValue,
    string fourthValue)
  {
    this.key = key;
    this.fonts = fonts;
    this.firstValue = firstValue;
    this.secondValue = secondValue;
    this.thirdValue = thirdValue;
    this.fourthValue = fourthValue;
  }
}
