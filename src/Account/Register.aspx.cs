/*
 * Lets the user-creation wizard continue to the query's ReturnUrl only when that is a relative
 * local URL. After a user is created, it signs them in with a session cookie and redirects them
 * there, with the site root as the fallback.
 */
namespace MangoMONGO.Account
{
    using System;

    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var returnUrl = Request.QueryString["ReturnUrl"];
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : null;
        }

        private static bool IsLocalUrl(string url)
        {
            // Leading "//" or a backslash is rejected, because browsers can read a value like
            // "//host/path" as a different host.
            if (String.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            {
                return false;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Relative, out uri);
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            System.Web.Security.FormsAuthentication.SetAuthCookie(RegisterUser.UserName, createPersistentCookie: false);

            var continueUrl = RegisterUser.ContinueDestinationPageUrl;
            // The URL is checked again here because the property may have changed since Page_Load
            // set it.
            if (String.IsNullOrEmpty(continueUrl) || !IsLocalUrl(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
