// Stand-in for the vendor framework (Telvovio.General): exceptions, resource texts, logging and small helpers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Telvovio.General
{
	public class GException : Exception
	{
		public GException(string message) : base(message) { }
		public GException(int code, int textCode, params object[] args) : base(code + ": " + GResources.GetResourceText(textCode, args)) { }
		public GException(int code, int textCode, Exception inner) : base(code + ": " + GResources.GetResourceText(textCode, inner.Message), inner) { }

		/// <summary>Zpráva bez kódu chyby</summary>
		public string ShortMessage
		{
			get { int i = Message.IndexOf(": "); return i < 0 ? Message : Message.Substring(i + 2); }
		}
	}

	public class GNonFatalException : GException
	{
		public GNonFatalException(string message) : base(message) { }
		public GNonFatalException(int code, int textCode, params object[] args) : base(code, textCode, args) { }
		public GNonFatalException(int code, int textCode, Exception inner) : base(code, textCode, inner) { }
	}

	public class GArgumentNullException : GException
	{
		public GArgumentNullException(int code) : base(code + ": argument null") { }
		public GArgumentNullException(int code, string paramName) : base(code + ": " + paramName + " null") { }
	}

	public class GNullReferenceException : GException
	{
		public GNullReferenceException(int code) : base(code + ": null reference") { }
	}

	/// <summary>
	/// Texty zdrojů: texty dodavatele zde nejsou, text nese číslo zdroje a zformátované argumenty.
	/// </summary>
	public static class GResources
	{
		public static string GetResourceText(int id)
		{
			return "#" + id;
		}

		public static string GetResourceText(int id, params object[] args)
		{
			if (args == null || args.Length == 0)
				return GetResourceText(id);
			return GetResourceText(id) + " " + string.Join(" ", args.Select(a => Convert.ToString(a)));
		}
	}

	public interface IPasswordSecret
	{
		bool Exists { get; }
		string Secret { get; }
	}

	public interface IGObject
	{
	}

	public interface IGLogger
	{
		void Debug(string message);
		void Debug(string format, params object[] args);
		void Debug(GLogString message);
		void Debug(GLogString format, params object[] args);
	}

	public class GLogString
	{
		private readonly string m_sText;

		private GLogString(string text) { m_sText = text; }

		public static explicit operator GLogString(string text) { return new GLogString(text); }

		public override string ToString() { return m_sText; }
	}

	public static class GLogManager
	{
		private class GTraceLogger : IGLogger
		{
			private readonly string m_sName;

			public GTraceLogger(string name) { m_sName = name; }

			public void Debug(string message) { Trace.WriteLine(m_sName + ": " + message); }
			public void Debug(string format, params object[] args) { Debug(string.Format(format, args)); }
			public void Debug(GLogString message) { Debug(message.ToString()); }
			public void Debug(GLogString format, params object[] args) { Debug(format.ToString(), args); }
		}

		public static IGLogger CurrentClassLogger()
		{
			return new GTraceLogger(new StackFrame(1).GetMethod().DeclaringType.Name);
		}
	}

	public static class GCommon
	{
		public static string GetLocalIPAddress()
		{
			IPAddress adresa = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
			return (adresa ?? IPAddress.Loopback).ToString();
		}
	}

	/// <summary>Dočasné soubory procesu, smazané při jeho konci.</summary>
	public static class GTempFiles
	{
		private static readonly List<string> s_oSoubory = new List<string>();

		static GTempFiles()
		{
			AppDomain.CurrentDomain.ProcessExit += (s, e) => s_oSoubory.ForEach(f => File.Delete(f));
		}

		public static string GetTempDirectory()
		{
			return Path.GetTempPath();
		}

		public static string CreateRegisteredTempFile(string directory, string extension)
		{
			string soubor = Path.Combine(directory, Guid.NewGuid().ToString("N") + "." + extension.TrimStart('.'));
			File.Create(soubor).Dispose();
			lock (s_oSoubory)
				s_oSoubory.Add(soubor);
			return soubor;
		}
	}

	public static class GStringExtensions
	{
		public static string Right(this string value, int count)
		{
			return count >= value.Length ? value : value.Substring(value.Length - count);
		}
	}
}
