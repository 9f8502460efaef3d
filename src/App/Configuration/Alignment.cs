namespace App.Configuration
{
	/// <summary>
	/// Key of a CellStyleResolver style: 0 is no style, Alignment1 to Alignment16 are its entries, the other names stand for them.
	/// </summary>
	internal enum Alignment
	{
		None,
		Alignment1,
		Alignment2,
		Alignment3,
		Alignment4,
		Alignment5,
		Alignment6,
		Alignment7,
		Alignment8,
		Alignment9,
		Alignment10,
		Alignment11,
		Alignment12,
		Alignment13,
		Alignment14,
		Alignment15,
		Alignment16,
		Default = None,
		Normal = None,
		Right = Alignment1,
		RightAligned = Alignment1,
		LowEmphasis = Alignment2,
		Center = Alignment3,
		Centered = Alignment3,
		Left = Alignment4,
		LeftAligned = Alignment4,
		HighEmphasis = Alignment4,
		MediumEmphasis = Alignment5,
		Percent = Alignment6,
		Inverse = Alignment7,
		TitleBanner = Alignment8,
		VersionBanner = Alignment9,
		Top = Alignment10,
		Strong = Alignment11,
		Emphasis = Alignment12,
		Flag = Alignment13,
		Trailing = Alignment14,
		Fixed = Alignment15,
		Highlighted = Alignment16,
		Decimal = Alignment16,
		Number = Alignment16,
		Numeric = Alignment16
	}
}
