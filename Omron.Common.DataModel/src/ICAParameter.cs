/*
 * One device parameter: its device, type, index and address; its default, current and drive values
 * as doubles with a minimum, maximum and precision; flags for visibility, editing, transfer,
 * validity and restart; and its descriptions, options, unit and roles. CurrentValue and DriveValue
 * are its only settable members.
 */
using System;
using System.Collections.Generic;

namespace Omron.Common.DataModel
{
    public interface ICAParameter
    {
        ICADevice Device { get; }

        /// <summary>
        /// ParameterType has aliases, so a test for Edit is also true for Numeric, Unknown, Int and
        /// the other names of 0.
        /// </summary>
        ParameterType Type { get; }

        string Index { get; }

        ICAAddress Address { get; }

        double DefaultValue { get; }

        double CurrentValue { get; set; }

        double DriveValue { get; set; }

        double Minimum { get; }

        double Maximum { get; }

        int Precision { get; }

        bool IsHidden { get; }

        bool IsVisible { get; }

        bool IsEditable { get; }

        bool IsDownloadable { get; }

        bool IsUploadable { get; }

        bool IsValid { get; }

        bool IsUserOnly { get; }

        bool NeedsRestart { get; }

        ICACategory Category { get; }

        ICAGraph Graph { get; }

        string MoreInfo { get; }

        string ShortDescription { get; }

        string LongDescription { get; }

        ICollection< ICAOption > Options { get; }

        string Unit { get; }

        ICollection< string > Roles { get; }     
    };
}
