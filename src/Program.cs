/*
 * Starts the program: loads the settings, looks for a browser, shows the tray icon with its menu
 * and starts the server, then runs the message loop until Exit is chosen. Server.Start blocks, so
 * each server runs on a background thread, and the menu's Start makes a new one.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Solrofen.Properties;
using Solrofen.Utils;
using Solrofen.Utils.languages;
using Solrofen.WebServer;

namespace Solrofen
{
    static class Program
    {
        private static Server _server = null;

        [STAThread]
        static void Main()
        {
            Config.InitConfig();
            Browsers.Refesh();

            NotifyIcon icon = new NotifyIcon() { Icon = Resources.favicon_ico, Visible = true };
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(MutipleLanguage.GetString("MNU_PC_HOMEPAGE"), null, (s, e) => _server.OpenHomePage());
            menu.Items.Add(MutipleLanguage.GetString("MNU_PC_CONNECTIONS"), null, (s, e) => _server.OpenConnections());
            menu.Items.Add(MutipleLanguage.GetString("MNU_PC_ABOUT"), null, (s, e) => _server.OpenHelp());
            menu.Items.Add(MutipleLanguage.GetString("MNU_PC_START"), null, (s, e) => StartServer());
            menu.Items.Add(MutipleLanguage.GetString("MNU_PC_STOP"), null, (s, e) => _server.Stop());
            menu.Items.Add(MutipleLanguage.GetString("MNU_PC_EXIT"), null, (s, e) =>
            {
                _server.Stop();
                icon.Visible = false;
                Application.Exit();
            });
            icon.ContextMenuStrip = menu;

            StartServer();
            Application.Run();
        }

        private static void StartServer()
        {
            if (_server != null && _server.Status == ConnectStatus.Open) return;
            Server server = _server = new Server();
            new Thread(() => server.Start(Host.IP, Config.Port)) { IsBackground = true }.Start();
        }
    }
}
