// Stands in for the device's screen and hands: reads the host's commands from standard input, one a line, and
// prints the screen as text after each (see AppHost). dotnet run --project stubs/Host
using System;

namespace Host
{
    static class Program
    {
        static int Main()
        {
            var host = new AppHost();
            try
            {
                host.Start();
                Console.WriteLine(host.Screen());
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                    if (line.Trim() != "") Console.WriteLine(host.Run(line));
                return 0;
            }
            catch (AppCrash e)
            {
                Console.WriteLine("!! " + e.Message + "\n" + e.InnerException);
                return 1;
            }
        }
    }
}
