/*
 * Starts the site once for the "site" collection and gives tests a small cookie-keeping browser.
 * SiteFixture climbs from the test output folder to start.sh, runs it with a new run directory and
 * database file, and polls the login page every half second, 240 times (about two minutes). Each
 * Browser has its own cookies and so its own session. Get and Post both end in Read, which stores
 * the final URL and HTML, fails on error status and rebuilds Fields. Post starts from those
 * Fields, so a page must be read before posting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Mis.Web.Tests
{
    /// <summary>Starts the SQL Server stand-in on a fresh database and the site, through start.sh.</summary>
    public class SiteFixture : IDisposable
    {
        public const string Root = "http://127.0.0.1:8080";
        readonly Process process;

        public SiteFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
            // A new GUID-named temp directory per fixture means each test run starts with its own
            // database file.
            string run = Path.Combine(Path.GetTempPath(), "mistest-" + Guid.NewGuid().ToString("N"));
            var info = new ProcessStartInfo("sh", Path.Combine(dir, "start.sh")) { UseShellExecute = false };
            info.EnvironmentVariables["NO_BUILD"] = "1";
            info.EnvironmentVariables["RUN_DIR"] = run;
            info.EnvironmentVariables["MISDB_FILE"] = Path.Combine(run, "MisDB.db");
            process = Process.Start(info);
            var client = new HttpClient();
            for (int i = 0; i < 240; i++)
            {
                try
                {
                    // Until the server listens, the request fails, and .Result surfaces that as an
                    // AggregateException, which is ignored while waiting.
                    if (client.GetAsync(Root + "/Admin/Login.aspx").Result.StatusCode == HttpStatusCode.OK) return;
                }
                catch (AggregateException) { }
                Thread.Sleep(500);
            }
            // Stops the started process before throwing, so a failed start does not leave it
            // running.
            Dispose();
            throw new Exception("the site did not start");
        }

        public void Dispose()
        {
            // Sends SIGTERM through the kill command, then waits up to ten seconds for the script
            // to exit.
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(10000);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>Uses the site as a browser does: keeps the cookies, reads the form and posts it back.</summary>
    public class Browser
    {
        /// <summary>
        /// One cookie container per instance: two Browser objects are two separate sessions.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        /// <summary>
        /// Url is the base for relative Get paths and the target of every Post.
        /// </summary>
        public string Url, Html;
        public Dictionary<string, string> Fields = new Dictionary<string, string>();

        public Browser Get(string path)
        {
            // A relative path is resolved against the current page, or against Root before any
            // page has been read.
            return Read(client.GetAsync(new Uri(new Uri(Url ?? SiteFixture.Root), path)).Result);
        }

        public Browser LogIn(string name = "admin", string password = "admin123")
        {
            Get("/Admin/Login.aspx");
            return Post("btnLogin", new Dictionary<string, string> { { "txtLoginName", name }, { "txtPassword", password } });
        }

        /// <summary>Posts the form back: a button (its name) or an event target (LinkButton, AutoPostBack list).</summary>
        public Browser Post(string control, Dictionary<string, string> values = null, string argument = "")
        {
            // Works on a copy, so Fields still reflect the page as it was read.
            var form = new Dictionary<string, string>(Fields);
            // Keys go through Find, so a short id such as TextBox1 is sent under the full name the
            // page gave it.
            if (values != null) foreach (var v in values) form[Find(v.Key)] = v.Value;
            string name = Find(control);
            // A submit, image or button input is posted as if clicked, with its name and any
            // value. Any other control is posted the way __doPostBack does, as __EVENTTARGET plus
            // __EVENTARGUMENT.
            if (Regex.IsMatch(Html, "<input[^>]*type=\"(submit|image|button)\"[^>]*name=\"" + Regex.Escape(name) + "\""))
                form[name] = "x";
            else { form["__EVENTTARGET"] = name; form["__EVENTARGUMENT"] = argument; }
            string body = string.Join("&", form.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value)));
            var content = new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded");
            // Posts back to the current page's URL, which is how ASP.NET postbacks reach the same
            // page.
            return Read(client.PostAsync(Url, content).Result);
        }

        /// <summary>Form values from name, value pairs.</summary>
        public static Dictionary<string, string> V(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            // Reads the arguments in pairs, so V("a","1","b","2") gives a=1 and b=2. A repeated
            // key keeps its last value, and an odd count throws on the final key.
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        /// <summary>Follows the postback link that shows the given text (LinkButton, TreeView node, pager).</summary>
        public Browser Click(string text)
        {
            // Matches a postback link whose text is exactly the given text, with its quotes
            // HTML-encoded as &#39;, and captures its target and argument.
            var m = Regex.Match(Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\"[^>]*>" + Regex.Escape(text) + "<");
            Assert.True(m.Success, "no link " + text);
            return Post(m.Groups[1].Value, null, m.Groups[2].Value);
        }

        /// <summary>The form name of a control whose id or name ends with the given one.</summary>
        public string Find(string id)
        {
            // Names already in the form and ASP.NET hidden fields such as __VIEWSTATE are used
            // unchanged.
            if (Fields.ContainsKey(id) || id.StartsWith("__")) return id;
            // Takes the first name on the page that ends in "$" plus the id. When none does, the
            // id is used as given.
            var m = Regex.Match(Html, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
            return m.Success ? m.Groups[1].Value : id;
        }

        Browser Read(HttpResponseMessage response)
        {
            // Uses the request URI after any redirect, so later posts go to the page actually
            // shown.
            Url = response.RequestMessage.RequestUri.ToString();
            Html = response.Content.ReadAsStringAsync().Result;
            // The failure message carries the status and the whole page to show the server error.
            Assert.True(response.IsSuccessStatusCode, Url + " " + (int)response.StatusCode + "\n" + Html);
            Fields.Clear();
            foreach (Match input in Regex.Matches(Html, "<input[^>]*>"))
            {
                string tag = input.Value, type = Attr(tag, "type") ?? "text", name = Attr(tag, "name");
                // Buttons are left out; only the one Post names is sent.
                if (name == null || type == "submit" || type == "button" || type == "image") continue;
                // Unchecked boxes and radios are skipped as a browser would, and a checked box
                // with no value sends "on".
                if ((type == "checkbox" || type == "radio") && !tag.Contains("checked")) continue;
                Fields[name] = WebUtility.HtmlDecode(Attr(tag, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match select in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                var option = Regex.Match(select.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"");
                // With no selected option, a browser submits the first one, so that value is used;
                // the pattern also needs selected to come before value.
                if (!option.Success) option = Regex.Match(select.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
                if (option.Success) Fields[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
            }
            foreach (Match area in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                Fields[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
            return this;
        }

        static string Attr(string tag, string name)
        {
            // The leading whitespace keeps a name like "type" from matching inside a longer
            // attribute name; only double-quoted values are read.
            var m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
