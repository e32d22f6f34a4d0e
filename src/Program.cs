/*
 * Applies a downloaded launcher update. Main blocks on ProcessUpdate, which looks for
 * Temp\Launchers\Launcher.7z, extracts it through Compression.Decompress, deletes the archive and
 * starts PrimalLauncher.exe. Every path is built from Environment.CurrentDirectory, so the updater
 * must run with the launcher's folder as its working directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Updater
{
    public class Program
    {
        static void Main(string[] args)
        {
            // Reading Result blocks the synchronous Main until the update finishes; on failure
            // ReadLine keeps the console open so the message can be read.
            if(!ProcessUpdate().Result)
            {
                Console.WriteLine("Couldn't execute update.");
                Console.ReadLine();
            } else
            {
                Console.WriteLine("Update executed.");
                Environment.Exit(0);
            }
        }

        public static async Task<bool> ProcessUpdate()
        {
            Console.WriteLine("Looking for downloaded updates...");
            await Task.Delay(2000);

            if (File.Exists(Environment.CurrentDirectory + "\\Temp\\Launchers\\Launcher.7z"))
            {
                Console.WriteLine("Update found, Decompressing...");
                await Task.Delay(2000);

                // Files are extracted straight into the current directory; if extraction fails,
                // the archive is kept and the launcher is not started.
                if (!Compression.Decompress(Environment.CurrentDirectory + "\\Temp\\Launchers\\Launcher.7z", Environment.CurrentDirectory).Result)
                {
                    return false;
                }

                await Task.Delay(2000);

                File.Delete(Environment.CurrentDirectory + "\\Temp\\Launchers\\Launcher.7z");

                await Task.Delay(2000);


                Console.WriteLine("Clean complete, Running Launcher...");

                await Task.Delay(2000);

                var proc = new Process
                {
                    StartInfo =
                    {
                        FileName = Environment.CurrentDirectory + "\\PrimalLauncher.exe",
                        WorkingDirectory = Path.GetDirectoryName(Environment.CurrentDirectory + "\\PrimalLauncher.exe")
                    }
                };

                proc.Start();

                return true;
            } else
            {
                Console.WriteLine("Couldn't find an update to execute.");
                return false;
            }
        }
    }
}
