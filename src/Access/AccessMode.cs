/*
 * Defines three access mode values, backed by the integers zero to two in declaration order.
 */
namespace Access
{
	internal enum AccessMode
	{
		Access0,
		Access1,
		Access2
	}
}
