/*
 * Declares two operations, Process and Transform, that each take and return an untyped object.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace App.Converters
{
	internal interface IProcessor
	{
		object Process(object value);

		object Transform(object value);
	}
}
