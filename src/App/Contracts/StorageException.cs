using System;

namespace App.Contracts
{
	/// <summary>
	/// A registry key or value that a setting needs is missing.
	/// </summary>
	public class StorageException : Exception
	{
	}
}
