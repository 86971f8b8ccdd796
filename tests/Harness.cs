/*
 * Gives the tests helpers for starting the program's forms, reaching its private members and
 * running outside programs. The tool folder is found by walking up from the test assembly to a
 * directory that holds "stubs". Form1 reads the folder from a registry value, which NewForm sets
 * first. Modal dialogs are answered by a timer that keeps ticking on the UI thread while a
 * dialog's own loop runs. Tests share the registry and static state, so parallel execution is
 * turned off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrandingTool.Tests
{
    /// <summary>
    /// Starts the program's classes against the stand-ins and answers the dialogs they open.
    /// </summary>
    static class Harness
    {
        /// <summary>
        /// This lets reflection reach private and static members as well as public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static readonly string Root = FindRoot();
        /// <summary>
        /// The trailing slash matters because callers append relative paths directly, as the
        /// features test does with the MSI path.
        /// </summary>
        public static readonly string ToolFolder = Path.Combine(Root, "stubs", "tool") + "/";

        static string FindRoot()
        {
            string dir = Path.GetDirectoryName(typeof(Harness).Assembly.Location);
            // Each pass climbs one level. The first ancestor that contains "stubs" becomes Root.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static void SetRegistry(string name, object value)
        {
            // The 32-bit registry view is used so the value lands where Form1 looks for it. A null
            // value deletes the entry, and a missing entry is not an error.
            using (RegistryKey key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                .CreateSubKey(@"SOFTWARE\NorriTor\Authentication\SACAdmin"))
            {
                if (value == null)
                    key.DeleteValue(name, false);
                else
                    key.SetValue(name, value);
            }
        }

        public static Form1 NewForm()
        {
            // Form1 reads ToolPath while it is being constructed, so the value must be in place
            // before new.
            SetRegistry("ToolPath", ToolFolder);
            return new Form1();
        }

        /// <summary>
        /// Runs action, answering each modal dialog it opens with the next answer (a DialogResult,
        /// or a string typed into the dialog's text box before OK); returns the dialogs' texts.
        /// </summary>
        public static List<string> Answering(Action action, params object[] answers)
        {
            List<string> seen = new List<string>();
            int next = 0;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // A Windows Forms timer ticks on the UI thread, and ShowDialog runs a message
                // loop, so this still fires while the action is blocked inside a dialog. The list
                // is copied because closing forms changes OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                    seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    // The text comes from a private msgbox_text field if the dialog has one,
                    // otherwise from its caption. Once the answers run out, each further dialog
                    // gets OK.
                    object answer = next < answers.Length ? answers[next++] : DialogResult.OK;
                    if (answer is string)
                    {
                        // A string answer goes into the first text box of the dialog, which then
                        // closes with OK.
                        form.Controls.OfType<TextBox>().First().Text = (string)answer;
                        answer = DialogResult.OK;
                    }
                    // Setting DialogResult on a modal form closes it and makes ShowDialog return
                    // that result.
                    form.DialogResult = (DialogResult)answer;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer stops even when the action throws, so a later test's dialogs are not
                // answered by it.
                timer.Dispose();
            }
            return seen;
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            // A Type target means a static call with a null instance. The first method matching
            // both name and argument count wins. Invoke writes out-parameter results back into
            // args.
            return type.GetMethods(Any).First(m => m.Name == method && m.GetParameters().Length == args.Length)
                .Invoke(target is Type ? null : target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static string Resource(string name)
        {
            return BrandingTool.Resources.Resource1.ResourceManager.GetString(name);
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs a program and returns what it printed; fails the test when it fails.
        /// </summary>
        public static string Run(string file, params string[] args)
        {
            int exitCode;
            string output = Run(out exitCode, file, args);
            Assert.True(exitCode == 0, file + " " + string.Join(" ", args) + ": " + output);
            return output;
        }

        public static string Run(out int exitCode, string file, params string[] args)
        {
            // Each argument is wrapped in double quotes and the arguments are joined with spaces.
            // Standard output and standard error are both captured.
            ProcessStartInfo start = new ProcessStartInfo(file, string.Join(" ", args.Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before standard error, and the returned text
                // is the output followed by the errors.
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                return output + error;
            }
        }
    }
}
