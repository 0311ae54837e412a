/*
 * Describes one menu entry as string values stored through Entity, keyed by the constants below.
 * It renders those values into the #-delimited record that the menu string is built from.
 */
using System;
using System.Collections.Generic;

namespace Solrofen.Utils
{
    public class MenuItem : Entity
    {
        public const string NAME = "NAME";
        public const string ENABLED = "ENABLED";
        public const string DISPLAY = "DISPLAY";
        public const string DESCRIPTION = "DESCRIPTION";
        public const string WIDTH = "WIDTH";
        public const string HEIGHT = "HEIGHT";
        public const string ICON = "ICON";
        public const string ICON2 = "ICON2";
        public const string FUNCTION = "FUNCTION";
        public const string CODE = "CODE";
        public const string ROW = "ROW";
        public const string TYPE = "TYPE";
        public const string OPTIONS = "OPTIONS";
        public const string VALUE = "VALUE";
        public const string MSG = "MSG";

        public enum ColumnAndRow
        {
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4
        }
        public enum MenuType
        {
            Button,
            OptionSet
        }
        private List<MenuItem> subItems = new List<MenuItem>();
        /// <summary>
        /// Every key gets a default here: enabled is "true", width 4, height 1 and type "Button",
        /// and the rest are empty.
        /// </summary>
        public MenuItem()
        {
            Set(NAME, "");
            Set(DISPLAY, "");
            Set(DESCRIPTION, "");
            Set(ENABLED, "true");
            Set(FUNCTION, "");
            Set(WIDTH, ((int)ColumnAndRow.Four).ToString());
            Set(HEIGHT, ((int)ColumnAndRow.One).ToString());
            Set(ICON, "");
            Set(ICON2, "");
            Set(CODE, "");
            Set(ROW, "");
            Set(TYPE, MenuType.Button.ToString());
            Set(OPTIONS, "");
            Set(VALUE, "");
            Set(MSG, "");
        }

        /// <summary>
        /// ROW starts as an empty string, which int.Parse rejects, so an unset row reads as 0.
        /// </summary>
        public int GetRow()
        {
            try
            {
                return int.Parse(Get(ROW));
            }
            catch
            {
                return 0;
            }
        }

        public void SetSize(ColumnAndRow column, ColumnAndRow row)
        {
            Set(WIDTH, ((int)column).ToString());
            Set(HEIGHT, ((int)row).ToString());
        }

        /// <summary>
        /// Pairs use #:# between name and value and #,# between pairs. Braces are stripped after
        /// the values are inserted, so a value like "a{b}" appears as "ab"; one pair of braces is
        /// then put around the whole record.
        /// </summary>
        public string ToMenuItemString()
        {
            return "{" + $"nam#:#{Get(NAME)}#,#dnm#:#{Get(DISPLAY)}#,#enb#:#{Get(ENABLED)}#,#cmd#:#{Get(FUNCTION)}#,#wth#:#{Get(WIDTH)}#,#hgh#:#{Get(HEIGHT)}#,#ic1#:#{Get(ICON)}#,#ic2#:#{Get(ICON2)}#,#cod#:#{Get(CODE)}#,#des#:#{Get(DESCRIPTION)}#,#ops#:#{Get(OPTIONS)}#,#val#:#{Get(VALUE)}#,#typ#:#{Get(TYPE)}".Replace("{", "").Replace("}", "") + "}";
        }
        public int GetKidMenuItemCount()
        {
            return subItems.Count;
        }

        /// <summary>
        /// An item is accepted only if none of its children has children of its own and it has at
        /// most four children.
        /// </summary>
        public bool IsGoodItem()
        {
            foreach (var kidItem in subItems)
            {
                if (kidItem.GetKidMenuItemCount() > 0)
                {
                    return false;
                }
            }
            if (GetKidMenuItemCount() > 4)
            {
                return false;
            }
            return true;
        }

    }
}
