/*
 * Hit-test area for a connection handle: a rectangle built from Location and Size, with nothing
 * drawn.
 */
using System.Drawing;
using Omron.Controls.DiagramEditor.Interfaces;

namespace Omron.Controls.DiagramEditor.InterfaceImplementations
{
	public class RectangleConnectionHandle : IConnectionHandle
    {
		private Point location = new Point(0,0);
		public Point Location
		{
			get{ return location; }
			set{ location=value; }
		}
		private Size size=new Size(0,0);
		public Size Size
		{
			get{ return size; }
			set{ size=value; }
		}
					
		/// <summary>
		/// With the default zero Size nothing is inside, as Rectangle.Contains excludes the right
		/// and bottom edges.
		/// </summary>
		public bool Contains(Point mouseClick)
		{
			Rectangle		rect =new Rectangle(this.Location,this.Size);
			return rect.Contains(mouseClick);
		}
		
		public void Draw(Graphics g)
		{
			//...nothing to do; no visual element.
		}
	}
}
