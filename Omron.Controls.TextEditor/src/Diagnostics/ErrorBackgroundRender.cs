/*
 * Underlines, on AvalonEdit's background layer, each document line that has a diagnostic for the
 * current unit. Refresh filters an incoming result collection down to text results for the
 * selected unit number whose severity is not Ok, and stores them as a read-only snapshot that
 * later Draw passes read. CurrentUnitNumber must be set before Refresh, because the filter reads
 * it then, not at draw time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

using Omron.Common.DataModel;
using Omron.Drives.FunctionBlocks.TextEditor;

namespace Omron.Controls.TextEditor.Diagnostics
{

   public class ErrorBackgroundRender : IBackgroundRenderer
   {

      #region Properties
      ReadOnlyCollection<TextCompilationResult> errorList;
      public ReadOnlyCollection<TextCompilationResult> ErrorList
      {
         get { return errorList; }
      }

      public int CurrentUnitNumber { get; set; }
      #endregion
      #region Public Methods
      /// <summary>
      /// The previous snapshot is replaced, not merged. Nothing here asks the view to redraw, so
      /// new marks show up on the next Draw.
      /// </summary>
      public void Refresh(ICollection<ICACompilationResult> errors)
      {
         List<TextCompilationResult> errList = new List<TextCompilationResult>();
         foreach(var item in errors)
         {
            if(item is TextCompilationResult)
            {
               // For example, with CurrentUnitNumber 2, a result for unit 3, or one for unit 2
               // with Severity Ok, is dropped.
               if (item.UnitNumber.Equals(CurrentUnitNumber) && item.Severity != SeverityType.Ok)
               {
                  errList.Add(item as TextCompilationResult);
               }
            }
         }
         errorList = new ReadOnlyCollection<TextCompilationResult>(errList);
      }


      #endregion

      #region IBackgroundRenderer Members
      /// <summary>
      /// Gets the layer on which this background renderer should draw.
      /// </summary>
      public KnownLayer Layer
      {
         get { return KnownLayer.Background; }
      }

      /// <summary>
      /// Causes the background renderer to draw.
      /// </summary>
      public void Draw(TextView textView, DrawingContext drawingContext)
      {
         // Make sure the TextView has created its visual lines before drawing.
         textView.EnsureVisualLines();
         // errorList stays null until Refresh has run, and nothing is drawn until then.
         if (errorList == null || errorList.Count == 0)
            return;

         // For each line, the first matching result in the list picks the pen colour, and the
         // break below stops the search, so a line with several results is underlined only once.
         foreach(var lineItem in textView.Document.Lines)
         {
            int currentLine = lineItem.LineNumber;
            foreach(var item in errorList)
            {
               if (item.Line == currentLine)
               {
                  Pen pen = new Pen();
                  pen.Brush = Brushes.Red;
                  pen.DashStyle = DashStyles.Dot;
                  pen.Thickness = 1.2;
                  // Info results are drawn in olive; every other non-Ok severity is drawn in red.
                  if (item.Severity == SeverityType.Info)
                  {
                     pen.Brush = Brushes.Olive;
                  }
                  else
                  {
                     pen.Brush = Brushes.Red;
                  }
                  // The segment covers the whole line, so the underline marks the entire line
                  // rather than the error's position within it.
                  TextSegment errorSegment = new TextSegment() { StartOffset = lineItem.Offset, EndOffset = lineItem.EndOffset };
                  foreach (Rect r in  BackgroundGeometryBuilder.GetRectsForSegment(textView, errorSegment, false))
                  {
                     // Each rectangle is underlined along its bottom edge, so a line that occupies
                     // several rectangles gets one underline per rectangle.
                     drawingContext.DrawLine(pen, new Point(r.BottomLeft.X, r.BottomLeft.Y), new Point(r.BottomRight.X, r.BottomRight.Y));
                  }
                  break;
               }
            }
         }
      }

      #endregion
   }
}
