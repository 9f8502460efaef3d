namespace App.Core
{
	/// <summary>
	/// An inclusive range of memory addresses: first and last byte.
	/// </summary>
	public sealed class SizePair
	{
		private readonly int first;
		private readonly int second;

		public SizePair(int first, int second)
		{
			this.first = first;
			this.second = second;
		}

		public int GetFirst()
		{
			return first;
		}

		public int GetSecond()
		{
			return second;
		}
	}
}
