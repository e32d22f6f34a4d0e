// Plain stand-in for PrimalLauncher.exe, the launcher that the Updater starts
// once the update is in place; it only says that it started, and where.
using System;

class PrimalLauncher
{
    static void Main()
    {
        Console.WriteLine("PrimalLauncher started in " + Environment.CurrentDirectory);
    }
}
