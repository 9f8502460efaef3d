/*
 * Declares a notifier with one method that receives a message string.
 */
namespace Printing
{
	internal interface IScreenNotifier
	{
		void Notify(string message);
	}
}
