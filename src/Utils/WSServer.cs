/*
 * Tracks how many player and viewer connections are open, and holds the shared handlers. AddPlayer
 * and AddMoniter each admit only one connection and throw a SolrofenException carrying the main
 * handler when a second arrives. MinusPlayer and MinusMoniter release a slot, and ResetCount
 * clears both. Each counter has its own lock, so the check and the increment happen as one step.
 */
namespace Solrofen.Utils
{
    public class WSServer
    {
        static public Logger Log = null;

        static private object _plock = new object();
        static private int _pcnt = 0;
        static public int PCount { get { return WSServer._pcnt; } }
        static private object _mlock = new object();
        static private int _mcnt = 0;
        static public int MCount { get { return WSServer._mcnt; } }

        /// <summary>
        /// These start as null, and the getters below return whatever is stored here.
        /// </summary>
        protected static Handler _mouse = null;
        protected static Handler _gamepad = null;
        protected static Handler _keyboard = null;
        protected static Handler _screen = null;
        protected static Handler _main = null;

        public static Handler GetMouse() { return WSServer._mouse; }
        public static Handler GetGamepad() { return WSServer._gamepad; }
        public static Handler GetKeyboard() { return WSServer._keyboard; }
        public static Handler GetScreen() { return WSServer._screen; }
        public static Handler GetMainHandler() { return WSServer._main; }

        public static void AddPlayer()
        {
            lock (WSServer._plock)
            {
                if (WSServer._pcnt >= 1) // ONLY 1
                {
                    // _main is typed Handler, so the handler constructor is chosen, and
                    // SendMessage on this exception broadcasts to every connection.
                    throw new SolrofenException("Over Max Connections(P)", WSServer._main);
                }
                WSServer._pcnt++;
            }
        }

        public static void AddMoniter()
        {
            lock (WSServer._mlock)
            {
                if (WSServer._mcnt >= 1) // ONLY 1
                {
                    throw new SolrofenException("Over Max Connections(M)", WSServer._main);
                }
                WSServer._mcnt++;
            }
        }

        /// <summary>
        /// No lower bound is checked, so each call must pair with a successful AddPlayer. An extra
        /// call drops the count to -1, after which two players are admitted.
        /// </summary>
        public static void MinusPlayer()
        {
            lock (WSServer._plock)
            {
                WSServer._pcnt--;
            }
        }

        public static void MinusMoniter()
        {
            lock (WSServer._mlock)
            {
                WSServer._mcnt--;
            }
        }

        /// <summary>
        /// The two counters are zeroed under separate locks, one after the other, not as a single
        /// step.
        /// </summary>
        public static void ResetCount()
        {
            lock (WSServer._plock)
            {
                WSServer._pcnt = 0;
            }
            lock (WSServer._mlock)
            {
                WSServer._mcnt = 0;
            }
        }
    }
}
