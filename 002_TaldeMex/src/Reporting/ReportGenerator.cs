namespace Reporting
{
	internal class ReportGenerator
	{
		protected global::System.Text.Encoding fileEncoding;

		protected global::System.IO.StreamWriter writer;

		protected global::System.IO.StreamReader reader;

		protected string DefaultInputName;

		protected string DefaultOutputName;

		private static global::Reporting.ReportGenerator instance;

		private bool ready;

		private string message;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetReady(bool value)
		{
			ready = value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsReady()
		{
			return ready;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetMessage(string value)
		{
			message = value;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetMessage()
		{
			return message;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::Reporting.ReportGenerator GetInstance()
		{
			// The shared instance is created on the first call and reused by every later call.
			if (instance == null)
			{
				instance = new global::Reporting.ReportGenerator();
			}
			return instance;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool GenerateReport()
		{
			string content = "";
			try
			{
				reader = new global::System.IO.StreamReader(global::Resources3.StringTable.GetString2(347586), fileEncoding);
				content = reader.ReadToEnd();
			}
			catch (global::System.SystemException)
			{
				if (reader != null)
				{
					reader.Close();
					reader.Dispose();
				}
			}
			if (reader != null)
			{
				reader.Close();
				reader.Dispose();
			}
			string path = global::Resources3.StringTable.GetString2(347626);
			global::System.Collections.Generic.List<string> placeholders = new global::System.Collections.Generic.List<string>
			{
				global::Resources3.StringTable.GetString2(77964)
			};
			global::System.Collections.Generic.List<string> replacements = new global::System.Collections.Generic.List<string>
			{
				global::Resources3.StringTable.GetString2(347660)
			};
			string report = content;
			for (int i = 0; i < placeholders.Count; i++)
			{
				// Placeholders and replacements are paired by index; any placeholder beyond the
				// end of the replacement list is skipped rather than throwing.
				if (i >= replacements.Count)
				{
					break;
				}
				// Each placeholder is matched only when wrapped on both sides by the same
				// delimiter string, so a bare occurrence of the key is left untouched.
				string token = global::Resources3.StringTable.GetString2(347686) + placeholders[i] + global::Resources3.StringTable.GetString2(347686);
				report = report.Replace(token, replacements[i]);
				// The output file is opened with append set to false, so every run overwrites the
				// previous report.
				writer = new global::System.IO.StreamWriter(path, false, fileEncoding);
			}
			writer.Write(report);
			writer.Flush();
			writer.Dispose();
			writer.Close();
			// The written file is handed to the shell, which opens it with whatever program is
			// associated with its type.
			global::System.Diagnostics.Process.Start(path);
			return true;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReportGenerator()
		{
			// One encoding is used for both reading the template and writing the report, keeping
			// characters consistent between them.
			fileEncoding = global::System.Text.Encoding.GetEncoding(global::Resources3.StringTable.GetString2(71922));
			DefaultInputName = global::Resources3.StringTable.GetString2(347692);
			DefaultOutputName = global::Resources3.StringTable.GetString2(347714);
		}
	}
}
