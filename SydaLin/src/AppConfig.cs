/*
 * Builds two per-user folder paths for the terminal configuration by appending one shared subpath
 * to the roaming application data folder and to the Documents folder. Only the Documents path is
 * created on disk, and that happens when it is read.
 */
using System;
using System.IO;
using CommonUtils;

namespace SydaLin
{
	public class AppConfig
    {
        /// <summary>
        /// The leading and trailing backslashes let plain concatenation with the special-folder
        /// path give a directory path that ends in a separator.
        /// </summary>
        private static string pathSuffix = @"\BRILEVIO TELEKOMUNIKACE\BRILEVIO SmartCom\TerminalConfig\";
        private static string m_applicationDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + pathSuffix;
        private static string m_userDocumentsDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + pathSuffix;

        public static string ApplicationDataDirectory { get { return m_applicationDataDirectory; } }
		/// <summary>
		/// Retrieves user's Documents directory, guaranteed to exist. With added subpath specific for this app.
		/// </summary>
        public static string UserDocumentsDirectory
		{
			get
			{
                // CreateDirectory raises no error when the folder already exists, so every read
                // can safely recreate a deleted folder.
                Directory.CreateDirectory(m_userDocumentsDirectory);
				return m_userDocumentsDirectory;
			}
		}
    }
}
