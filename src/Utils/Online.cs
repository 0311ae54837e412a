/*
 * Holds fixed lookup keys and names as string constants, plus shared static state. GetPlusInfo
 * resets the shared Entity with Clean(true) and then sets Ready. Ready starts false, so it becomes
 * true only after that call.
 */
namespace Solrofen.Utils
{
    public class Online
    {
        public const string LASTEST_VERSION = "version";
        public const string PLUS_INFO = "plusinfo";
        public const string PLUSHTML_PC = "plushtml_pc";
        public const string PLUSHTML_MOBILE = "plushtml_mobile";
        public const string LICENSE = "license";
        public const string EXCEPTIOIN = "exceptioin";
        public const string PLUSIMG_PC = "plusimg_pc";
        public const string PLUSIMG_MOBILE = "plusimg_mobile";
        public const string PROJECT_NAME = "online-gamepad-solrofen-com";
        public const string CONFIG_PLUSINFO = "basic.gamepad.solrofen.com";
        public static bool Ready = false;
        public static Entity plus = new Entity();

        public static void GetPlusInfo()
        {
            plus.Clean(true);
            Ready = true;
        }
    }
}
