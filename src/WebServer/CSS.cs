/*
 * Holds named style presets for the controller's buttons, menu buttons, message boxes and option
 * sets, each kept as a verbatim text fragment of comma-separated key: value pairs rather than as
 * C# objects. Enabled and disabled variants share their sizes and differ in the enabled flag and
 * in which colour identifiers they name. The colour values are bare identifiers such as
 * ENABLED_BUTTON_COLOR, so a fragment only makes sense once it is placed into script text where
 * those names are defined. The C# side never parses or checks any of this text.
 */
namespace Solrofen.WebServer
{
    /// <summary>
    /// Only public constants and no state, so the class is never used through an instance.
    /// </summary>
    public class CSS
    {
        /// <summary>
        /// Each fragment begins with a name entry in single quotes and ends with a trailing comma,
        /// so the text has to sit inside an object literal with more entries or a closing brace
        /// after it. The leading spaces are part of the string. Menu buttons are 250 by 60 with
        /// corner radius 1 and font size 18.
        /// </summary>
        public const string MenuButtonEnabledStyle = @"  name: 'menubuttonenabledstyle',
                enabled: true,
                border: 0,
                bordercolor: ENABLED_BORDER_COLOR,
                btncolor: ENABLED_BUTTON_COLOR,
                btnpressedcolor: ENABLED_BUTTON_COLOR_MOVEON,
                opacity: 0.5,
                width: 250,
                height: 60,
                cornerradius: 1,
                fntcolor: ENABLED_FONT_COLOR,
                fntpressedcolor: ENABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                xbtn: false,
                longpress:0,
                icon: false,
                iconw: 0,
                iconh: 0,";

        /// <summary>
        /// Same geometry as the enabled menu preset; only enabled becomes false, and every colour
        /// identifier switches from the ENABLED_ prefix to the DISABLED_ prefix.
        /// </summary>
        public const string MenuButtonDisabledStyle = @"  name: 'menubuttondisabledstyle',
                enabled: false,
                border: 0,
                bordercolor: DISABLED_BORDER_COLOR,
                btncolor: DISABLED_BUTTON_COLOR,
                btnpressedcolor: DISABLED_BUTTON_COLOR_MOVEON,
                opacity: 0.5,
                width: 250,
                height: 60,
                cornerradius: 1,
                fntcolor: DISABLED_FONT_COLOR,
                fntpressedcolor: DISABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                xbtn: false,
                longpress:0,
                icon: false,
                iconw: 0,
                iconh: 0,";

        /// <summary>
        /// Copies the plain enabled menu button preset but sets icon to true with a 32 by 32 icon
        /// area inside the same 250 by 60 button.
        /// </summary>
        public const string IconMenuButtonEnabledStyle = @"  name: 'iconmenubuttonenabledstyle',
                enabled: true,
                border: 0,
                bordercolor: ENABLED_BORDER_COLOR,
                btncolor: ENABLED_BUTTON_COLOR,
                btnpressedcolor: ENABLED_BUTTON_COLOR_MOVEON,
                opacity: 0.5,
                width: 250,
                height: 60,
                cornerradius: 1,
                fntcolor: ENABLED_FONT_COLOR,
                fntpressedcolor: ENABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                xbtn: false,
                longpress:0,
                icon: true,
                iconw: 32,
                iconh: 32,";

        /// <summary>
        /// Disabled counterpart of the icon menu button: same 32 by 32 icon and same size, with
        /// enabled false and DISABLED_ colours.
        /// </summary>
        public const string IconMenuButtonDisabledStyle = @"  name: 'iconmenubuttondisabledstyle',
                enabled: false,
                border: 0,
                bordercolor: DISABLED_BORDER_COLOR,
                btncolor: DISABLED_BUTTON_COLOR,
                btnpressedcolor: DISABLED_BUTTON_COLOR_MOVEON,
                opacity: 0.5,
                width: 250,
                height: 60,
                cornerradius: 1,
                fntcolor: DISABLED_FONT_COLOR,
                fntpressedcolor: DISABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                xbtn: false,
                longpress:0,
                icon: true,
                iconw: 32,
                iconh: 32,";


        /// <summary>
        /// Smaller general button, 100 by 30 with corner radius 5 and font size 17. The //2 after
        /// border:0 is inside the string, so it reaches the output as text; read as JavaScript it
        /// is a line comment, which leaves border at 0.
        /// </summary>
        public const string ButtonEnabledStyle = @"  name: 'buttonenabledstyle',
                enabled:true,
                border:0,//2,
                bordercolor:ENABLED_BORDER_COLOR,
                btncolor:ENABLED_BUTTON_COLOR,
                btnpressedcolor:ENABLED_BUTTON_COLOR_MOVEON ,
                opacity:0.5,
                width:100,
                height:30,
                cornerradius:5,
                fntcolor:ENABLED_FONT_COLOR,
                fntpressedcolor:ENABLED_FONT_COLOR_MOVEON ,
                fntsize: 17,
                xbtn: false,
                longpress:0,
                icon:false,
                iconw: 0,
                iconh: 0,";

