/*
 * Stand-in for the weather web service (WeatherWebService.asmx) that the program's
 * LEDEntity_cn_com_webxml_www_WeatherWebService setting names: serves it on 127.0.0.1 until
 * Enter is pressed or the process is ended. Usage: WeatherService.exe [prefix], the prefix
 * defaulting to the address in the program's App.config.
 */
using System;
using System.Threading;

namespace WeatherService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            WeatherServer server = new WeatherServer(args.Length > 0 ? args[0] : "http://127.0.0.1:18090/");
            server.Start();
            Console.WriteLine("Weather service stand-in listening on " + server.Prefix);
            if (Console.ReadLine() == null)
            {
                // No console input (started in the background): serve until the process ends.
                Thread.Sleep(Timeout.Infinite);
            }
            server.Stop();
        }
    }
}
