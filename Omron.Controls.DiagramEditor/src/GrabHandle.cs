/*
 * Grab handles an element hit test can report; None, value zero, is the default.
 */
namespace Omron.Controls.DiagramEditor
{
  public enum GrabHandle
  {
    None = 0,
    TopLeft = 1,
    TopMiddle = 2,
    TopRight = 3,
    MiddleRight = 4,
    MiddleLeft = 5,
    BottomLeft = 6,
    BottomMiddle = 7,
    BottomRight = 8,
    Move = 9,
    Center = 10,
  }
}
