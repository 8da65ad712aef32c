/*
 * A timestamped value; points compare with each other both as IComparable and as IComparer.
 */
using System.Collections.Generic;

using System;

namespace Omron.Common.DataModel
{
    public interface ICATracePoint : IComparable<ICATracePoint>, IComparer<ICATracePoint>
    {
        double Timestamp { get; }
        double Value { get; }
    }
}
