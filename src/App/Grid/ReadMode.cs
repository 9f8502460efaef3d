/*
 * Defines three read mode values, Read0 to Read2, backed by the integers zero to two.
 */
namespace App.Grid
{
	internal enum ReadMode
	{
		Read0,
		Read1,
		Read2
	}
}
