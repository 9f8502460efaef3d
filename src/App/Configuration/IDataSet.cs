/*
 * Describes a data set with a float scale that can be read and set, and integer key-value pairs
 * that can also be read and replaced. Load fills it from a string source.
 */
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Configuration
{
	internal interface IDataSet
	{
		[SpecialName]
		float Scale();

		[SpecialName]
		void SetScale(float scale);

		void Load(string source);

		IEnumerable<KeyValuePair<int, int>> Pairs();

		void SetPairs(IEnumerable<KeyValuePair<int, int>> pairs);
	}
}
