/*
 * The login the rendering engine performs before converting, as LoginOptions.ToNativeLogin copies
 * it: the login page, the selectors of the two fields and the submit button, the credentials and
 * the waits before and after the page actions.
 */
internal sealed class LoginConfig
{
	internal string LoginPage;

	internal string UsernameFieldSelector;

	internal string PasswordFieldSelector;

	internal string SubmitButtonSelector;

	internal string Username;

	internal string Password;

	internal int DelayBefore;

	internal int DelayAfter;
}
