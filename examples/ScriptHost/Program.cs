using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GTA;
using GTA.Native;

namespace ScriptHost
{
    /// <summary>
    /// Does the script hook's part on the stand-in: loads the script assemblies named on the
    /// command line, creates each script, raises Tick once a frame, KeyDown for each key given
    /// after the first frame and Aborted at the end, then prints the natives called and the text
    /// shown.
    /// Usage: ScriptHost [--frames N] [--key KEY]... SCRIPTS.dll...
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int frames = 1;
            var keys = new List<Keys>();
            var files = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--frames" && i + 1 < args.Length)
                    frames = int.Parse(args[++i]);
                else if (args[i] == "--key" && i + 1 < args.Length)
                    keys.Add((Keys)Enum.Parse(typeof(Keys), args[++i], true));
                else
                    files.Add(args[i]);
            }
            if (files.Count == 0)
            {
                Console.Error.WriteLine("usage: ScriptHost [--frames N] [--key KEY]... SCRIPTS.dll...");
                return 2;
            }

            var scripts = new List<Script>();
            foreach (string file in files)
            {
                foreach (Type type in Assembly.LoadFrom(file).GetTypes().Where(t => t.IsSubclassOf(typeof(Script)) && !t.IsAbstract))
                {
                    Run(type.FullName, "start", () => scripts.Add((Script)Activator.CreateInstance(type)));
                }
            }

            for (int frame = 1; frame <= frames; frame++)
            {
                foreach (Script script in scripts)
                    Run(script.GetType().FullName, "Tick", script.RaiseTick);
                if (frame == 1)
                {
                    foreach (Keys key in keys)
                        foreach (Script script in scripts)
                            Run(script.GetType().FullName, "KeyDown " + key, () => script.RaiseKeyDown(key));
                }
                Script.Wait(0);
            }
            foreach (Script script in scripts)
                Run(script.GetType().FullName, "Aborted", script.RaiseAborted);

            Console.WriteLine("Scripts: " + string.Join(", ", scripts.Select(s => s.GetType().FullName)));
            Console.WriteLine("Natives called:");
            foreach (Function.NativeCall call in Function.Log)
                Console.WriteLine("  " + call);
            Console.WriteLine("Text shown:");
            foreach (string text in GTA.UI.Screen.Shown)
                Console.WriteLine("  " + text);
            return 0;
        }

        /// <summary>A script that throws is reported with its name, and the host goes on.</summary>
        static void Run(string name, string what, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("Script " + name + " threw in " + what + ": " + cause.GetType().Name + ": " + cause.Message);
            }
        }
    }
}
