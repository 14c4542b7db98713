/*
 * Applies a pending update listed in info.update in the user's roaming application data folder,
 * then starts a program. After a two-second pause it reads a target folder and a launch path from
 * that file, moves each listed file into the folder under its own name, and starts the launch
 * path; without info.update it does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace Updater
{
    class Program
    {
        static void Main(string[] args)
        {
            Thread.Sleep(2000);

            if(File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "info.update")))
            {
                //----> Update adesso

                StreamReader sr = new StreamReader(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "info.update"));

                // The first line is the destination folder and the second is the path started at
                // the end.
                string UpdatePath = sr.ReadLine();
                string InitPath = sr.ReadLine();

                List<string> Files = new List<string>();

                // Every remaining line, blank ones included, is treated as a source file path.
                while(!sr.EndOfStream)
                {
                    Files.Add(sr.ReadLine());
                }

                sr.Close();

                foreach (string s in Files)
                {
                    FileInfo fi = new FileInfo(s);
                    
                    // A same-named file already in the folder is deleted first, because File.Move
                    // throws if the destination exists.
                    if(File.Exists(Path.Combine(UpdatePath,fi.Name)))
                    {
                        File.Delete(Path.Combine(UpdatePath,fi.Name));
                    }

                    File.Move(s,Path.Combine(UpdatePath,fi.Name));
                }

                try
                {
                    // Any failure to start the program is swallowed, so the updater exits
                    // silently.
                    Process.Start(InitPath);
                }
                catch (Exception)
                { }


            }
        }
    }
}
