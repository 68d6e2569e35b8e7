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

            string kill = @"/FI ""WINDOWTITLE eq VelbeRel*""";

            proc.StartInfo.FileName = "taskkill.exe";
            proc.StartInfo.Arguments = kill;
            proc.StartInfo.CreateNoWindow = true;

            proc.Start();
            proc.WaitForExit();

            System.Threading.Thread.Sleep(1000);
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            proc = new Process();
            proc.StartInfo.FileName = path + @"\viewer-win32.exe";
            if (args.Length > 0)
            {
                kill = String.Join(" ", args);

                kill = kill.Replace(@"weasis://%24dicom%3Aclose%20--all&", @"");
                kill = kill.Replace(@"weasis://", @"");
                kill = kill.Replace(@"weasis:", @"");
                kill = kill.Replace(@"&", @" ");
                kill = kill.Replace(@"%20", @" ");
                kill = kill.Replace(@"%24", @"$");
                kill = kill.Replace(@"%3A", @":");
                kill = kill.Replace(@"%3F", @"?");
                kill = kill.Replace(@"%22/", @"");
                kill = kill.Replace(@"%22", @"");
                kill = kill.Replace(@"%2F", @"/");

                kill = kill.Replace("\"", "");
                string trimmed = kill.TrimEnd('\\');
                kill = kill + new string('\\', kill.Length - trimmed.Length);
                kill = "\"" + kill + "\"";

                proc.StartInfo.Arguments = kill;
            }
            else
            {
                proc.StartInfo.Arguments = null;
            }
            proc.Start();
        }
    }
}
