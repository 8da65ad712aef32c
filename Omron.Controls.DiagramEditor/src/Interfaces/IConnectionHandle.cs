/*
 * Positioned handle on a connector that hit-tests a point and draws itself.
 */
using System.Drawing;
namespace Omron.Controls.DiagramEditor.Interfaces
{
  public interface IConnectionHandle
  {
    Point Location
    {
      get;
      set;
    }
    bool Contains(Point p);
    void Draw(Graphics g);
  }
}
