/*
 * Finds the highest-numbered Minecraft version folder and runs the app's forms one after another
 * in a loop. Main always shows Starter first, then reads static flags once it closes: creater (set
 * through CreaterOpen) runs Creater, open checks ROOT and runs MCResourcer with VERSION, and
 * neither ends the program. ROOT, PACK and VERSION are public static fields shared across the
 * program.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MCResourcer.Tests")]

namespace MCResourcer
{
    static class Program
    {
        public static readonly string APPDATA = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        /// <summary>
        /// ROOT starts equal to this default but is public and can change; only ROOT is checked
        /// before MCResourcer opens.
        /// </summary>
        public static readonly string DEF_ROOT = APPDATA + "\\.minecraft";
        public static string ROOT = DEF_ROOT;
        public static string PACK = null;
        public static string VERSION = null;

        /// <summary>
        /// Each flag is cleared before the form it selects runs, so a later return to Starter does
        /// not repeat that choice.
        /// </summary>
        public static bool open = false;
        public static bool starter = false;
        static bool creater = false;

        /// <summary>
        /// Reads DEF_ROOT, not ROOT, and returns "0.0" when no folder name parses; for "1.19.4"
        /// against "1.20", the first parts tie at 1 and 20 beats 19, so "1.20" wins.
        /// </summary>
        public static string GetMinecraftLatestVersion()
        {
            string p = "0.0";
            int[] list = { 0, 0 };
            List<string> vs = new List<string>(Directory.GetDirectories(DEF_ROOT + "\\versions"));
            foreach (string v in vs)
            {
                string n = Path.GetFileName(v);
                int[] versions;
                try
                {
                    versions = n.Split('.').Select(int.Parse).ToArray();
                }
                catch (FormatException)
                {
                    // A name with a part that is not a number, such as "1.20-pre1", is passed over.
                    continue;
                }
                // Parts are compared left to right as numbers and the first that differs decides;
                // with all shared parts equal the longer name is later, so "1.20.1" beats "1.20".
                int c = 0;
                for (int i = 0; c == 0 && i < Math.Min(list.Length, versions.Length); i++)
                {
                    c = versions[i].CompareTo(list[i]);
                }
                if (c > 0 || (c == 0 && versions.Length > list.Length))
                {
                    p = n;
                    list = versions;
                }
            }
            return p;
        }

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            while (true)
            {
                while (true)
                {
                    // Closing Starter with no flag set falls through to the final else and ends
                    // Main.
                    Application.Run(new Starter());
                    if (creater)
                    {
                        creater = false;
                        Application.Run(new Creater());
                        // Whether or not starter is set, control comes back to Starter, by
                        // continue here or by the break below.
                        if (starter)
                        {
                            starter = false;
                            continue;
                        }
                    }
                    else if (open)
                    {
                        // ROOT must be an existing directory; a file or a missing path shows a
                        // message and ends the program.
                        if (File.Exists(ROOT))
                        {
                            MessageBox.Show("The minecraft root file have to be a DIRECTORY.", "LOADING ERROR");
                            return;
                        }
                        else
                        {
                            if (!Directory.Exists(ROOT))
                            {
                                MessageBox.Show("The minecraft root file is NOT exists.\n(PATH: " + ROOT + ")", "LOADING ERROR");
                                return;
                            }
                            open = false;
                            Application.Run(new MCResourcer(VERSION));
                        }
                    }
                    else return;
                    // Leaves the inner loop only for the outer loop to start it again, so Starter
                    // reopens.
                    break;
                }
            }
        }

        /// <summary>
        /// Only marks the request; Creater runs after the current Starter form closes.
        /// </summary>
        public static void CreaterOpen()
        {
            creater = true;
        }

    }
}
