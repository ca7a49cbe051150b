/*
 * The link a form (Session) keeps in its own dictionary back to itself: the session stores a new
 * SessionBackLink there under a fixed key, and GetSession gives the session it was linked to.
 */
internal sealed class SessionBackLink : ColumnSpecBase
{
	private Session session;

	internal void SetSession(Session owner)
	{
		session = owner;
	}

	internal Session GetSession()
	{
		return session;
	}
}
