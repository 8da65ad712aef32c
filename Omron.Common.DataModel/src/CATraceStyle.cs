/*
 * Describes how one trace line is drawn: its colour, line and point styles, width, selection,
 * read-only and visibility flags, and an offset and a scale, each with a default, a minimum and a
 * maximum. As an INotifyPropertyChanged, a style lets a bound view follow changes made through its
 * setters. CopySettingsFrom takes its settings from another style.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Omron.Common.DataModel
{
    public interface ICATraceStyle : INotifyPropertyChanged
    {
        Color LineColor { get; set; }
        LineStyleOption LineStyle { get; set; }
        int LineWidth { get; set; }
        PointStyleOption PointStyle { get; set; }
        bool IsSelected { get; set; }
        bool IsSelectedLeft { get; set; }
        bool IsSelectedRight { get; set; }
        bool IsReadOnly { get; set; }
        bool IsVisible { get; set; }
        long Offset { get; set; }
        long OffsetDefault { get; set; }
        long OffsetMinimum { get; set; }
        long OffsetMaximum { get; set; }
        double Scale { get; set; }
        double ScaleDefault { get; set; }
        double ScaleMinimum { get; set; }
        double ScaleMaximum { get; set; }
        IList<String> ScaleOptions { get; }

        void CopySettingsFrom(ICATraceStyle style);
    }
    
    public enum LineStyleOption
    {
        Solid        = 0,
        Dot          = 1,
        Dash         = 2,
        DashDot      = 3,
        DashDotDot   = 4,
        None         = 5,
        Null         = None
    }

    public enum PointStyleOption
    {
        Plus         = 0,
        Cross        = 1,
        /// <summary>
        /// The lower-case cross (2) is a different member from Cross (1), differing only in case.
        /// </summary>
        cross        = 2,
        SolidCircle  = 3,
        EmptyDiamond = 4,
        SolidDiamond = 5,
        EmptySquare  = 6,
        SolidSquare  = 7,
        None         = 8,
        CircleSmall  = 9,
        /// <summary>
        /// NoPoints shares 8 with None, and CircleSmall follows at 9.
        /// </summary>
        NoPoints     = None
    }
}
