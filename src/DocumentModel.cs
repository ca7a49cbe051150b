/*
 * DocumentModel: the model behind ObjectRecord, ResourceRegistry2, ServiceRegistry and
 * SessionContext; it is built over a DocumentSession and hands it back through GetSession (SessionContext
 * builds its RenderContext4 from it).
 */
internal sealed class DocumentModel
{
	private readonly DocumentSession session;

	internal DocumentModel(DocumentSession session)
	{
		this.session = session;
	}

	/// <summary>
	/// The session the model was built over.
	/// </summary>
	internal DocumentSession GetSession()
	{
		return session;
	}
}
