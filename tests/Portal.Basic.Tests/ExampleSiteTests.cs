/*
 * Drives the example site end to end: each test builds a query string, starts the compiled host
 * under mono with the example folder, Default.aspx and that query, and checks the text the host
 * prints. Request finds the example folder by walking up from the test's base directory. Register
 * puts the three registration fields, plus any extra settings, into that query. The tests then
 * look for exact markup fragments and messages in the output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Portal.Basic.Tests
{
    // Runs the example site through its host, as the README does.
    public class ExampleSiteTests
    {
        static string Request(string query)
        {
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs one parent at a time until a folder holding example/Default.aspx is found, so
            // the tests run from any build output directory below the repository.
            while (!File.Exists(Path.Combine(root.FullName, "example", "Default.aspx")))
                root = root.Parent;
            var example = Path.Combine(root.FullName, "example");
            // Each argument is wrapped in double quotes so that folder paths and queries with
            // spaces reach the host as single arguments, in the host's order of site folder, page,
            // then query.
            var start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" Default.aspx \"{2}\"", Path.Combine(example, "bin", "ExampleHost.exe"), example, query))
            {
                // Redirecting output needs shell execution off, and reading it as UTF-8 lets the
                // non-ASCII messages compare equal.
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8
            };
            using (var host = Process.Start(start))
            {
                // Reading to the end before WaitForExit keeps the child from blocking on a full
                // output pipe.
                var output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                return output;
            }
        }

        static string Register(string path, string assembly, string fullName, string settings = "")
        {
            // Extra settings must begin with an ampersand because they follow fullName directly;
            // for example, ("~/W.ascx", "A", "T", "&Title=Hi") gives
            // path=~/W.ascx&assembly=A&fullName=T&Title=Hi.
            return Request(string.Format("path={0}&assembly={1}&fullName={2}{3}", path, assembly, fullName, settings));
        }

        [Fact]
        public void RegistersAndRendersTheNoteWidgetWithItsSettings()
        {
            var html = Register("~/Widgets/Note.ascx", "Portal.Basic", "Portal.Basic.BaseWidget", "&Title=Hello&ShowDate=on&Color=blue&Days$2=Wed");

            // The response starts with the stored config XML for the registration, followed by the
            // rendered widget.
            Assert.StartsWith("<Widget><Path Value='~/Widgets/Note.ascx' /><Assembly Value='Portal.Basic' /><FullName Value='Portal.Basic.BaseWidget' /></Widget>", html);
            Assert.Contains("value=\"Hello\"", html);
            Assert.Contains("name=\"ctl00$ShowDate\" checked=\"checked\"", html);
            Assert.Contains("<option selected=\"selected\" value=\"blue\">", html);
            Assert.Contains("name=\"ctl00$Days$2\" checked=\"checked\" value=\"Wed\"", html);
            // Only index 2 of Days was sent, so the first checkbox must stay unchecked.
            Assert.DoesNotContain("name=\"ctl00$Days$0\" checked", html);

            // A setting without a key makes the widget throw while it renders: the portal gets the fault, not its message as markup.
            Assert.EndsWith("</Widget>Object reference not set to an instance of an object", Register("~/Widgets/Note.ascx", "Portal.Basic", "Portal.Basic.BaseWidget", "&Title").TrimEnd());
        }

        [Fact]
        public void EachBadRegistrationAnswersWithItsOwnMessage()
        {
            // Each call gets one field wrong: a missing file, an empty path, an unknown assembly,
            // an unknown type, a type not derived from UserControl, and a UserControl lacking the
            // widget interface. Each must produce its own message.
            Assert.Contains("找不到用户控件~/Widgets/Missing.ascx!", Register("~/Widgets/Missing.ascx", "Portal.Basic", "Portal.Basic.BaseWidget"));
            Assert.Contains("找不到用户控件!", Register("", "Portal.Basic", "Portal.Basic.BaseWidget"));
            Assert.Contains("NoSuchAssembly", Register("~/Widgets/Note.ascx", "NoSuchAssembly", "Portal.Basic.BaseWidget"));
            Assert.Contains("无法找到类型Portal.Basic.NoSuchWidget,请确认名称空间是否正确。", Register("~/Widgets/Note.ascx", "Portal.Basic", "Portal.Basic.NoSuchWidget"));
            Assert.Contains("~/Widgets/Note.ascx未继承自System.Web.UI.UserControl。", Register("~/Widgets/Note.ascx", "Portal.Basic", "Portal.Basic.PageContainer"));
            Assert.Contains("请确认该用户控件是否继承了Portal.Basic.IWidget。", Register("~/Widgets/Note.ascx", "System.Web", "System.Web.UI.UserControl"));
        }
    }
}
