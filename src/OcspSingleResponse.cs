/// <summary>
/// Wraps a ResultSource and keeps the reference given to the constructor.
/// </summary>
internal sealed class OcspSingleResponse : ResultProviderBase
{
   private ResultSource source;

   internal OcspSingleResponse(ResultSource source)
   {
      this.source = source;
   }

   /// <summary>
   /// The identification of the certificate this entry is about.
   /// </summary>
   internal EnvelopeData GetCertificateId()
   {
      return this.source.GetCertificateId();
   }

   /// <summary>
   /// The certificate's status: null when good, otherwise the revoked (tag 1) or unknown (tag 2)
   /// status.
   /// </summary>
   internal IdentifiedValue GetStatus()
   {
      TaggedObject status = this.source.GetStatus();
      return status.GetVersion() == 0 ? null : new AlgorithmChoiceReader(status);
   }

   protected override X509Extensions CreateProvider()
   {
      return this.source.GetExtensions();
   }
}
