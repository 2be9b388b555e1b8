/*
 * Appends an error text, the current time and a separator line to Error.txt in the folder given by
 * AllPath.getPathExe, creating the file if needed.
 */
using System;
using System.IO;

namespace WpfApp1.ui
{
    public  static class ErrorHandling
    {
        public static void WriteError2File(string s)
        {
            AllPath p = new AllPath();
            string path = p.getPathExe()+@"\Error.txt";
            using (StreamWriter sw = File.Exists(path) ? File.AppendText(path) : File.CreateText(path))
            {
                sw.WriteLine(s);
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"));
                sw.WriteLine("*******");
            }
        }
    }
}
