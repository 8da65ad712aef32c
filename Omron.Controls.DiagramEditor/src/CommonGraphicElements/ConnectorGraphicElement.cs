/*
 * Draws a connector between two contacts as a stepped line of horizontal and vertical segments.
 * The private GraphicsPath property builds the route: Draw strokes it, Region widens it into a
 * hit-test area, and DrawSelection repeats the same case split to trace dotted outlines on both
 * sides. Reposition sets Location and Size to the box spanned by FromPoint and ToPoint, which is
 * the same rectangle the route is built in. The two-contact constructor calls Reposition so the
 * bounds match the endpoints from the start.
 */
using System;
using System.Drawing;
using Omron.Controls.DiagramEditor.Interfaces;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using System.Windows.Forms;

namespace Omron.Controls.DiagramEditor.CommonGraphicElements
{
  [Serializable]
  public class ConnectorGraphicElement : DiagramConnector
  {
    /// <summary>
    /// Shared by all connectors and used only in Region; its 10-pixel width sets how wide the
    /// clickable band around the route is.
    /// </summary>
    private static Pen ContactWidePen = new Pen(Color.Transparent, 10.0f);

    public ConnectorGraphicElement()
    {
      // Clears the inherited resizeable flag; a connector's size comes from its endpoints through
      // Reposition.
      resizeable = false;
    }

    public ConnectorGraphicElement(DiagramContact from, DiagramContact to)
      : this()
    {
      this.FromContact = from;
      this.ToContact = to;
      Reposition();
    }

    public ConnectorGraphicElement(ConnectorGraphicElement that) : base(that) { }

    public override void Draw(Graphics g)
    {
      Color c = Color.Black;
      Pen p = new Pen(c, 1.0f);

      System.Drawing.Drawing2D.GraphicsPath gp = this.GraphicsPath;
      g.DrawPath(p, gp);
      p.Dispose();
      p = null;
      gp.Dispose();
      gp = null;
    }

