using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MSG_APPIS_RUNNING]
    /// </summary>
    public class MSG_APPIS_RUNNING
    {
        /// <summary>
        /// Definition of the [MSG_APPIS_RUNNING] MSG text { KEY: MSG_APPIS_RUNNING }
        /// </summary>
        public const string KEY = "MSG_APPIS_RUNNING";

        /// <summary>
        /// { ENG: The Application Is Already Running\r\nPress OK To Stop Current Process.,
        ///   JPN: アプリは既に稼働中です、\r\nOKをクリックしていまのプロセスを中止する。,
        ///   CHN: 程序已经再运行中，\r\n点击OK 停止当前的运行。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "The Application Is Already Running\r\nPress OK To Stop Current Process." },
            { MultiLang.JPN, "アプリは既に稼働中です、\r\nOKをクリックしていまのプロセスを中止する。" },
            { MultiLang.CHN, "程序已经再运行中，\r\n点击OK 停止当前的运行。" }
        };
    }
}
