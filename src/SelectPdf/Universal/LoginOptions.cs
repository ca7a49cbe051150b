/*
 * Gathers what is needed to sign in on a page before converting: the login page address, the CSS
 * selectors that locate the username field, password field and submit button, the credential
 * values, and the waits around the page actions. ToNativeLogin copies all eight values into a new
 * LoginConfig, so the settings must be complete before it runs. No value is checked; the address,
 * selectors and credentials are null until set.
 */
namespace SelectPdf.Universal
{
	/// <summary>
	/// Contains login information: username, password, CSS selectors to identify html elements.
	/// </summary>
	public class LoginOptions
	{
		private string loginPage;

		private string usernameFieldSelector;

		private string passwordFieldSelector;

		/// <summary>
		/// Locates the element that is activated to send the form after both fields are filled.
		/// </summary>
		private string submitButtonSelector;

		private string username;

		private string password;

		/// <summary>
		/// Defaults to 20 milliseconds; zero or negative values are stored as given.
		/// </summary>
		private int delayBefore = 20;

		/// <summary>
		/// Also defaults to 20 milliseconds, with no lower bound enforced.
		/// </summary>
		private int delayAfter = 20;

		/// <summary>
		/// Gets or sets the login web page (url address).
		/// </summary>
		public string LoginPage
		{
			get
			{
				return loginPage;
			}
			set
			{
				loginPage = value;
			}
		}

		/// <summary>
		/// Gets or sets the CSS selector to identify the username field.
		/// </summary>
		public string UsernameFieldSelector
		{
			get
			{
				return usernameFieldSelector;
			}
			set
			{
				usernameFieldSelector = value;
			}
		}

		/// <summary>
		/// Gets or sets the CSS selector to identify the password field.
		/// </summary>
		public string PasswordFieldSelector
		{
			get
			{
				return passwordFieldSelector;
			}
			set
			{
				passwordFieldSelector = value;
			}
		}

		/// <summary>
		/// Gets or sets the CSS selector to identify the submit button.
		/// </summary>
		public string SubmitButtonSelector
		{
			get
			{
				return submitButtonSelector;
			}
			set
			{
				submitButtonSelector = value;
			}
		}

		/// <summary>
		/// Gets or sets the username value.
		/// </summary>
		public string Username
		{
			get
			{
				return username;
			}
			set
			{
				username = value;
			}
		}

		/// <summary>
		/// Gets or sets the password value.
		/// </summary>
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		/// <summary>
		/// Gets or sets the delay (in milliseconds) to wait before manipulating the web page.
		/// </summary>
		public int DelayBefore
		{
			get
			{
				return delayBefore;
			}
			set
			{
				delayBefore = value;
			}
		}

		/// <summary>
		/// Gets or sets the delay (in milliseconds) to wait after actions are performed on the web page.
		/// </summary>
		public int DelayAfter
		{
			get
			{
				return delayAfter;
			}
			set
			{
				delayAfter = value;
			}
		}

		/// <summary>
		/// Reads every property at the moment of the call, so later changes to this object are not
		/// part of the LoginConfig returned here.
		/// </summary>
		internal LoginConfig ToNativeLogin()
		{
			return new LoginConfig
			{
				LoginPage = LoginPage,
				UsernameFieldSelector = UsernameFieldSelector,
				PasswordFieldSelector = PasswordFieldSelector,
				SubmitButtonSelector = SubmitButtonSelector,
				Username = Username,
				Password = Password,
				DelayBefore = DelayBefore,
				DelayAfter = DelayAfter
			};
		}
	}
}
