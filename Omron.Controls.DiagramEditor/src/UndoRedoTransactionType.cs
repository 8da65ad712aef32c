namespace Omron.Controls.DiagramEditor
{
  /// <summary>
  /// Selection and ZOrder records keep a list of elements rather than a single one.
  /// </summary>
  public enum UndoRedoTransactionType
  {
    Add,
    Delete,
    Modify,
    Selection,
    ZOrder,
    /// <summary>A Location change, undone and redone as a Modify of the Location property.</summary>
    LocationChanged = Modify,
  }
}
