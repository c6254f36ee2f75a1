namespace SWFWUpdater
{
    using System;
    using System.Windows.Forms;

    static class Program
    {
        /// <summary>
        /// Each option carries its value glued to its name, as StatusJ5000 builds them:
        /// -fwprinter"name" -mainfwver… -fwver… -pgaver… -ethernet… (one of each per printer),
        /// -printerdriverver… -updatelink… -swver… -runafter"path" -language… and -quickcheck. In quick
        /// check mode the form closes itself and the process exit code is the UpdateCode.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form1 form = new Form1();
            form.CmdLine = Environment.CommandLine;
            foreach (string arg in args)
            {
                if (arg.StartsWith("-fwprinter"))
                    form.PrinterList.Add(arg.Substring(10));
                else if (arg.StartsWith("-mainfwver"))
                    form.MainFwVersionList.Add(arg.Substring(10));
                else if (arg.StartsWith("-fwver"))
                    form.FwVersionList.Add(arg.Substring(6));
                else if (arg.StartsWith("-pgaver"))
                    form.PgaVersionList.Add(int.Parse(arg.Substring(7)));
                else if (arg.StartsWith("-printerdriverver"))
                    form.PrinterDriverCurrentVersion = arg.Substring(17);
                else if (arg.StartsWith("-ethernet"))
                    form.EthernetConnected.Add(bool.Parse(arg.Substring(9)));
                else if (arg.StartsWith("-updatelink"))
                    form.UpdateLink = arg.Substring(11);
                else if (arg.StartsWith("-swver"))
                    form.SwCurrentVersion = arg.Substring(6);
                else if (arg.StartsWith("-runafter"))
                    form.RunAfter = arg.Substring(9);
                else if (arg.StartsWith("-language"))
                    form.LanguageIn = short.Parse(arg.Substring(9));
                else if (arg == "-quickcheck")
                    form.QuickCheck = true;
            }

            Application.Run(form);
        }
    }
}
