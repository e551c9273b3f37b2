// Stand-in for the BizTalk host service (BTSNTSvc.exe): starts the application of the binding file given as
// its argument and processes files until its standard input ends.
using System;
using Microsoft.BizTalk.ExplorerOM;

namespace Microsoft.BizTalk.Host
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: BTSNTSvc.exe <binding file>");
                return 1;
            }
            BtsCatalogExplorer catalog = new BtsCatalogExplorer();
            catalog.ConnectionString = args[0];
            foreach (Application application in catalog.Applications)
            {
                application.Start();
                Console.WriteLine("Application {0} {1}", application.Name, application.Status);
            }
            Console.In.ReadToEnd();
            return 0;
        }
    }
}
