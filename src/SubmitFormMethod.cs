/*
 * SubmitFormMethod: the HTTP request method a submit-form action sends the form data with.
 */
/// <summary>
/// Request method of a form submission.
/// </summary>
internal enum SubmitFormMethod
{
	Get,
	Post
}
