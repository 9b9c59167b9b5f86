/*
 * Checks the login flow: a correct login lands on the frame page with its menu, bad or empty
 * credentials stay on the login page with a message, a restricted account sees fewer modules, and
 * logging out sends later frame requests back to login.
 */
using System.Collections.Generic;
using Xunit;

namespace Mis.Web.Tests
{
    [Collection("site")]
    public class LoginTests
    {
        [Fact]
        public void LogInShowsTheFrameWithTheMenu()
        {
            var b = new Browser().LogIn();
            Assert.EndsWith("/Admin/Frameset/Default.aspx", b.Url);
            Assert.Contains("admin", b.Html);
            Assert.Contains("代码维护", b.Html);
            Assert.Contains("name=\"modulePanel\"", b.Html);
            // demo.aspx is fetched by a fresh Browser that never logged in, and only a timestamp
            // followed by <br/> is required in its page.
            Assert.Matches(@"\d{4}-\d\d-\d\d \d\d:\d\d:\d\d<br/>", new Browser().Get("/Admin/Frameset/demo.aspx").Html);
        }

        [Fact]
        public void AWrongPasswordOrAnEmptyFieldIsRefused()
        {
            var b = new Browser().LogIn("admin", "wrong");
            Assert.EndsWith("/Admin/Login.aspx", b.Url);
            Assert.Contains("用户名或密码错误", b.Html);
            b = new Browser().LogIn("admin", "");
            Assert.Contains("请输入用户名和密码", b.Html);
        }

        [Fact]
        public void TheRestrictedUserSeesOnlyTheModulesTheyMayBrowse()
        {
            var b = new Browser().LogIn("clerk", "clerk123");
            Assert.Contains("clerk", b.Html);
            Assert.DoesNotContain("代码维护", b.Html);
        }

        [Fact]
        public void AfterLoggingOutTheFrameSendsToTheLoginPage()
        {
            var b = new Browser().LogIn();
            b.Post("lnkbtnLogout");
            Assert.Contains("Login.aspx", b.Html);
            Assert.EndsWith("/Admin/Login.aspx", b.Get("/Admin/Frameset/Default.aspx").Url);
        }
    }
}
