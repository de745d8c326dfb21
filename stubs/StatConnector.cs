// Stand-in for the StatConnector (D)COM server that connects the program to R, which can't be had here.
// It offers only the members RProjectCom calls and hands the work on to a real R process
// (`R --vanilla --slave`), converting R's results back to numbers, strings, logicals, vectors and matrices.
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.Text;

namespace StatConnectorCommonLib
{
	public enum InformationType { SCI_ServerDescription }

	/// <summary>
	/// Receives the console output of R.
	/// </summary>
	public interface IStatConnectorCharacterDevice
	{
		void Write(string text);
	}
}

namespace StatConnLogDev
{
	/// <summary>
	/// Keeps R's console output as text.
	/// </summary>
	public class StringLogDeviceClass : StatConnectorCommonLib.IStatConnectorCharacterDevice
	{
		public StringBuilder Text = new StringBuilder();

		public void Write(string text)
		{
			Text.Append(text).Append('\n');
		}

		public void Clear()
		{
			Text.Length = 0;
		}
	}
}

namespace STATCONNECTORSRVLib
{
	using StatConnectorCommonLib;

	public interface StatConnector
	{
		void Init(string server);
		void SetCharacterOutputDevice(IStatConnectorCharacterDevice device);
		string GetServerInformation(InformationType type);
		object Evaluate(string expression);
		void EvaluateNoReturn(string expression);
		string GetErrorText();
		void Close();
	}

	public class StatConnectorClass : StatConnector
	{
		const string Begin = "\u0001BEGIN", End = "\u0001END";
		// Runs one expression in R and prints its result between the markers: a type line
		// (N numbers, L logicals, S strings, U nothing, E error), the dimensions, then one value a line.
		const string Runner = ".sc <- function(.cmd, .ret) { r <- tryCatch(list(v = eval(parse(text = .cmd), .GlobalEnv)), "
			+ "error = function(e) list(e = conditionMessage(e))); cat('\\n\\001BEGIN\\n'); "
			+ "if (!is.null(r$e)) cat('E', gsub('\\n', ' ', r$e), sep = '\\n') else { v <- r$v; "
			+ "if (!.ret || is.null(v)) cat('U\\n') else { t <- if (is.numeric(v)) 'N' else if (is.logical(v)) 'L' else 'S'; "
			+ "cat(t, paste(if (is.null(dim(v))) length(v) else dim(v), collapse = ' '), sep = '\\n'); "
			+ "if (length(v)) cat(if (t == 'N') sprintf('%.17g', v) else gsub('\\n', ' ', as.character(v)), sep = '\\n') } }; "
			+ "cat('\\001END\\n'); flush(stdout()) }";

		Process r;
		IStatConnectorCharacterDevice device;
		string errorText = "";

		public void Init(string server)
		{
			ProcessStartInfo psi = new ProcessStartInfo(server, "--vanilla --slave --no-readline");
			psi.UseShellExecute = false;
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			r = Process.Start(psi);
			r.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) { };
			r.BeginErrorReadLine();
			r.StandardInput.WriteLine(Runner);
			run("1", true);
		}

		public void SetCharacterOutputDevice(IStatConnectorCharacterDevice device)
		{
			this.device = device;
		}

		public string GetServerInformation(InformationType type)
		{
			return (string)Evaluate("R.version.string");
		}

		public object Evaluate(string expression)
		{
			return run(expression, true);
		}

		public void EvaluateNoReturn(string expression)
		{
			run(expression, false);
		}

		public string GetErrorText()
		{
			return errorText;
		}

		public void Close()
		{
			if (r == null)
				return;
			try
			{
				r.StandardInput.WriteLine("q('no')");
				if (!r.WaitForExit(5000))
					r.Kill();
			}
			catch (Exception)
			{
			}
			r = null;
		}

		object run(string expression, bool ret)
		{
			if (r == null || r.HasExited)
				throw new InvalidOperationException("R is not running");
			string quoted = expression.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "");
			r.StandardInput.WriteLine(".sc(\"" + quoted + "\", " + (ret ? "TRUE" : "FALSE") + ")");
			string line;
			while ((line = r.StandardOutput.ReadLine()) != Begin)
			{
				if (line == null)
					throw new InvalidOperationException("R has ended");
				if (device != null && line.Length > 0)
					device.Write(line);
			}
			ArrayList lines = new ArrayList();
			while ((line = r.StandardOutput.ReadLine()) != End)
				lines.Add(line);
			string type = (string)lines[0];
			if (type == "E")
			{
				errorText = (string)lines[1];
				throw new InvalidOperationException(errorText);
			}
			if (type == "U")
				return null;
			string[] dims = ((string)lines[1]).Split(' ');
			int n = lines.Count - 2;
			Array values = type == "N" ? (Array)new double[n] : type == "L" ? (Array)new bool[n] : new string[n];
			for (int i = 0; i < n; i++)
			{
				string v = (string)lines[i + 2];
				if (type == "N")
					values.SetValue(v == "NA" ? double.NaN : double.Parse(v, CultureInfo.InvariantCulture), i);
				else if (type == "L")
					values.SetValue(v == "TRUE", i);
				else
					values.SetValue(v, i);
			}
			if (dims.Length == 2)
			{
				int rows = int.Parse(dims[0]), cols = int.Parse(dims[1]);
				Array m = Array.CreateInstance(values.GetType().GetElementType(), rows, cols);
				for (int i = 0; i < n; i++)
					m.SetValue(values.GetValue(i), i % rows, i / rows);
				return m;
			}
			return n == 1 ? values.GetValue(0) : values;
		}
	}
}
