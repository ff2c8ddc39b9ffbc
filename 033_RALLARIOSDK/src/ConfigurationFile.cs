using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;

namespace RALLARIO.SDK
{
	/// <summary>
	/// Keeps one JSON settings file per application name in a folder under the common application
	/// data directory.
	/// </summary>
	public class ConfigurationFile
	{
		private string _configurationDir = string.Empty;
		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationFile"/> class.
		/// </summary>
		/// <param name="applicationName">An unique application name.</param>
		public ConfigurationFile(string applicationName)
		{
			ApplicationName = applicationName;
		}
		/// <summary>
		/// Gets the Application Name.
		/// </summary>
		public string ApplicationName { get; } = string.Empty;
		/// <summary>
		/// Gets the configuration file directory.
		/// </summary>
		public string ConfigurationDir
		{
			get
			{
				// Resolved once and cached. The first read of this property creates both directory
				// levels, so even building a path touches the file system.
				if (_configurationDir == string.Empty)
				{
					_configurationDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "brasadex";
					if (!Directory.Exists(_configurationDir))
						Directory.CreateDirectory(_configurationDir);
					_configurationDir += Path.DirectorySeparatorChar + ApplicationName;
					if (!Directory.Exists(_configurationDir))
						Directory.CreateDirectory(_configurationDir);
				}
				return _configurationDir;
			}
		}
		/// <summary>
		/// Gets the current configuration file name.
		/// </summary>
		public string ConfigurationFileName
		{
			get
			{
				string configurationFileName = string.Empty;
				// Only an exactly empty name falls back to the shared name. A null name
				// concatenates to ".config".
				if (ApplicationName != string.Empty)
					configurationFileName = ApplicationName + ".config";
				else
					configurationFileName = "configuration.config";
				return configurationFileName;
			}
		}
		/// <summary>
		/// Gets full configuration file name / path.
		/// </summary>
		public string ConfigurationFilePath
		{
			get
			{
				return ConfigurationDir + Path.DirectorySeparatorChar + ConfigurationFileName;
			}
		}
		/// <summary>
		/// Reads configuration file.
		/// </summary>
		/// <typeparam name="T">Configuration type.</typeparam>
		/// <returns>Configuration object if the file exists. Otherwise, null.</returns>
		public T Read<T>() where T : class
		{
			try
			{
				// A missing file gives null. An existing file with invalid JSON throws from
				// JsonConvert.
				if (File.Exists(ConfigurationFilePath))
					return JsonConvert.DeserializeObject<T>(File.ReadAllText(ConfigurationFilePath, Encoding.UTF8));
				else
					return default(T);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Reads configuration file.
		/// </summary>
		/// <typeparam name="T">Configuration type.</typeparam>
		/// <param name="applicationName">An unique application name.</param>
		/// <returns>Configuration object if the file exists. Otherwise, null.</returns>
		public static T Read<T>(string applicationName) where T : class
		{
			try
			{
				// A new instance per call, so the directory is resolved and created again each
				// time.
				ConfigurationFile cfgFile = new ConfigurationFile(applicationName);
				return cfgFile.Read<T>();
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Writes configuration file.
		/// </summary>
		/// <typeparam name="T">Configuration type.</typeparam>
		/// <param name="configuration">Configuration.</param>
		public void Write<T>(T configuration)
		{
			try
			{
				// Replaces the whole file with indented UTF-8 JSON. There is no merge with
				// existing content.
				File.WriteAllText(ConfigurationFilePath, JsonConvert.SerializeObject(configuration, Formatting.Indented), Encoding.UTF8);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Writes configuration file.
		/// </summary>
		/// <typeparam name="T">Configuration type.</typeparam>
		/// <param name="applicationName">An unique application name.</param>
		/// <param name="configuration">Configuration.</param>
		public static void Write<T>(string applicationName, T configuration)
		{
			try
			{
				ConfigurationFile cfgFile = new ConfigurationFile(applicationName);
				cfgFile.Write<T>(configuration);
			}
			catch
			{
				throw;
			}
		}
	}
}
