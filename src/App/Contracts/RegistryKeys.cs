/*
 * Holds the registry path strings used by the program, each fetched once from Messages2 when the
 * class is first initialized.
 */
using Bindings;
using Microsoft.Win32;

namespace App.Contracts
{
	public static class RegistryKeys
	{
		/// <summary>
		/// The root path joins the text from Messages2 with a resource string, with no separator
		/// added between them.
		/// </summary>
		public static readonly string RootKeyPath = Messages2.ҹ() + App.Reports.ResourceStrings.ResourceText004;

		public static readonly string ConfigKeyPath = Messages2.Һ();

		public static readonly string CacheKeyPath = Messages2.һ();

		public static readonly string LogKeyPath = Messages2.Ә();

		public static readonly string ThemeKeyPath = Messages2.ә();

		public static readonly string SessionKeyPath = Messages2.Ө();

		public static readonly string ProfileKeyPath = Messages2.ө();

		public static readonly string WindowKeyPath = Messages2.fjq();

		public static readonly string ExportKeyPath = Messages2.fjr();

		public static readonly string BackupKeyPath = Messages2.fjs();
	}
}