    public override void DrawSelection(Graphics g, DrawArgs a)
    {
      base.DrawSelection(g, a);

      Color c = Color.Black;
      Pen p = new Pen(c, 1.0f);
      p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

      Point fromPoint = FromPoint;
      Point toPoint = ToPoint;

      System.Drawing.Drawing2D.GraphicsPath gpLeft = new System.Drawing.Drawing2D.GraphicsPath();
      System.Drawing.Drawing2D.GraphicsPath gpRight = new System.Drawing.Drawing2D.GraphicsPath();

      // This is the same rectangle GraphicsPath computes: the four branches put its corner at the
      // smaller X and the smaller Y of the two endpoints.
      Rectangle rect = new Rectangle();
      int offset = 2; // CONST

      rect.Height = Math.Abs(toPoint.Y - fromPoint.Y);
      rect.Width = Math.Abs(toPoint.X - fromPoint.X);
      if ((fromPoint.X <= toPoint.X) && (fromPoint.Y <= toPoint.Y))
      {
        rect.X = fromPoint.X;
        rect.Y = fromPoint.Y;
      }
      else if ((fromPoint.X <= toPoint.X) && (fromPoint.Y > toPoint.Y))
      {
        rect.X = fromPoint.X;
        rect.Y = toPoint.Y;
      }
      else if ((fromPoint.X > toPoint.X) && (fromPoint.Y <= toPoint.Y))
      {
        rect.X = toPoint.X;
        rect.Y = fromPoint.Y;
      }
      else if ((fromPoint.X > toPoint.X) && (fromPoint.Y > toPoint.Y))
      {
        rect.X = toPoint.X;
        rect.Y = toPoint.Y;
      }

      // Each branch mirrors one in GraphicsPath. One outline is drawn offset pixels to one side
      // and the other to the opposite side, with the jog shifted so each outline stays parallel to
      // the route. From (10,20) to (60,20) this gives lines at y 18 and y 22.
      if (fromPoint.Y == toPoint.Y)
      {
        gpLeft.AddLine(rect.X, rect.Y - offset, rect.X + rect.Width, rect.Y - offset);
        gpRight.AddLine(rect.X, rect.Y + offset, rect.X + rect.Width, rect.Y + offset);
      }
      else if (fromPoint.X <= toPoint.X)
      {
        if (fromPoint.Y <= toPoint.Y)
        {
          gpLeft.AddLine(rect.X, rect.Y - offset, rect.X + rect.Width / 2 + offset, rect.Y - offset);
          gpLeft.AddLine(rect.X + rect.Width / 2 + offset, rect.Y + rect.Height - 1 - offset, rect.X + rect.Width, rect.Y + rect.Height - 1 - offset);
          gpRight.AddLine(rect.X, rect.Y + offset, rect.X + rect.Width / 2 - offset, rect.Y + offset);
          gpRight.AddLine(rect.X + rect.Width / 2 - offset, rect.Y + rect.Height - 1 + offset, rect.X + rect.Width, rect.Y + rect.Height - 1 + offset);
        }
        else
        {
          gpLeft.AddLine(rect.X, rect.Y + rect.Height - 1 - offset, rect.X + rect.Width / 2 - offset, rect.Y + rect.Height - 1 - offset);
          gpLeft.AddLine(rect.X + rect.Width / 2 - offset, rect.Y - offset, rect.X + rect.Width, rect.Y - offset);
          gpRight.AddLine(rect.X, rect.Y + rect.Height - 1 + offset, rect.X + rect.Width / 2 + offset, rect.Y + rect.Height - 1 + offset);
          gpRight.AddLine(rect.X + rect.Width / 2 + offset, rect.Y + offset, rect.X + rect.Width, rect.Y + offset);
        }
      }
      else if (toPoint.Y >= fromPoint.Y)
      {
        gpLeft.AddLine(rect.X + rect.Width - offset, rect.Y - offset, rect.X + rect.Width - offset, rect.Y + rect.Height / 2 - offset);
        gpLeft.AddLine(rect.X - offset, rect.Y + rect.Height / 2 - offset, rect.X - offset, rect.Y + rect.Height - 1 - offset);
        gpRight.AddLine(rect.X + rect.Width + offset, rect.Y + offset, rect.X + rect.Width + offset, rect.Y + rect.Height / 2 + offset);
        gpRight.AddLine(rect.X + offset, rect.Y + rect.Height / 2 + offset, rect.X + offset, rect.Y + rect.Height - 1 + offset);
      }
      else
      {
        gpLeft.AddLine(rect.X + rect.Width + offset, rect.Y + rect.Height - 1, rect.X + rect.Width + offset, rect.Y + rect.Height / 2 - offset);
        gpLeft.AddLine(rect.X + offset, rect.Y + rect.Height / 2 - offset, rect.X + offset, rect.Y);
        gpRight.AddLine(rect.X + rect.Width - offset, rect.Y + rect.Height - 1, rect.X + rect.Width - offset, rect.Y + rect.Height / 2 + offset);
        gpRight.AddLine(rect.X - offset, rect.Y + rect.Height / 2 + offset, rect.X - offset, rect.Y);
      }

      g.DrawPath(p, gpLeft);
      g.DrawPath(p, gpRight);
      gpLeft.Dispose();
      gpRight.Dispose();
      p.Dispose();
      gpLeft = null;
      gpRight = null;
      p = null;
    }

    public override Region Region
    {
      get
      {
        using (System.Drawing.Drawing2D.GraphicsPath gp = this.GraphicsPath)
        {
          // Widening by the 10-pixel pen turns the thin route into a band about 5 pixels either
          // side, so clicks near the line hit it; the using block disposes the path after the
          // Region is built from it.
          gp.Widen(ContactWidePen);
          return new Region(gp);
        }
      }
    }

    public override void Reposition()
    {
      // Invalidate runs both before and after the bounds change, so it sees both the old and the
      // new Location and Size.
      Invalidate();
      System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
      gp.AddLine(FromPoint, ToPoint);

      // The bounds of a straight line between the endpoints are the box the stepped route lies in;
      // from (30,50) to (10,20) this gives Location (10,20) and Size (20,30).
      Rectangle rect = Rectangle.Round(gp.GetBounds());
      this.Location = new Point(rect.X, rect.Y);
      this.Size = new Size(rect.Width, rect.Height);
      gp.Dispose();
      gp = null;
      Invalidate();
    }

