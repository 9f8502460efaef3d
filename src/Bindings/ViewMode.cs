namespace Bindings
{
	/// <summary>
	/// The register images a RegisterBank holds; Default is the Active image being edited.
	/// </summary>
	public enum ViewMode
	{
		Active,
		Pinned,
		Visible,
		Loaded,
		Default = Active
	}
}
