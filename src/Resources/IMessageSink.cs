/*
 * Declares a sink that accepts message strings through its single Post method.
 */
using System.Runtime.CompilerServices;

namespace Resources
{
	internal interface IMessageSink
	{
		void Post(string message);
	}
}