    public override object Clone()
    {
      return new ConnectorGraphicElement(this);
    }

    /// <summary>
    /// Each read builds a new path from the current endpoints, so the caller owns it and must
    /// dispose it, as Draw and Region do.
    /// </summary>
    private System.Drawing.Drawing2D.GraphicsPath GraphicsPath
    {
      get
      {
        System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

        Point fromPoint = FromPoint;
        Point toPoint = ToPoint;

        Rectangle rect = new Rectangle();
        rect.Height = Math.Abs(toPoint.Y - fromPoint.Y);
        rect.Width = Math.Abs(toPoint.X - fromPoint.X);
        if ((fromPoint.X <= toPoint.X) && (fromPoint.Y <= toPoint.Y))
        {
          rect.X = fromPoint.X;
          rect.Y = fromPoint.Y;
        }
        else if ((fromPoint.X <= toPoint.X) && (fromPoint.Y > toPoint.Y))
        {
          rect.X = fromPoint.X;
          rect.Y = toPoint.Y;
        }
        else if ((fromPoint.X > toPoint.X) && (fromPoint.Y <= toPoint.Y))
        {
          rect.X = toPoint.X;
          rect.Y = fromPoint.Y;
        }
        else if ((fromPoint.X > toPoint.X) && (fromPoint.Y > toPoint.Y))
        {
          rect.X = toPoint.X;
          rect.Y = toPoint.Y;
        }

        // (fromPoint, toPoint)  
        //
        //              +----  
        //   forwards --+       backwards
        //              +----

        if (fromPoint.Y == toPoint.Y)
        {
          // horizontal line
          gp.AddLine(rect.X, rect.Y, rect.X + rect.Width, rect.Y);
        }
        else if (fromPoint.X <= toPoint.X)
        {
          // Consecutive AddLine calls in one figure are joined, so the gap between the two
          // horizontal segments becomes the vertical jog at mid-width. From (0,0) to (100,40) this
          // gives (0,0)-(50,0), a joined drop, then (50,39)-(100,39).
          if (fromPoint.Y <= toPoint.Y)
          {
            // (0, 0) -> (W, H)  
            // forwards connection
            gp.AddLine(rect.X, rect.Y, rect.X + rect.Width / 2, rect.Y);
            gp.AddLine(rect.X + rect.Width / 2, rect.Y + rect.Height - 1, rect.X + rect.Width, rect.Y + rect.Height - 1);
          }
          else
          {
            // (0, H) -> (W, 0)
            // forwards connection
            gp.AddLine(rect.X, rect.Y + rect.Height - 1, rect.X + rect.Width / 2, rect.Y + rect.Height - 1);
            gp.AddLine(rect.X + rect.Width / 2, rect.Y, rect.X + rect.Width, rect.Y);
          }
        }
        else if (toPoint.Y >= fromPoint.Y)
        {
          // Backwards route: it runs down the right edge from fromPoint to mid-height, makes a
          // joined run left, then runs down the left edge. From (100,0) to (0,40) this gives
          // (100,0)-(100,20) and (0,20)-(0,39).
          gp.AddLine(rect.X + rect.Width, rect.Y, rect.X + rect.Width, rect.Y + rect.Height / 2);
          gp.AddLine(rect.X, rect.Y + rect.Height / 2, rect.X, rect.Y + rect.Height - 1);
        }
        else
        {
          // Same shape running upwards, starting at the bottom-right corner where fromPoint lies.
          gp.AddLine(rect.X + rect.Width, rect.Y + rect.Height - 1, rect.X + rect.Width, rect.Y + rect.Height / 2);
          gp.AddLine(rect.X, rect.Y + rect.Height / 2, rect.X, rect.Y);
        }
        return gp;
      }
    }
  }
}
