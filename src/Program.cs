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
        public static readonly string DEF_ROOT = APPDATA + "\\.minecraft";
        public static string ROOT = DEF_ROOT;
        public static string PACK = null;
        public static string VERSION = null;

        public static bool open = false;
        public static bool starter = false;
        static bool creater = false;

        /// <summary>
        /// Returns "0.0" when no folder name under versions qualifies; a missing versions folder
        /// makes Directory.GetDirectories throw.
        /// </summary>
        public static string GetMinecraftLatestVersion()
        {
            string p = "0.0";
            string[] list = p.Split('.');
            List<string> vs = new List<string>(Directory.GetDirectories(DEF_ROOT + "\\versions"));
            foreach (string v in vs)
            {
                string n = v.Split('\\').Last();
                string[] versions = n.Split('.');
                bool f = true;
                // Components are compared left to right, and the scan stops at the first one
                // larger than the current pick. From "0.0", "1.20" is taken at once because 0 < 1.
                for (int i = 0; i < list.Length; i++)
                {
                    // A name that runs out of components, or has a non-numeric one, before that
                    // point is rejected. "1" fails against "0.0" because it has only one part.
                    if (!(i + 1 < versions.Length))
                    {
                        f = false;
                        break;
                    }
                    try
                    {
                        if (int.Parse(list[i]) < int.Parse(versions[i]))
                        {
                            break;
                        }
                    }
                    catch (FormatException)
                    {
                        f = false;
                        break;
                    }
                }
                if (f)
                {
                    p = n;
                    // Later names are measured against this one's components, so its length sets
                    // how many parts the next name needs.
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
            // After the editor or creator closes, the start window opens again. Closing it with no
            // choice ends the program.
            while (true)
            {
                while (true)
                {
                    Application.Run(new Starter());
                    if (creater)
                    {
                        // Flags are cleared before the next window runs so the next pass does not
                        // act on a stale choice.
                        creater = false;
                        Application.Run(new Creater());
                        if (starter)
                        {
                            starter = false;
                            continue;
                        }
                    }
                    else if (open)
                    {
                        if (File.Exists(DEF_ROOT))
                        {
                            MessageBox.Show("The minecraft root file have to be a DIRECTORY.", "LOADING ERROR");
                            return;
                        }
                        else
                        {
                            if (!Directory.Exists(DEF_ROOT))
                            {
                                MessageBox.Show("The minecraft root file is NOT exists.\n(PATH: " + DEF_ROOT + ")", "LOADING ERROR");
                                return;
                            }
                            open = false;
                            Application.Run(new MCResourcer(VERSION));
                        }
                    }
                    else return;
                    break;
                }
            }
        }

        public static void CreaterOpen()
        {
            creater = true;
        }

    }
}
