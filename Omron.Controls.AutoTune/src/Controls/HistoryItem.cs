/*
 * Pairs one parameter with a growable list of recorded double values. The list is created once and
 * returned by reference, so any holder can change it in place; the parameter is fixed at
 * construction.
 */
using System.Collections.Generic;

using Omron.Common.DataModel;

namespace Omron.Controls.AutoTune.Controls
{
    class HistoryItem
    {
        ICAParameter parameter;
        List<double> historyValues = new List<double>();

        public HistoryItem(ICAParameter parameter)
        {
            this.parameter = parameter;
        }

        public List<double> HistoryValues
        {
            get { return historyValues; }
        }

        public ICAParameter Parameter
        {
            get { return parameter; }
        }
    }
}
