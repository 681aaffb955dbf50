/*
 * Drives the site's employee form, employee grid and account pages end to end, sharing one Site
 * fixture whose process and data folder last for the whole class. Each test makes its own Browser,
 * so cookies and the current address belong to that test, but stored employees and users carry
 * over between tests, which is why each test uses names of its own. The helpers fill Web Forms
 * control names and post through Browser.Post, so every post needs the page text it answers, got
 * from an earlier Get or Post.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace MangoMONGO.Tests
{
    // One test a job of ../shared/jobs.md, each through the running site as a browser uses it.
    public class JobTests : IClassFixture<Site>
    {
        /// <summary>
        /// Prefix of controls inside the master page's MainContent placeholder; joined with control
        /// ids it forms the posted field names.
        /// </summary>
        private const string Main = "ctl00$MainContent$";
        /// <summary>
        /// Checked after a wrong password and after a password has been changed away.
        /// </summary>
        private const string LoginFailure = "Your login attempt was not successful. Please try again.";
        private readonly Site site;

        public JobTests(Site site) { this.site = site; }

        /// <summary>
        /// Gets a fresh Default.aspx so the post carries that page's hidden state, then posts the
        /// four boxes and Save; an empty age exercises the page's validation.
        /// </summary>
        private string AddEmployee(Browser browser, string name, string age = "36")
        {
            return browser.Post(browser.Get("Default.aspx"), (Main + "txtName", name), (Main + "txtDepartment", "Research"),
                (Main + "txtAge", age), (Main + "txtSalary", "5000"), (Main + "btnSave", "Save"));
        }

        /// <summary>
        /// The email is built from the user name, so each user gets a distinct one. Because Browser
        /// posts back to the address it was served from, a ReturnUrl in registerPage's query string
        /// reaches the post.
        /// </summary>
        private string Register(Browser browser, string registerPage, string user, string password)
        {
            const string step = Main + "RegisterUser$ctl02$";
            return browser.Post(browser.Get(registerPage), (step + "UserName", user), (step + "Password", password),
                (step + "ConfirmPassword", password), (step + "Email", user + "@example.org"),
                (Main + "RegisterUser$CustomNavigationTemplateContainerID0$StepNextButtonButton", "Create User"));
        }

        /// <summary>
        /// Takes page text, not a path, so the page returned by a failed attempt can be posted
        /// again directly, keeping its ReturnUrl.
        /// </summary>
        private string LogIn(Browser browser, string loginPage, string user, string password)
        {
            return browser.Post(loginPage, (Main + "LoginUser$UserName", user), (Main + "LoginUser$Password", password),
                (Main + "LoginUser$LoginButton", "Log In"));
        }

        [Fact]
        public void AddShowsTheNewIdAndAboutListsTheEmployee()
        {
            var browser = new Browser(site.Url);
            // The trailing < pins the 24 hex digits, the text form of an ObjectId, to the end of
            // the message.
            Assert.Matches("Saved with id [0-9a-f]{24}<", AddEmployee(browser, "Ada"));
            // An empty age must be refused, and the About check below shows nothing was stored.
            Assert.Contains(">Age must be a whole number<", AddEmployee(browser, "Nobody", ""));
            string page = browser.Get("About.aspx");
            Assert.Contains("<td>Ada</td><td>Research</td><td>36</td><td>5000</td>", page);
            Assert.DoesNotContain("Nobody", page);
        }

        [Fact]
        public void EditThenCancelLeavesTheRowAndEditThenUpdateSavesIt()
        {
            var browser = new Browser(site.Url);
            AddEmployee(browser, "Grace");
            string page = browser.Get("About.aspx");
            // Reads the grid row index from the Edit link's postback argument in the row whose
            // name cell is the new employee; &#39; is the encoded quote around __doPostBack
            // arguments.
            string row = Regex.Match(page, @"Edit\$(\d+)&#39;\)"">Edit</a></td><td>Grace<").Groups[1].Value;
            (string, string)[] Boxes(string editPage, string name, string age = "85")
            {
                // Edit-mode boxes get generated names; the prefix ending in $ before txtName is
                // reused for txtAge.
                string editRow = Regex.Match(editPage, "name=\"([^\"]+\\$)txtName\"").Groups[1].Value;
                return new[] { (editRow + "txtName", name), (editRow + "txtAge", age) };
            }

            page = browser.Post(page, ("__EVENTTARGET", Main + "grdListEmployee"), ("__EVENTARGUMENT", "Edit$" + row));
            // Cancel also posts changed box values, to show they are dropped rather than saved.
            page = browser.Post(page, [("__EVENTTARGET", Main + "grdListEmployee"), ("__EVENTARGUMENT", "Cancel$" + row), .. Boxes(page, "Changed")]);
            Assert.DoesNotContain("txtName", page);
            Assert.Contains("<td>Grace</td><td>Research</td><td>36</td>", browser.Get("About.aspx"));

            page = browser.Post(page, ("__EVENTTARGET", Main + "grdListEmployee"), ("__EVENTARGUMENT", "Edit$" + row));
            // Update's postback has an empty argument and its own control as target, so the target
            // is read from the edit-mode page.
            string update = Regex.Match(page, @"__doPostBack\(&#39;([^&]+)&#39;,&#39;&#39;\)"">Update").Groups[1].Value;
            // A non-numeric age must keep the row in edit mode with the typed value echoed back.
            page = browser.Post(page, [("__EVENTTARGET", update), .. Boxes(page, "Grace Hopper", "eighty")]);
            Assert.Contains("value=\"eighty\"", page);
            page = browser.Post(page, [("__EVENTTARGET", update), .. Boxes(page, "Grace Hopper")]);
            Assert.DoesNotContain("txtName", page);
            page = browser.Get("About.aspx");
            // Department and salary keep the values given at add time.
            Assert.Contains("<td>Grace Hopper</td><td>Research</td><td>85</td><td>5000</td>", page);
            Assert.DoesNotContain("<td>Grace</td>", page);
        }

        [Fact]
        public void RegisterSignsTheNewUserInAndRefusesTheSameNameAgain()
        {
            var browser = new Browser(site.Url);
            string page = Register(browser, "Account/Register.aspx", "erin", "secret1");
            // Registering redirects to the site root and signs the user in.
            Assert.Equal("/", browser.Address.AbsolutePath);
            Assert.Contains("Welcome <span>erin</span>!", page);
            // A new browser, with no cookies, tries the same name.
            Assert.Contains("Please enter a different user name.", Register(new Browser(site.Url), "Account/Register.aspx", "erin", "secret2"));
        }

        [Fact]
        public void RegisterFromTheLoginPageGoesToItsReturnUrlOnlyWhenLocal()
        {
            var browser = new Browser(site.Url);
            // The Register link is read from the login page, which is expected to carry the
            // ReturnUrl along.
            string link = Regex.Match(browser.Get("Account/Login.aspx?ReturnUrl=%2fAbout.aspx"), "href=\"(Register.aspx[^\"]*)\"").Groups[1].Value;
            Register(browser, "Account/" + link, "frank", "secret1");
            Assert.Equal("/About.aspx", browser.Address.AbsolutePath);

            browser = new Browser(site.Url);
            // A return address starting with two slashes points off the site, so it must be
            // ignored in favour of the root.
            Register(browser, "Account/Register.aspx?ReturnUrl=%2f%2fexample.org%2f", "gina", "secret1");
            Assert.Equal(site.Url, browser.Address.ToString());
        }

        [Fact]
        public void LogInRefusesAWrongPasswordAndTakesTheRightOneToTheReturnUrl()
        {
            // Registering in a throwaway browser creates the user without signing this test's
            // browser in.
            Register(new Browser(site.Url), "Account/Register.aspx", "dave", "secret1");
            var browser = new Browser(site.Url);
            string page = LogIn(browser, browser.Get("Account/Login.aspx?ReturnUrl=%2fAbout.aspx"), "dave", "wrong1");
            Assert.Contains(LoginFailure, page);
            page = LogIn(browser, page, "dave", "secret1");
            Assert.Equal("/About.aspx", browser.Address.AbsolutePath);
            Assert.Contains("Welcome <span>dave</span>!", page);
        }

        [Fact]
        public void ChangePasswordLeadsToTheSuccessPageAndOnlyTheNewPasswordLogsIn()
        {
            var browser = new Browser(site.Url);
            // Signed out, the page must redirect to the login page.
            browser.Get("Account/ChangePassword.aspx");
            Assert.Equal("/Account/Login.aspx", browser.Address.AbsolutePath);

            Register(browser, "Account/Register.aspx", "carol", "secret1");
            const string form = Main + "ChangeUserPassword$ChangePasswordContainerID$";
            // Registering above signed this browser in, so the change form is reachable.
            string page = browser.Post(browser.Get("Account/ChangePassword.aspx"), (form + "CurrentPassword", "secret1"),
                (form + "NewPassword", "secret2"), (form + "ConfirmNewPassword", "secret2"), (form + "ChangePasswordPushButton", "Change Password"));
            page = browser.Post(page, (Main + "ChangeUserPassword$SuccessContainerID$ContinuePushButton", "Continue"));
            Assert.Equal("/Account/ChangePasswordSuccess.aspx", browser.Address.AbsolutePath);
            Assert.Contains("Your password has been changed successfully.", page);

            browser = new Browser(site.Url);
            string login = browser.Get("Account/Login.aspx");
            // Both attempts post back from the same login page text.
            Assert.Contains(LoginFailure, LogIn(browser, login, "carol", "secret1"));
            Assert.Contains("Welcome <span>carol</span>!", LogIn(browser, login, "carol", "secret2"));
        }
    }
}
