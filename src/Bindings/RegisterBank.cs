using System;
using System.Collections.Generic;
using System.Linq;
using App.Core;
using Constants2;

namespace Bindings
{
	/// <summary>
	/// The register images the documents and the device work on, one ParameterRegistry each:
	/// Active is the one being edited (Default names it too), Pinned the baseline it is compared
	/// with, Visible the preset of the chosen slot and Loaded the last image read from a file or
	/// the device. Bytes move between them whole.
	/// </summary>
	internal sealed class RegisterBank
	{
		private static bool readOnlyMode;

		private readonly Dictionary<ViewMode, ParameterRegistry> registers = new Dictionary<ViewMode, ParameterRegistry>();

		/// <summary>
		/// Build it after the command line has been applied to the prompt: the report switch
		/// makes every bank read-only.
		/// </summary>
		public RegisterBank(StartupPrompt prompt)
		{
			foreach (ViewMode mode in Enum.GetValues(typeof(ViewMode)).Cast<ViewMode>().Distinct())
			{
				this.registers.Add(mode, new ParameterRegistry(prompt));
			}
			readOnlyMode = prompt.ReportFlag().IsEnabled();
		}

		public static bool IsReadOnlyMode()
		{
			return readOnlyMode;
		}

		public ParameterRegistry GetPrimaryRegister()
		{
			return this.registers[ViewMode.Active];
		}

		public byte[] ReadRegisterBytes(ViewMode mode)
		{
			return this.registers[mode].ReadBytes(ColumnSet.MemoryImageSize);
		}

		public void WriteRegisterBytes(ViewMode mode, byte[] data)
		{
			this.registers[mode].WriteBytes(data, 0);
		}

		public void CopyRegister(ViewMode target, ViewMode source)
		{
			this.WriteRegisterBytes(target, this.ReadRegisterBytes(source));
		}

		public bool RegistersEqual(ViewMode first, ViewMode second)
		{
			return this.ReadRegisterBytes(first).SequenceEqual(this.ReadRegisterBytes(second));
		}

		/// <summary>
		/// An image must name one of the preset slots, since the documents switch to the slot it
		/// names. With checkValue, its stored check value must also match its bytes.
		/// </summary>
		public bool ValidateRegister(ViewMode mode, bool checkValue)
		{
			ColumnKind slot = this.registers[mode].GetMode();
			if (!Enum.IsDefined(typeof(ColumnKind), slot) || ParameterRegistry.IsSpecialItemKind(slot))
			{
				return false;
			}
			return !checkValue || this.registers[mode].IsCheckValid();
		}

		/// <summary>
		/// Stores the slot in the image and updates its check value (see RegisterSource).
		/// </summary>
		public void ApplyRegisterUpdate(ViewMode mode, CheckValueUpdate kind, bool enabled, int slot)
		{
			this.registers[mode].SetLevel(this.registers[ViewMode.Visible], kind, enabled, slot);
		}

		/// <summary>
		/// The slot the image names.
		/// </summary>
		public ColumnKind GetRegisterStatus(ViewMode mode)
		{
			return this.registers[mode].GetMode();
		}
	}
}
