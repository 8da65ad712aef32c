/*
 * Highlights one line of an AvalonEdit text view with a color that reflects a task status. Callers
 * set DebugLine and TaskStatusInfo, and each Draw pass picks a brush from the status. It then
 * fills every visual rectangle of the matching document line, stretched to the view's full width.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Omron.Common.DataModel;
using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit;

namespace Omron.Controls.TextEditor.Diagnostics
{
    public class DebugBackgroundRender : IBackgroundRenderer
    {
        // Private fields
        private int debugLine;
        private TasksStatusInfo taskStatusInfo;

        public int DebugLine
        {
            get
            {
                return debugLine;
            }
            set
            {
                debugLine = value;
            }
        }

        public TasksStatusInfo TaskStatusInfo
        {
            get
            {
                return taskStatusInfo;
            }
            set
            {
                taskStatusInfo = value;
            }
        }

        // Public method
        public void Draw(TextView textView, System.Windows.Media.DrawingContext drawingContext)
        {
            // Brings the visual lines up to date so that line geometry can be measured below.
            textView.EnsureVisualLines();

            Brush brush = Brushes.Transparent;

            // Any status not listed keeps the transparent brush, so nothing visible is drawn.
            switch (TaskStatusInfo)
            {
                case TasksStatusInfo.Breakpoint:
                    brush = Brushes.Yellow;
                    break;
                case TasksStatusInfo.Finish:
                    brush = Brushes.Gray;
                    break;
                case TasksStatusInfo.PauseStop:
                    brush = Brushes.Red;
                    break;
                case TasksStatusInfo.Running:
                    brush = Brushes.Transparent;
                    break;
            }

            Pen pen = new Pen();
            pen.Brush = brush;

            foreach (ICSharpCode.AvalonEdit.Document.DocumentLine line in textView.Document.Lines)
            {
                int lineNumber = line.LineNumber;

                // Line numbers start at 1, so a DebugLine of 0 or past the last line matches
                // nothing.
                if (lineNumber == debugLine)
                {
                    ICSharpCode.AvalonEdit.Document.TextSegment segment = new ICSharpCode.AvalonEdit.Document.TextSegment { StartOffset = line.Offset, EndOffset = line.EndOffset };
                    // A wrapped line yields one rectangle per visual row.
                    foreach (Rect r in BackgroundGeometryBuilder.GetRectsForSegment(textView, segment, false))
                    {
                        // The width is replaced by the view's ActualWidth so the fill runs past
                        // the end of the text.
                        drawingContext.DrawRectangle(brush, pen, new Rect(r.Location, new Size(textView.ActualWidth, r.Height)));
                    }
                    break;
                }
            }
        }

        public KnownLayer Layer
        {
            get
            {
                // The background layer is drawn beneath the text.
                return KnownLayer.Background;
            }
        }
    }
}
