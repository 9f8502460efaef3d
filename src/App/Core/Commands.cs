/*
 * Holds command names as string constants and defines three command kinds. Because no enum values
 * are given explicitly, Standard is zero, Alternate is one and Extra is two.
 */
using System.Runtime.CompilerServices;

namespace App.Core
{
	public enum CommandKind
	{
		Standard,
		Alternate,
		Extra
	}
	/// <summary>
	/// Each value mostly spells its field's name in upper snake case without the Command suffix.
	/// For example, UpdateViewCommand is "UPDATE_VIEW". Some words are run together in the value,
	/// as in "SHOW_IOCHECK_WINDOW".
	/// </summary>
	internal static class CommandNames
	{
		public const string UpdateViewCommand = "UPDATE_VIEW";

		public const string SuspendDrawingCommand = "SUSPEND_DRAWING";

		public const string ResumeDrawingCommand = "RESUME_DRAWING";

		public const string BeginEditCommand = "BEGIN_EDIT";

		public const string EndEditCommand = "END_EDIT";

		public const string ShowHelpCommand = "SHOW_HELP";

		public const string ShowPopupHelpCommand = "SHOW_POPUP_HELP";

		public const string ShowAboutDialogCommand = "SHOW_ABOUT_DIALOG";

		public const string ShowInfoDialogCommand = "SHOW_INFO_DIALOG";

		public const string ShowIoCheckWindowCommand = "SHOW_IOCHECK_WINDOW";

		public const string ShowProgressDialogCommand = "SHOW_PROGRESS_DIALOG";

		public const string ShowComportDialogCommand = "SHOW_COMPORT_DIALOG";

		public const string ShowWarningConfirmCommand = "SHOW_WARNING_CONFIRM";

		public const string ShowStatusMessageCommand = "SHOW_STATUS_MESSAGE";

		/// <summary>
		/// This show command and the hide command below act on the same status item, and their
		/// values differ only in the SHOW and HIDE prefix.
		/// </summary>
		public const string ShowStatusEdittingBanCommand = "SHOW_STATUS_EDITTINGBAN";

		public const string HideStatusEdittingBanCommand = "HIDE_STATUS_EDITTINGBAN";

		public const string BeginCloseCommand = "BEGIN_CLOSE";

		public const string SetValueCommand = "SET_VALUE";

		public const string RequestCorrectCommand = "REQUEST_CORRECT";
	}
}
