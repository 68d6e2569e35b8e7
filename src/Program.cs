/*
 * Closes any window whose title starts with VelbeRel via taskkill, then starts viewer-win32.exe
 * from the executing assembly's directory. Any arguments are joined, stripped of weasis URI
 * prefixes, partly percent-decoded by plain replacement, and passed as one quoted argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace VelbeRel
{
    class Program
    {
        static void Main(string[] args)
        {
            Process proc = new Process();

            // The asterisk makes the /FI window-title filter match any title beginning with
            // VelbeRel.
            string arguments = @"/FI ""WINDOWTITLE eq VelbeRel*""";

            proc.StartInfo.FileName = "taskkill.exe";
            proc.StartInfo.Arguments = arguments;
            proc.StartInfo.CreateNoWindow = true;

            proc.Start();
            proc.WaitForExit();

            System.Threading.Thread.Sleep(1000);
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            proc = new Process();
            proc.StartInfo.FileName = path + @"\viewer-win32.exe";
            if (args.Length > 0)
            {
                arguments = String.Join(" ", args);

                arguments = arguments.Replace(@"weasis://%24dicom%3Aclose%20--all&", @"");
                arguments = arguments.Replace(@"weasis://", @"");
                arguments = arguments.Replace(@"weasis:", @"");
                arguments = arguments.Replace(@"&", @" ");
                arguments = arguments.Replace(@"%20", @" ");
                arguments = arguments.Replace(@"%24", @"$");
                arguments = arguments.Replace(@"%3A", @":");
                arguments = arguments.Replace(@"%3F", @"?");
                // Removing %22/ first drops the slash after an encoded quote.
                arguments = arguments.Replace(@"%22/", @"");
                arguments = arguments.Replace(@"%22", @"");
                arguments = arguments.Replace(@"%2F", @"/");

                arguments = arguments.Replace("\"", "");
                // Trailing backslashes are doubled so the closing quote is not escaped, e.g.
                // C:\dir\ becomes C:\dir\\ before quoting.
                string trimmed = arguments.TrimEnd('\\');
                arguments = arguments + new string('\\', arguments.Length - trimmed.Length);
                arguments = "\"" + arguments + "\"";

                proc.StartInfo.Arguments = arguments;
            }
            else
            {
                proc.StartInfo.Arguments = null;
            }
            proc.Start();
        }
    }
}
