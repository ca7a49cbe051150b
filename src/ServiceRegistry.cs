/// <summary>
/// Binds to one DocumentModel and keeps session contexts keyed by Guid.
/// </summary>
internal sealed class ServiceRegistry
{
  private DocumentModel document;
  
  /// <summary>
  /// Starts empty at construction, so it is never null for a new registry.
  /// </summary>
  private System.Collections.Generic.Dictionary<System.Guid, SessionContext> sessions;
  
  internal ServiceRegistry(DocumentModel document)
  {
    this.document = document;
    
    this.sessions = new System.Collections.Generic.Dictionary<System.Guid, SessionContext>();
  }
}
