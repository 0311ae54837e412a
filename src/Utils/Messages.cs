/*
 * Builds the alert payload shown on the phone. The constructor fills the title text, the icon path
 * and a one-letter level code from the chosen MessageLevel, and sets up a single close button by
 * default. Callers may then switch buttons, names and commands on. ToMessageString flattens every
 * field into one key/value string, which SolrofenException prefixes with the system message code
 * before sending.
 */
using Solrofen.Utils.languages;

namespace Solrofen.Utils
{
    public class Messages
    {
        public string Name { get; set; }
        public string Level { get; set; }

        public string TitleIcon { get; set; }
        public string TitleText { get; set; }

        public string MessageIcon { get; set; }
        public string MessagePicutre { get; set; }
        public string MessageText { get; set; }

        public bool OkButton { get; set; }
        public string OkButtonName { get; set; }
        public string OkButtonCommand { get; set; }

        public bool NoButton { get; set; }
        public string NoButtonName { get; set; }
        public string NoButtonCommand { get; set; }

        public bool CancelButton { get; set; }
        public string CancelButtonName { get; set; }
        public string CancelButtonCommand { get; set; }

        public string URL { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Text properties the constructor never sets (MessageIcon, MessagePicutre, URL) stay null;
        /// string concatenation in ToMessageString turns them into empty values.
        /// </summary>
        public Messages(string msg, string name = "", MessageLevel level = MessageLevel.Information)
        {
            this.Name = name;
            this.MessageText = msg;
            // Question has no case of its own and falls through to default, so it renders with the
            // information title, info.png and level "i".
            switch (level)
            {
                case MessageLevel.Warning:
                    this.TitleText = MutipleLanguage.GetString("TIT_WARNING");
                    this.TitleIcon = "../img/warn.png";
                    this.Level = "w";
                    break;
                case MessageLevel.Error:
                    this.TitleText = MutipleLanguage.GetString("TIT_ERROR");
                    this.TitleIcon = "../img/error.png";
                    this.Level = "e";
                    break;
                case MessageLevel.Information:
                default:
                    this.TitleText = MutipleLanguage.GetString("TIT_INFORMATION");
                    this.TitleIcon = "../img/info.png";
                    this.Level = "i";
                    break;
            }

            // The defaults give a single dismiss button: OK and No are hidden with empty names and
            // commands, and Cancel is shown with the localized close label and an empty command.
            this.OkButton = false;
            this.NoButton = false;
            this.CancelButton = true;
            this.OkButtonName = "";
            this.NoButtonName = "";
            this.CancelButtonName = MutipleLanguage.GetString("COMMON_LABEL_CLOSE");
            this.OkButtonCommand = "";
            this.NoButtonCommand = "";
            this.Code = "";
            this.CancelButtonCommand = "";
        }

        public enum MessageLevel
        {
            Information,
            Warning,
            Error,
            Question
        }

        /// <summary>
        /// Each field becomes key#:#value followed by #;#, matching WebsocketKeys.KEY_MERGER4 and
        /// KEY_MERGER2; for example an error named "error" starts "nm#:#error#;#lvl#:#e#;#". Values
        /// go in unescaped and booleans as "True"/"False", so the reader relies on no value
        /// containing either marker.
        /// </summary>
        public string ToMessageString()
        {
            return "" +
                "nm#:#" + Name + "#;#" +
                "lvl#:#" + Level + "#;#" +
                "tti#:#" + TitleIcon + "#;#" +
                "ttt#:#" + TitleText + "#;#" +
                "mgt#:#" + MessageText + "#;#" +
                "mgi#:#" + MessageIcon + "#;#" +
                "msp#:#" + MessagePicutre + "#;#" +
                "url#:#" + URL + "#;#" +
                "ok#:#" + OkButton.ToString() + "#;#" +
                "okn#:#" + OkButtonName + "#;#" +
                "okc#:#" + OkButtonCommand + "#;#" +
                "no#:#" + NoButton.ToString() + "#;#" +
                "non#:#" + NoButtonName + "#;#" +
                "noc#:#" + NoButtonCommand + "#;#" +
                "cl#:#" + CancelButton.ToString() + "#;#" +
                "cln#:#" + CancelButtonName + "#;#" +
                "clc#:#" + CancelButtonCommand + "#;#" +
                "cod#:#" + Code + "#;#";
        }
    }
}
