/*
 * Prefixes log text with a level tag and hands it to Write; the MethodBase overloads first add the
 * declaring type and method name. Write appends each line to the file, stamped with its time.
 */
using System.Reflection;

namespace Solrofen.Utils
{
	public class Logger
	{
		string _path = "";
		private object _lock = new object();
		public Logger(string path)
		{
			_path = path;
		}
		public Logger(string path, bool debug)
		{
			_path = path;
		}

		public void Info(string txt)
		{
			Write(" [I] " + txt);
		}

		public void Debug(string txt)
		{
			// Debug text is passed on only while Config.FullLogs is true.
			if (Config.FullLogs)
			{
				Write(" [D] " + txt);
			}

		}

		public void Warn(string txt)
		{
			Write(" [W] " + txt);
		}

		public void  Error(string txt)
		{
			Write(" [E] " + txt);
		}

        public void Info(MethodBase m, string txt)
        {
            // A call from method Load puts "<declaring type>.Load() >> " before the text, and Info
            // then adds " [I] " in front of that.
            Info(m.DeclaringType + "." + m.Name + "() >> " + txt);
        }

        public void Debug(MethodBase m, string txt)
        {
            Debug(m.DeclaringType + "." + m.Name + "() >> " + txt);
        }

        public void Warn(MethodBase m, string txt)
        {
            Warn(m.DeclaringType + "." + m.Name + "() >> " + txt);
        }

        public void Error(MethodBase m, string txt)
        {
            Error(m.DeclaringType + "." + m.Name + "() >> " + txt);
        }

        protected void Write(string txt)
		{
			lock (_lock)
			{
				SimpleFile.Append(_path, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + txt + "\r\n");
			}
		}

		public void Switch2NewFile()
		{
			
		}
	}
}
