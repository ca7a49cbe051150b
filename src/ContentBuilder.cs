/// <summary>
/// A SourceInfo builder that only keeps the DocumentContext given to its constructor.
/// </summary>
internal sealed class ContentBuilder : Builder<SourceInfo>
{
  private DocumentContext context;

  internal ContentBuilder(DocumentContext context) => this.context = context;
}
