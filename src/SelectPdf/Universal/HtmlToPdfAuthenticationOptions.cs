/*
 * Holds the username and password used to answer HTTP 401 Unauthorized challenges; both are plain
 * strings with no validation and stay null until set.
 */
namespace SelectPdf.Universal
{
    /// <summary>
    /// Provides authentication options for HTML to PDF conversions.
    /// </summary>
    public class HtmlToPdfAuthenticationOptions
    {
        private string username;
        private string password;

        /// <summary>
        /// Gets or sets the username use to authenticate with HTTP 401 Unauthorized authentication.
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// Gets or sets the password use to authenticate with HTTP 401 Unauthorized authentication.
        /// </summary>
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
    }
}
