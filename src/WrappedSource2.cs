/// <summary>
/// Wraps a ResultSource and keeps the reference given to the constructor.
/// </summary>
internal sealed class WrappedSource2 : ResultProviderBase
{
   private ResultSource source;

   internal WrappedSource2(ResultSource source)
   {
      this.source = source;
   }
}
