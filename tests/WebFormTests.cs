/*
 * Hosts the web/ folder in its own ASP.NET application domain and requests WebForm1.aspx through a
 * marshalled PageHost, then checks that the user control's text appears in the rendered page.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace UserControl.Tests
{
    // Runs requests in the ASP.NET application domain that ApplicationHost makes for web/.
    public class PageHost : MarshalByRefObject
    {
        public string Get(string page)
        {
            StringWriter output = new StringWriter();
            // With an empty query string, the page's response is written into the StringWriter.
            HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, "", output));
            return output.ToString();
        }
    }

    public class WebFormTests
    {
        [Fact]
        public void WebForm1ShowsTheUserControlWithTheTextThePageGivesIt()
        {
            // Going four levels up from the test output directory reaches the folder that holds
            // web/.
            string web = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../web"));
            // The host type's assembly must stand in the application's bin/.
            string assembly = typeof(PageHost).Assembly.Location;
            File.Copy(assembly, Path.Combine(web, "bin", Path.GetFileName(assembly)), true);

            // This returns a proxy, so Get then runs inside the new domain.
            PageHost host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", web);
            string html = host.Get("WebForm1.aspx");

            Assert.Contains("<span>Hello from the user control</span>", html);
        }
    }
}
