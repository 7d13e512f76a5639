// Stand-in for the maker's Z-Wave HAL (Pridevex.ZWave.ZWaveHAL): the log (MessageLogged for the Log view, plus a log file per port and day) and the exception sink.
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Pridevex.ZWave.ZWaveHAL
{
	public class LogMessageEventArgs : EventArgs
	{
		public LogMessageEventArgs(string message, bool isFailure, DateTime time)
		{
			Message = message;
			IsFailure = isFailure;
			Time = time;
		}

		public string Message { get; private set; }
		public bool IsFailure { get; private set; }
		public DateTime Time { get; private set; }
	}

	public class LogManager
	{
		private readonly object mLock = new object();
		private StreamWriter mWriter;

		/// <summary>Raised for every message logged.</summary>
		public event EventHandler<LogMessageEventArgs> MessageLogged;

		public void LogMessage(string message)
		{
			Log(message, false);
		}

		public void LogOperationFailure(string message)
		{
			Log(message, true);
		}

		/// <summary>Opens (appends to) &lt;userDataPath&gt;/Logs/&lt;port&gt;_&lt;yyyyMMdd&gt;.log; later messages are written to it.</summary>
		public void CreateLogFile(string serialPort, string appDataPath, string userDataPath)
		{
			StringBuilder port = new StringBuilder();
			foreach (char c in serialPort ?? "")
			{
				port.Append(char.IsLetterOrDigit(c) || c == '-' || c == '.' ? c : '_');
			}
			string name = port.ToString().Trim('_');
			string folder = Path.Combine(string.IsNullOrEmpty(userDataPath) ? appDataPath : userDataPath, "Logs");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, string.Format("{0}_{1:yyyyMMdd}.log", name.Length > 0 ? name : "NoPort", DateTime.Now));
			lock (mLock)
			{
				CloseLogFile();
				mWriter = new StreamWriter(path, true, Encoding.UTF8);
				mWriter.AutoFlush = true;
			}
		}

		public void CloseLogFile()
		{
			lock (mLock)
			{
				if (mWriter != null)
				{
					mWriter.Dispose();
					mWriter = null;
				}
			}
		}

		private void Log(string message, bool isFailure)
		{
			LogMessageEventArgs args = new LogMessageEventArgs(message, isFailure, DateTime.Now);
			lock (mLock)
			{
				if (mWriter != null)
				{
					mWriter.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", args.Time, isFailure ? "FAILED: " : "", message);
				}
			}
			EventHandler<LogMessageEventArgs> handler = MessageLogged;
			if (handler != null)
			{
				handler(this, args);
			}
		}
	}

	public class ExceptionManager
	{
		private readonly LogManager mLogManager;

		public ExceptionManager(LogManager logManager)
		{
			mLogManager = logManager;
		}

		/// <summary>Logs the exception (the inner one of a failed DynamicInvoke) as a failure.</summary>
		public void RegisterException(Exception ex)
		{
			while (ex is TargetInvocationException && ex.InnerException != null)
			{
				ex = ex.InnerException;
			}
			mLogManager.LogOperationFailure(string.Format("{0}: {1}", ex.GetType().Name, ex.Message));
		}
	}
}
