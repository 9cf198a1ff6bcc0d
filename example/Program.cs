// The host's part: the thermal-calculation program that loads TelviLin is not on these machines,
// so this program does what it does with the DLL and no more.
using System;
using TelviLin;

namespace TelviLinHost
{
    static class Program
    {
        // TelviLinHost.exe INPUT OUTPUT [aquacosy]  or  TelviLinHost.exe import
        [STAThread]
        static void Main(string[] args)
        {
            Calculs calculs = new Calculs();
            if (args.Length == 1 && args[0] == "import")
            {
                Console.WriteLine(calculs.importeCalculs(""));
                return;
            }
            if (args.Length < 2)
            {
                Console.WriteLine("TelviLinHost.exe INPUT OUTPUT [aquacosy] | TelviLinHost.exe import");
                return;
            }
            calculs.aquacosy = args.Length > 2 && args[2] == "aquacosy";
            Console.WriteLine(calculs.lanceCalculs(args[0], args[1]));
        }
    }
}