        /// <summary>
        /// Unlike its enabled partner, this disabled button keeps a border of 2, so the two states
        /// differ in outline as well as in colour.
        /// </summary>
        public const string ButtonDisabledStyle = @"  name: 'buttondisabledstyle',
                enabled:false,
                border:2,
                bordercolor:DISABLED_BORDER_COLOR,
                btncolor:DISABLED_BUTTON_COLOR,
                btnpressedcolor:DISABLED_BUTTON_COLOR_MOVEON,
                opacity:0.5,
                width:100,
                height:30,
                cornerradius:5,
                fntcolor:DISABLED_FONT_COLOR,
                fntpressedcolor:DISABLED_FONT_COLOR_MOVEON,
                fntsize: 17,
                xbtn: false,
                longpress:0,
                icon:false,
                iconw: 0,
                iconh: 0,";

        /// <summary>
        /// Icon buttons are taller than plain buttons, 45 instead of 30, with border 1, font size
        /// 15 and a 32 by 32 icon.
        /// </summary>
        public const string IconButtonEnabledStyle = @"  name: 'iconbuttonenabledstyle',
                enabled:true,
                border:1,
                bordercolor: ENABLED_BORDER_COLOR,
                btncolor: ENABLED_BUTTON_COLOR,
                btnpressedcolor: ENABLED_BUTTON_COLOR_MOVEON,
                opacity:0.5,
                width:100,
                height:45,
                cornerradius:5,
                fntcolor: ENABLED_FONT_COLOR,
                fntpressedcolor: ENABLED_FONT_COLOR_MOVEON,
                fntsize: 15,
                xbtn: false,
                longpress:0,
                icon:true,
                iconw:32,
                iconh:32,";

        /// <summary>
        /// Matches the enabled icon button in every size; only the enabled flag and the colour
        /// prefix differ.
        /// </summary>
        public const string IconButtonDisabledStyle = @"  name: 'iconbuttondisabledstyle',
                enabled:false,
                border:1,
                bordercolor: DISABLED_BORDER_COLOR,
                btncolor: DISABLED_BUTTON_COLOR,
                btnpressedcolor: DISABLED_BUTTON_COLOR_MOVEON,
                opacity:0.5,
                width:100,
                height:45,
                cornerradius:5,
                fntcolor: DISABLED_FONT_COLOR,
                fntpressedcolor: DISABLED_FONT_COLOR_MOVEON,
                fntsize: 15,
                xbtn: false,
                longpress:0,
                icon:true,
                iconw:32,
                iconh:32,";

        /// <summary>
        /// Message box preset with a shadowed panel, a title bar of height 40 and a message font of
        /// 20. Here iconw and iconh are 0 and txtlen is 100, while the text message preset sets a
        /// 32 by 32 icon and a txtlen of 200.
        /// </summary>
        public const string ImageMessageStyle = @"  name: 'imagemessagestyle',
                panelcolor: PANEL_COLOR,
                panelshadow:5,
                panelshadowcolor: SHADOW_COLOR,
                titlecolor: TITLE_COLOR,
                titletxtcolor: ENABLED_FONT_COLOR,
                titlefnt: 17,
                titleheight: 40,
                iconw: 0,
                iconh: 0,
                messagetxtcolor: ENABLED_FONT_COLOR,
                messagefnt: 20,
                fntcolor: ENABLED_FONT_COLOR,
                fntsize: 18,
                txtlen: 100,";

        /// <summary>
        /// Shares its panel, shadow, title and font values with the image message preset; it
        /// differs only in the 32 by 32 icon and in the txtlen of 200.
        /// </summary>
        public const string TextMessageStyle = @"  name: 'textmessagestyle',
                panelcolor: PANEL_COLOR,
                panelshadow: 5,
                panelshadowcolor: SHADOW_COLOR,
                titlecolor: TITLE_COLOR,
                titletxtcolor: ENABLED_FONT_COLOR,
                titlefnt: 17,
                titleheight: 40,
                messagetxtcolor: ENABLED_FONT_COLOR,
                messagefnt: 20,
                iconw: 32,
                iconh: 32,
                fntcolor: ENABLED_FONT_COLOR,
                fntsize: 18,
                txtlen: 200,";

        /// <summary>
        /// Carries no enabled flag, border or icon entries, only panel colour, a 250 by 60 size,
        /// button and font colours, and a separate optionsfntsize of 15. Its name entry is
        /// 'optionsetbuttontype', unlike the 'style' ending that every other preset uses.
        /// </summary>
        public const string OptionSetButtonStyle = @"  name: 'optionsetbuttontype',
                panelcolor: PANEL_COLOR,
                width: 250,
                height: 60,
                opacity:0.5,
                btncolor: ENABLED_BUTTON_COLOR,
                btnpressedcolor: ENABLED_BUTTON_COLOR_MOVEON,
                fntcolor: ENABLED_FONT_COLOR,
                fntpressedcolor: ENABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                optionsfntsize:15,";
    }
}
