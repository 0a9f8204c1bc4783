// Stand-in for KOTMI.Manager.ManagerServer: the KOTMI server that keeps the archives is a host that
// can't be had here, so each value handed to it is printed as a line on standard output instead.
using System;
using System.Globalization;

namespace KOTMI.Manager
{
    public class ManagerServer
    {
        /// <summary>
        /// Writes the value into archive idArch / nameArch at the given time.
        /// </summary>
        public void WriteValue(int idArch, string nameArch, double value, DateTime time)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3:yyyy-MM-dd HH:mm:ss}", idArch, nameArch, value, time));
        }
    }
}
