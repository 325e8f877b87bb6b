/*
 * Catches unhandled exceptions for the whole client, turns each into a text report, lets the user
 * send it to a bug server over HTTP, and then either restarts the program or exits with code 1.
 * Register hooks the Windows Forms thread-exception event and the application domain's
 * unhandled-exception event, and both route to HandleException. The report joins a one-line
 * summary (type, error code, first useful stack frame, program version) with a details block
 * (trimmed stack trace, public properties of each exception in the inner chain, selected template
 * and active wizard steps). Failures while sending are shown to the user rather than rethrown.
 */
using System;
using System.IO;
using System.Net;
using System.Configuration;
using System.Text;
using System.Web;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using System.Text.RegularExpressions;
using System.Security.Policy;
using System.Deployment.Application;
using System.Security.Permissions;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Client
{
	public static class UnhandledExceptionHandler
	{
		// Read from the CrashReportUrl setting in the program's configuration file.
		static readonly string FogBugzUrl = ConfigurationManager.AppSettings["CrashReportUrl"] ?? "http://127.0.0.1:8765/scoutSubmit.asp";

		/// <summary>
		/// Fixed values sent with every report; the project name also titles every message box
		/// shown here.
		/// </summary>
		const string FogBugzUserName = "Crash Reporter";
		const string FogBugzProject = "Kennel Keeper";
		const string FogBugzArea = "Crash Reports";
		const string VersionNumberFormat = "{0}.{1}.{2}.{3}";
		const string DefaultMessage = "Thank you. Your error report was submitted successfully.";

		/// <summary>
		/// Exceptions on the Windows Forms UI thread arrive through ThreadException, others through
		/// the domain event.
		/// </summary>
		public static void Register()
		{
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
		}

		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			HandleException(e.ExceptionObject);
		}

		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			HandleException(e.Exception);
		}

		static void HandleException(object exception)
		{
			// The domain event passes an object that need not be an Exception; such a value gets a
			// description naming its type, or <null>, and no summary or version.
			Exception ex = exception as Exception;
			string description;
			string details = string.Empty;
			if (ex == null)
			{
				string ty;
				if (exception == null)
				{
					ty = "<null>";
				}
				else
				{
					ty = exception.GetType().FullName;
					details = exception.ToString();
				}
				description = "Non-Exception UnhandledException type: " + ty;
			}
			else
			{
				description = GetExceptionSummary(ex);
				details = GetExceptionDetails(ex);
			}

			UnhandledExceptionScreen ueReportScreen = new UnhandledExceptionScreen();
			// The user sees the full report text first; only a Yes result sends it, any other
			// result goes straight to the restart question.
			ueReportScreen.ErrorReportText = "Description: " + description + Environment.NewLine + Environment.NewLine + "Details:" + Environment.NewLine + details;
			if (ueReportScreen.ShowDialog() == DialogResult.Yes)
			{
				if (!string.IsNullOrEmpty(ueReportScreen.AdditionalInformation))
				{
					// A blank line separates existing details from the user's text only when there
					// are details, so the report never starts with blank lines.
					if (!string.IsNullOrEmpty(details))
					{
						details += Environment.NewLine + Environment.NewLine;
					}
					details += "Customer-supplied Details:" + Environment.NewLine + ueReportScreen.AdditionalInformation;
				}

				// Any failure while sending, including an Error reply parsed from the server, is
				// caught here and shown with its message instead of escaping the handler.
				try
				{
					MessageBox.Show(
						SubmitExceptionReportToFogBugz(
							description,
							details,
							ueReportScreen.EmailAddress,
							DefaultMessage),
						FogBugzProject,
						MessageBoxButtons.OK,
						MessageBoxIcon.Asterisk);
				}
				catch (Exception eReportException)
				{
					MessageBox.Show(
						"Unfortunately, your error report could not be sent (" +
						eReportException.Message + ").",
						FogBugzProject,
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);
				}
			}

			// Asked whether or not a report was sent; declining, or a restart that throws
			// NotSupportedException, ends in Environment.Exit(1).
			if (MessageBox.Show(
				"Would you like Kennel Keeper to restart itself?",
				FogBugzProject,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				try
				{
					Restart();
					return;
				}
				catch (NotSupportedException)
				{
					// A program that cannot restart itself, such as a click-once install, exits
					// below instead.
				}
			}
			Environment.Exit(1);
		}

		static string SubmitExceptionReportToFogBugz(
			string description,
			string extraInformation,
			string customerEmail,
			string defaultMessage)
		{
			// Set inside the delegate passed to the sending dialog; stays empty unless that
			// delegate runs to completion.
			string result = string.Empty;

			UnhandledExceptionSendErrorReportScreen.ShowDialog(delegate
			{
				WebClient client = new WebClient();

				// Description is always sent; Extra and Email are added only when non-empty,
				// followed by the fixed fields.
				client.QueryString.Add("Description", HttpUtility.UrlEncode(description));
				if (extraInformation != null && extraInformation.Length > 0)
				{
					client.QueryString.Add("Extra", HttpUtility.UrlEncode(extraInformation));
				}

				if (customerEmail != null && customerEmail.Length > 0)
				{
					client.QueryString.Add("Email", HttpUtility.UrlEncode(customerEmail));
				}

				client.QueryString.Add("ScoutUserName", HttpUtility.UrlEncode(FogBugzUserName));
				client.QueryString.Add("ScoutProject", HttpUtility.UrlEncode(FogBugzProject));
				client.QueryString.Add("ScoutArea", HttpUtility.UrlEncode(FogBugzArea));
				client.QueryString.Add("ForceNewBug", "0");

				// The report travels as query-string parameters on a request to the configured
				// URL, and the reply body is decoded as UTF-8.
				byte[] response = client.DownloadData(FogBugzUrl);
				string resultString = Encoding.UTF8.GetString(response);

				resultString = ParseFogBugzResult(resultString);

				// An empty success message, as in <Success></Success>, is replaced by the caller's
				// default text.
				result = (resultString == "") ? defaultMessage : resultString;
			});

			return result;
		}

		/// <summary>
		/// Success is checked before Error; any other reply throws, so the caller shows an
		/// unreadable-reply message. &lt;Success&gt;Report filed&lt;/Success&gt; returns "Report
		/// filed", while &lt;Error&gt;Bad project&lt;/Error&gt; throws with "Bad project". Because
		/// '.' does not cross line breaks, a tag split over lines is not matched.
		/// </summary>
		static string ParseFogBugzResult(string result)
		{
			Match match = Regex.Match(result, "<Success>(?<message>.*)</Success>", RegexOptions.IgnoreCase);
			if (match.Success)
			{
				return match.Groups["message"].Value;
			}

			match = Regex.Match(result, "<Error>(?<message>.*)</Error>", RegexOptions.IgnoreCase);
			if (match.Success)
			{
				throw new InvalidOperationException(match.Groups["message"].Value);
			}

			throw new InvalidOperationException("The result received from the bug server could not be processed.");
		}

		static string GetExceptionSummary(Exception ex)
		{
			if (ex == null)
			{
				throw new ArgumentNullException("ex");
			}

			StringBuilder summary = new StringBuilder();
			summary.Append(ex.GetType().Name);

			// Get specfic properties
			Regex propertyRegex = new Regex("^(ErrorCode|HResult)$", RegexOptions.IgnoreCase);
			// Only readable, non-indexed public properties named ErrorCode or HResult, in any
			// letter case, are appended as Name=value.
			foreach (PropertyInfo property in ex.GetType().GetProperties())
			{
				if (propertyRegex.Match(property.Name).Success &&
					property.CanRead &&
					property.GetIndexParameters().Length == 0)
				{
					object value = property.GetValue(ex, new object[] { });
					if (value != null)
					{
						string stringValue = value.ToString();
						if (stringValue != value.GetType().FullName)  // Some exceptions return their full type name for a null message
						{
							summary.AppendFormat(" {0}={1}", property.Name, stringValue);
						}
					}
				}
			}

			// Get trace info
			Regex methodRegex = new Regex(@"at\s+.+\.(?<methodname>[^)]+)\(.*\)\s+in\s+.+\\(?<filename>[^:\\]+):line\s+(?<linenumber>[0-9]+)", RegexOptions.IgnoreCase);
			bool foundMethod = false;
			if (ex.StackTrace != null)
			{
				foreach (string stackTraceLine in ex.StackTrace.Split('\n', '\r'))
				{
					Match match = methodRegex.Match(stackTraceLine);
					if (match.Success)
					{
						summary.AppendFormat(
							" ({0}:{1}:{2})",
							match.Groups["filename"].Value,
							match.Groups["methodname"].Value,
							match.Groups["linenumber"].Value);
						foundMethod = true;
						break;
					}
				}
			}

			// Fallback: the first frame whose qualified method name does not begin with "System."
			// (any case), written as e.g. (N.Form1.Load); if none qualifies, no location is added.
			if (!foundMethod)
			{
				Regex methodRegwithoutFilenameAndLineNum = new Regex(@"at\s+(?<methodname>[^(]+)\(.*\)", RegexOptions.IgnoreCase);
				if (ex.StackTrace != null)
				{
					foreach (string stackTraceLine in ex.StackTrace.Split('\n', '\r'))
					{
						Match match = methodRegwithoutFilenameAndLineNum.Match(stackTraceLine);
						if (match.Success &&
							!match.Groups["methodname"].Value.ToUpper().StartsWith("SYSTEM."))
						{
							summary.AppendFormat(
								" ({0})",
								match.Groups["methodname"].Value);
							foundMethod = true;
							break;
						}
					}
				}
			}

			// Get product version
			Assembly executingEntryAssembly = Assembly.GetEntryAssembly();
			// With no entry assembly or version the V part is left out; otherwise all four version
			// parts are written.
			if (executingEntryAssembly != null)
			{
				AssemblyName assemblyName = executingEntryAssembly.GetName();
				if (assemblyName != null && assemblyName.Version != null)
				{
					string version = string.Format(
						VersionNumberFormat,
						assemblyName.Version.Major,
						assemblyName.Version.Minor,
						assemblyName.Version.Build,
						assemblyName.Version.Revision);
					summary.AppendFormat(" V{0}", version);
				}
			}

			// Done
			return summary.ToString();
		}

		/// <summary>
		/// Writes the outer exception's stack trace once, then walks the InnerException chain
		/// writing each exception's public properties except StackTrace, Source and TargetSite.
		/// Message and InnerException are among those written, and integer values also appear in
		/// hex, e.g. Count=255 (0xFF).
		/// </summary>
		static string GetExceptionDetails(Exception ex)
		{
			if (ex == null)
			{
				throw new ArgumentNullException("ex");
			}

			StringBuilder details = new StringBuilder();
			details.AppendLine("Stacktrace:");
			string stackTrace = ex.StackTrace;
			foreach (string stackTraceLine in stackTrace.Split('\n', '\r'))
			{
				if (stackTraceLine != null && stackTraceLine.Length > 0)
				{
					details.AppendFormat("{0}" + Environment.NewLine, stackTraceLine.Trim());
				}
			}
			details.Append(Environment.NewLine);

			Regex propertyRegex = new Regex("^(StackTrace|Source|TargetSite)$", RegexOptions.IgnoreCase);
			while (ex != null)
			{
				bool anyExceptionPropertySet = false;
				foreach (PropertyInfo property in ex.GetType().GetProperties())
				{
					if (!propertyRegex.Match(property.Name).Success)
					{
						object value = property.GetValue(ex, new object[] { });
						if (value != null)
						{
							if (IsInteger(value))
							{
								details.AppendFormat("{0}={1} (0x{1:X})" + Environment.NewLine, property.Name, value);
							}
							else
							{
								details.AppendFormat("{0}={1}" + Environment.NewLine, property.Name, value);
							}
							anyExceptionPropertySet = true;
						}
					}
				}
				// A blank line separates one exception's block from the next only when this one
				// wrote something and another follows.
				if (ex.InnerException != null)
				{
					if (anyExceptionPropertySet)
					{
						details.Append(Environment.NewLine);
					}
				}
				ex = ex.InnerException;
			}

			// Add context details
			details.AppendLine();
			// GetContextDetails catches its own exceptions, so this step still returns the details
			// gathered so far.
			details.AppendLine(GetContextDetails());

			return details.ToString();
		}

		/// <summary>
		/// Reports the selected template's type and, for each active wizard, the chain down to its
		/// current step; any exception while reading this state becomes a one-line message instead
		/// of stopping the report.
		/// </summary>
		static string GetContextDetails()
		{
			try
			{
				StringBuilder text = new StringBuilder();
				if (DataStore.WebSiteSettings.SelectedTemplate.Child == null)
				{
					text.AppendLine("Selected Template: None");
				}
				else
				{
					ITemplate currTemplate = ApplicationController.GetTemplateForTemplateData(DataStore.WebSiteSettings.SelectedTemplate.Child);
					text.AppendLine("Selected Template: " + currTemplate.GetType().FullName);
				}

				text.AppendLine();
				var wizards = ApplicationController.WizardController.Wizards;
				if (wizards.Count == 0)
				{
					text.AppendLine("Active Wizards: None");
				}
				else
				{
					text.AppendLine("Active Wizards: ");

					int currCount = 1;
					foreach (IWizard wizard in wizards)
					{
						GetWizardDetails(text, wizard);

						// Puts a blank line between wizards but none after the last one.
						if (currCount != wizards.Count)
						{
							text.AppendLine();
							currCount++;
						}
					}
				}

				return text.ToString();
			}
			catch (Exception e)
			{
				return "Unable to retrieve context due to exception: " + e.Message;
			}
		}

		/// <summary>
		/// Recurses through each parent wizard's ActiveChild, writing one tab-indented type name
		/// per level, and ends with the leaf wizard's active step type.
		/// </summary>
		static void GetWizardDetails(StringBuilder sb, IWizard wizard)
		{
			sb.AppendLine("\t" + wizard.GetType().FullName);

			IParentWizard pw = wizard as IParentWizard;
			if (pw != null)
			{
				GetWizardDetails(sb, pw.ActiveChild);
				return;
			}

			ILeafWizard lw = wizard as ILeafWizard;
			sb.AppendLine("\t" + lw.ActiveStep.GetType().FullName);
		}

		static bool IsInteger(object x)
		{
			try
			{
				// Any value that Convert.ToInt32 accepts counts as an integer, including numeric
				// strings, but not a floating-point or decimal value, which the {1:X} format
				// refuses.
				Convert.ToInt32(x);
				return !(x is float || x is double || x is decimal);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Relaunches the program and ends this process with exit code 1; it throws
		/// NotSupportedException when there is no entry assembly or the program is a ClickOnce
		/// network deployment, which HandleException turns into a plain exit.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		static void Restart()
		{
			if (Assembly.GetEntryAssembly() == null)
			{
				throw new NotSupportedException("RestartNotSupported");
			}

			bool restarting = false;
			Process thisProcess = Process.GetCurrentProcess();
			// When hosted by ieexec.exe, and that module is the copy in the framework folder, the
			// program is started again with the launch URL kept in the domain data, if any, and
			// this process exits.
			if (string.Equals(thisProcess.MainModule.ModuleName, "ieexec.exe", StringComparison.OrdinalIgnoreCase))
			{
				// Get the Framework folder
				string frameworkFolder = string.Empty;
				// Reading the framework path needs file I/O permission; the assert is reverted in
				// finally so it lasts only for this lookup.
				new FileIOPermission(PermissionState.Unrestricted).Assert();
				try
				{
					frameworkFolder = Path.GetDirectoryName(typeof(object).Module.FullyQualifiedName);
				}
				finally
				{
					System.Security.CodeAccessPermission.RevertAssert();
				}
				if (string.Equals(frameworkFolder + "\\ieexec.exe", thisProcess.MainModule.FileName, StringComparison.OrdinalIgnoreCase))
				{
					restarting = true;
					string launchUrl = AppDomain.CurrentDomain.GetData("APP_LAUNCH_URL") as string;
					if (launchUrl != null)
					{
						Process.Start(thisProcess.MainModule.FileName, launchUrl);
					}
					Environment.Exit(1);
				}
			}

			if (!restarting)
			{
				// Cannot restart a clickonce app
				if (ApplicationDeployment.IsNetworkDeployed)
				{
					throw new NotSupportedException("Cannot restart click once applications.");
				}

				// Check if any arguments were supplied
				string[] argList = Environment.GetCommandLineArgs();
				// Element 0 is the program itself and is skipped; every other argument is quoted
				// and joined by spaces, with no trailing space after the last. Arguments a and b c
				// become "a" "b c".
				StringBuilder commandLineArgs = new StringBuilder((argList.Length - 1) * 16);
				for (int i = 1; i < argList.Length - 1; i++)
				{
					// Wrap each with quotes
					commandLineArgs.Append('"');
					commandLineArgs.Append(argList[i]);
					commandLineArgs.Append("\" ");
				}

				if (argList.Length > 1)
				{
					commandLineArgs.Append('"');
					commandLineArgs.Append(argList[argList.Length - 1]);
					commandLineArgs.Append('"');
				}

				// Execute the new process
				ProcessStartInfo startInfo = Process.GetCurrentProcess().StartInfo;
				// Reuses the current process's StartInfo pointed at this executable; arguments are
				// set only if any were collected.
				startInfo.FileName = Application.ExecutablePath;
				if (commandLineArgs.Length > 0)
				{
					startInfo.Arguments = commandLineArgs.ToString();
				}

				Process.Start(startInfo);
				Environment.Exit(1);
			}
		}
	}
}
