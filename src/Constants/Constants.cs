/*
 * Groups unsigned flag values, and integer size and code values, into two static classes of
 * literal constants.
 */
using System.Runtime.CompilerServices;

namespace Constants
{
	internal static class FlagConstants
	{
		public const uint FlagNone = 0u;

		public const uint FlagDefault = 96u;

		public const uint FlagLast = 97u;
	}
	internal static class SizeConstants
	{
		public const int PaddingSize = 11;

		public const int WindowStyleFlags = 522;

		public const int MessageCodeA = 277;

		public const int MessageCodeB = 276;

		/// <summary>
		/// ModeZero and StateZero share zero, and ModeOne and StateOne share one, so the numbers
		/// alone do not tell them apart.
		/// </summary>
		public const int ModeZero = 0;

		public const int ModeOne = 1;

		public const int StateZero = 0;

		public const int StateOne = 1;

		public const int ItemSize = 8;
	}
}
