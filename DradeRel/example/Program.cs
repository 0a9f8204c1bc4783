using System;

namespace DradeRel.Example
{
    /// <summary>
    /// Subscribes object 1 to the event and parameter given on the command line, then disposes the client.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: Example.exe EVENT PARAMETER");
                return;
            }
            using (RALRONORNet client = new RALRONORNet())
            {
                client.ObjEvn = 1;
                client.EventConn(args[0], args[1]);
            }
        }
    }
}
