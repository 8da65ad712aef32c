/*
 * DiagramCommands declares CommandID values for the diagram editor, all sharing one GUID. Deriving
 * from StandardCommands lets the standard design-time commands and these diagram commands be
 * reached through one class name. The IDs fall into three numbered blocks: 0 to 23 hold the
 * Can-prefixed entries, 100 to 111 the editor actions, and 201 to 205 the selection, comment and
 * indent entries. A menu command service can look each one up by its GUID and number pair.
 */
namespace Omron.Controls.DiagramEditor
{
	#region Using Directives

	using System;
	using System.ComponentModel.Design;

	#endregion
	/// <summary>
	/// Command identifiers used by the diagram editor
	/// </summary>
	public class DiagramCommands : StandardCommands
	{
		/// <summary>
		/// Every member is static, so an instance carries no state of its own.
		/// </summary>
		public DiagramCommands()
		{}

		/// <summary>
		/// This field is static but not readonly. The CommandIDs below copy its value once, during
		/// type initialization, in declaration order, so assigning a new GUID later changes none of
		/// them.
		/// </summary>
		public static Guid DiagramCmd = new Guid("{4201D5D3-AD71-41ec-A6CD-583A15A16319}");

		/// <summary>
		/// CommandID equality compares both the GUID and the number. Each number must stay unique
		/// within DiagramCmd, or two names here would match as the same command.
		/// </summary>
		public static readonly CommandID CanUndo = new CommandID(DiagramCmd, 0);
		public static readonly CommandID CanRedo = new CommandID(DiagramCmd, 1);
		public static readonly CommandID CanCut = new CommandID(DiagramCmd, 2);
		public static readonly CommandID CanCopy = new CommandID(DiagramCmd, 3);
		public static readonly CommandID CanPaste = new CommandID(DiagramCmd, 4);
		public static readonly CommandID CanAlign = new CommandID(DiagramCmd, 5);
		public static readonly CommandID CanReorder = new CommandID(DiagramCmd, 6);
		public static readonly CommandID CanResize = new CommandID(DiagramCmd, 7);
		public static readonly CommandID CanSelectAll = new CommandID(DiagramCmd, 8);
		public static readonly CommandID CanPin = new CommandID(DiagramCmd, 9);
		public static readonly CommandID CanLock = new CommandID(DiagramCmd, 10);
		public static readonly CommandID CanSpace = new CommandID(DiagramCmd, 11);
		public static readonly CommandID CanSizeToGrid = new CommandID(DiagramCmd, 12);
		public static readonly CommandID CanAlignToGrid = new CommandID(DiagramCmd, 13);
		public static readonly CommandID CanGroup = new CommandID(DiagramCmd, 14);
		public static readonly CommandID CanUngroup = new CommandID(DiagramCmd, 15);
		public static readonly CommandID CanPanMode = new CommandID(DiagramCmd, 16);
		public static readonly CommandID CanSelectMode = new CommandID(DiagramCmd, 17);
		public static readonly CommandID CanPrint = new CommandID(DiagramCmd, 18);
		public static readonly CommandID CanZoomIn = new CommandID(DiagramCmd, 19);
		public static readonly CommandID CanZoomOut = new CommandID(DiagramCmd, 20);
		public static readonly CommandID CanZoomToFit = new CommandID(DiagramCmd, 21);
		public static readonly CommandID CanZoomReset = new CommandID(DiagramCmd, 22);
		public static readonly CommandID CanZoomMode = new CommandID(DiagramCmd, 23);

		/// <summary>
		/// The action block starts at 100, so 24 to 99 stay free for more Can-prefixed IDs without
		/// colliding.
		/// </summary>
		public static readonly CommandID Pin = new CommandID(DiagramCmd, 100);
		public static readonly CommandID PanMode = new CommandID(DiagramCmd, 101);
		public static readonly CommandID SelectMode = new CommandID(DiagramCmd, 102);
		public static readonly CommandID Print = new CommandID(DiagramCmd, 103);
		public static readonly CommandID PrintPreview = new CommandID(DiagramCmd, 104);
		public static readonly CommandID ZoomIn = new CommandID(DiagramCmd, 105);
		public static readonly CommandID ZoomOut = new CommandID(DiagramCmd, 106);
		public static readonly CommandID ZoomToFit = new CommandID(DiagramCmd, 107);
		public static readonly CommandID ZoomReset = new CommandID(DiagramCmd, 108);
		public static readonly CommandID ZoomMode = new CommandID(DiagramCmd, 109);
		public static readonly CommandID AutoArrange = new CommandID(DiagramCmd, 110);
		public static readonly CommandID UnselectAll = new CommandID(DiagramCmd, 111);

		/// <summary>
		/// This block starts at 201 and leaves 200 unassigned. New entries must avoid the numbers
		/// 201 to 205 already taken.
		/// </summary>
		public static readonly CommandID UnCommentSelection = new CommandID(DiagramCmd, 201);
		public static readonly CommandID CommentSelection = new CommandID(DiagramCmd, 202);
		public static readonly CommandID AutoIndentAll = new CommandID(DiagramCmd, 203);
		public static readonly CommandID IncrementIndent = new CommandID(DiagramCmd, 204);
		public static readonly CommandID DecrementIndent = new CommandID(DiagramCmd, 205);
	}
}
