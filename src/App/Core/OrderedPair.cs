namespace App.Core
{
	/// <summary>
	/// Two values kept together in the order they were given.
	/// </summary>
	public sealed class OrderedPair<TFirst, TSecond>
	{
		private readonly TFirst first;
		private readonly TSecond second;

		public OrderedPair(TFirst first, TSecond second)
		{
			this.first = first;
			this.second = second;
		}

		public TFirst First()
		{
			return first;
		}

		public TSecond Second()
		{
			return second;
		}
	}
}
