// Stands in for the web server: Debian's xsp4 does not start under Debian's Mono 6.8, so this program
// does xsp's part for the example site in Mono's own System.Web, in-process, and prints one response.
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace ExampleHost
{
    /// <summary>
    /// CreateApplicationHost builds this object in the site's own app domain, so Main calls it
    /// through a proxy. That needs MarshalByRefObject.
    /// </summary>
    public class Host : MarshalByRefObject
    {
        public string Process(string page, string query)
        {
            using (StringWriter writer = new StringWriter())
            {
                HttpRuntime.ProcessRequest(new Utf8WorkerRequest(page, query, writer));
                return writer.ToString();
            }
        }

        // SimpleWorkerRequest reads the response with the locale's charset; the response is UTF-8.
        class Utf8WorkerRequest : SimpleWorkerRequest
        {
            readonly TextWriter output;

            public Utf8WorkerRequest(string page, string query, TextWriter output) : base(page, query, output)
            {
                this.output = output;
            }

            /// <summary>
            /// The base writes the response bytes in the locale's charset. This decodes them as
            /// UTF-8 instead.
            /// </summary>
            public override void SendResponseFromMemory(byte[] data, int length)
            {
                output.Write(Encoding.UTF8.GetString(data, 0, length));
            }
        }

        // ExampleHost.exe <site folder> <page> [query]
        public static void Main(string[] args)
        {
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Path.GetFullPath(args[0]));
            // No byte order mark, so the output begins with the response itself, which the tests
            // check with StartsWith.
            Console.OutputEncoding = new UTF8Encoding(false);
            // With no query argument, the request goes out with an empty query.
            Console.WriteLine(host.Process(args[1], args.Length > 2 ? args[2] : ""));
        }
    }
}
