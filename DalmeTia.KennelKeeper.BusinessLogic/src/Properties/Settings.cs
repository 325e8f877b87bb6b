/*
 * Holds three per-user settings in the .NET application settings store.
 */
using System.Configuration;

namespace DalmeTia.KennelKeeper.BusinessLogic.Properties
{
	/// <summary>
	/// Per-user settings of the application.
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the single shared instance so that access from several threads is
		/// serialized.
		/// </summary>
		private static Settings _defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

		public static Settings Default
		{
			get { return _defaultInstance; }
		}

		/// <summary>
		/// The empty default stands for no remembered data file.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string DefaultDataFile
		{
			get { return (string)this["DefaultDataFile"]; }
			set { this["DefaultDataFile"] = value; }
		}

		/// <summary>
		/// Starts true in a new user store and stays true until code sets it false.
		/// </summary>
		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool UpgradeRequired
		{
			get { return (bool)this["UpgradeRequired"]; }
			set { this["UpgradeRequired"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool CheckForNewVersion
		{
			get { return (bool)this["CheckForNewVersion"]; }
			set { this["CheckForNewVersion"] = value; }
		}
	}
}
