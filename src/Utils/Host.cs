/*
 * Gathers facts about the local Windows machine once, when the type loads: its IPv4 address, host
 * name, program folder and the paths of standard system programs. It offers helpers that start
 * programs, run commands with captured output, detect another running copy of this executable,
 * extract file icons and read the registry. Most helpers catch failures and report them as a
 * return value or an empty result instead of throwing.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Solrofen.Utils
{
    public class Host
    {
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        const int SW_SHOWMAXIMIZED = 3;

        /// <summary>
        /// Takes the first IPv4 address DNS reports for this machine; with none, FirstOrDefault
        /// gives null and the ToString call fails the type initializer, which makes every Host
        /// member unusable.
        /// </summary>
        public static readonly string IP = Dns.GetHostEntry("").AddressList.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork).ToString();
        public static readonly string NAME =Dns.GetHostName();
        public static readonly string APPFOLDER = Directory.GetParent(Assembly.GetExecutingAssembly().Location).ToString();

        public static readonly string WIN_SYSTEM32 = Environment.SystemDirectory;
        /// <summary>
        /// Prefers the 32-bit Program Files folder and falls back to the regular one when that
        /// lookup returns empty; EXE_TABTIP is built from the result.
        /// </summary>
        public static readonly string PROGRAM_FILES = string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86)) ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) : Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        public static readonly string WINDOWS = Environment.GetFolderPath(Environment.SpecialFolder.Windows);

        public static readonly string EXE_OSK = WIN_SYSTEM32 + "\\osk.exe";
        public static readonly string EXE_TABTIP = PROGRAM_FILES + "\\Common Files\\microsoft shared\\ink\\TabTip.exe";
        public static readonly string EXE_EXPLORER = WINDOWS + "\\explorer.exe";
        public static readonly string EXE_HELP = WINDOWS + "\\HelpPane.exe";
        public static readonly string EXE_SCREENSAVER = WIN_SYSTEM32 + "\\PhotoScreensaver.scr";
        public static readonly string EXE_NOTEPAD = WIN_SYSTEM32 + "\\notepad.exe";
        public static readonly string EXE_CONTROLLER = WIN_SYSTEM32 + "\\control.exe";
        public static readonly string EXE_CMD = WIN_SYSTEM32 + "\\cmd.exe";

        private const string REG_TABLETMODE = "HKEY_CURRENT_USER\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\ImmersiveShell";


        /// <summary>
        /// UseShellExecute lets cmd be any file with a registered handler. The window is maximized
        /// twice, through WindowStyle and then through ShowWindow on the main window handle, and
        /// any failure is ignored.
        /// </summary>
        public static void RunExe(string cmd)
        {
            try
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = cmd;
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                    p.StartInfo.UseShellExecute = true;

                    p.Start();

                    ShowWindow(p.MainWindowHandle, SW_SHOWMAXIMIZED);
                }
            }
            catch { }

        }

        /// <summary>
        /// Shell execution is off because output redirection requires it. When waiting, stderr is
        /// read asynchronously while stdout is read to the end, so neither pipe can fill and stall
        /// the child. A nonzero exit code returns the stderr text and zero returns stdout. Without
        /// waiting nothing is redirected, since nothing would read the pipes, and it reports 0 and
        /// "" at once; a launch failure gives the exception message and -1.
        /// </summary>
        public static void RunCMD(string cmd, string param, bool wait, bool hidden, ref string message, ref int rcode)
        {
            try
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = cmd;
                    p.StartInfo.Arguments = param;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = wait;
                    p.StartInfo.RedirectStandardError = wait;
                    if (hidden){
                        p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    }
                    else
                    {
                        p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                    }
                    p.Start();
                    if (wait)
                    {
                        var error = p.StandardError.ReadToEndAsync();
                        var output = p.StandardOutput.ReadToEnd();
                        p.WaitForExit();
                        rcode = p.ExitCode;
                        if (rcode != 0)
                        {
                            message = error.Result;
                        }
                        else
                        {
                            message = output;
                        }
                    }
                    else
                    {
                        rcode = 0;
                        message = "";
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
                rcode = -1;
            }

        }

        public static bool ProcessStart(string cmd)
        {
            try
            {
                Process.Start(cmd);
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Compares each process's OriginalFilename from its version info with this process's own,
        /// skipping its own Id; processes whose module cannot be read throw and are skipped. Each
        /// process looked at is disposed.
        /// </summary>
        public static bool IsOtherProcessRunning()
        {
            Process me = Process.GetCurrentProcess();
            string myfullname = me.MainModule.FileVersionInfo.OriginalFilename;
            int myid = me.Id;
            me.Dispose();

            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    if (p.MainModule.FileVersionInfo.OriginalFilename == myfullname && p.Id != myid)
                    {
                        return true;
                    }
                }
                catch
                {

                }
                finally
                {
                    p.Dispose();
                }
            }

            return false;
        }


        public static Bitmap GetExeIcon(string path)
        {
            if (File.Exists(path))
            {
                using (Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
                {
                    return icon.ToBitmap();
                }
            }

            return null;
        }

        /// <summary>
        /// path is a full key name that starts with the hive, as in REG_TABLETMODE. A missing value
        /// makes GetValue return null and ToString throw, so the result is "".
        /// </summary>
        public static string ReadRegistry(string path, string key)
        {
            try
            {
                return Registry.GetValue(path, key, null).ToString();
            }
            catch
            {

            }
            return string.Empty;
        }



        /// <summary>
        /// Only a stored "0" counts as not in tablet mode; a missing or unreadable value reads as
        /// "", so it returns true.
        /// </summary>
        public static bool IsTabletMode()
        {
            if (Host.ReadRegistry(REG_TABLETMODE, "TabletMode") == "0")
            {
                return false;
            }

            return true;
        }
    }
}
