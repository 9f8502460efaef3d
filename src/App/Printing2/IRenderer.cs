/*
 * Declares a renderer that takes a depth and draws into given bounds on a Graphics, returning a
 * bool.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace App.Printing2
{
	internal interface IRenderer
	{
		void SetDepth(int depth);

		bool Render(Graphics graphics, Rectangle bounds);
	}
}
