/*
 * Feeds the command-line arguments to the ClassStatic helpers and prints each result. The first
 * argument goes to Encrypt, the second to both number checks, the third as a path to the path and
 * picture helpers, and the fourth to the printer check. The last three calls take no argument.
 */
using System;
using System.IO;

namespace SeltaBex.Example
{
    // Usage: <password> <number> <picture file> <printer driver name>
    class Program
    {
        /// <summary>
        /// Each argument is read by index, so a missing argument throws IndexOutOfRangeException
        /// when its line is reached.
        /// </summary>
        static void Main(string[] args)
        {
            // The running platform's separator is passed so that the path helpers split on the
            // character this system uses.
            string separate = Path.DirectorySeparatorChar.ToString();
            Console.WriteLine("Encrypt: " + ClassStatic.Encrypt(args[0]));
            Console.WriteLine("IsNumeric: " + ClassStatic.IsNumeric(args[1]));
            Console.WriteLine("IsInt: " + ClassStatic.IsInt(args[1]));
            Console.WriteLine("GetFilenameByPath: " + ClassStatic.GetFilenameByPath(args[2], separate));
            Console.WriteLine("GetFilenameFullname: " + ClassStatic.GetFilenameFullname(args[2]));
            Console.WriteLine("GetLastDirectory: " + ClassStatic.GetLastDirectory(args[2], separate));
            Console.WriteLine("GetPictureData: " + ClassStatic.GetPictureData(args[2]).Length + " bytes");
            Console.WriteLine("ValidPrinter: " + ClassStatic.ValidPrinter(args[3]));
            Console.WriteLine("GetIP4Address: " + ClassStatic.GetIP4Address());
            Console.WriteLine("GetIP: " + ClassStatic.GetIP());
            Console.WriteLine("IsOnline: " + ClassStatic.IsOnline());
        }
    }
}
