/*
 * After the default sort, moves the parameters named in a lazily built index list to the front,
 * keeping that list's order. The list holds the indexes of the first parameters carrying the PID
 * mode and PID scale roles, in that order, and subclasses can extend it.
 */
using System;
using System.Collections.Generic;

namespace Omron.Drives.DeviceParametersSortStrategy
{
    internal class XSeriesStrategy : DefaultStrategy
    {         
        private const string PidModeRole = "PID_MODE";
        private const string PidScaleRole = "PID_SCALE_CONVERSION";

        private List<string> firstParamsToRead;
        /// <summary>
        /// Built once on first access from the list stored at that moment, then cached, so a later
        /// InitializeStrategy call does not rebuild it.
        /// </summary>
        protected List<string> FirstParamsToRead
        {
            get
            {
                if (firstParamsToRead == null)
                    firstParamsToRead = GetFirstParamsToReadCollection();

                return firstParamsToRead;
            }
        }

        public override void SortDeviceParameters()
        {
            base.SortDeviceParameters();
 
            // Walking backward makes the list's first entry end up first: for [A, B], B is moved
            // to the front, then A, giving A, B, and then the rest.
            for (int i = FirstParamsToRead.Count - 1; i > -1; i--)
            {
                PutParameterAtFirstPlace(FirstParamsToRead[i]);
            }
        }

        protected void PutParameterAtFirstPlace(string parameterIndex)
        {
            IParameter parameter = null;
            // Only the last occurrence of a matching index is moved, and a missing index leaves
            // the list unchanged.
            for (int i = DeviceParameters.Count - 1; i > -1; i--)
            {
                if (String.Compare(DeviceParameters[i].Index, parameterIndex) == 0)
                {
                    parameter = DeviceParameters[i];
                    DeviceParameters.RemoveAt(i);
                    break;
                }
            }

            if (parameter != null)
                DeviceParameters.Insert(0, parameter);
        }

        protected virtual List<string> GetFirstParamsToReadCollection()
        {
            var firstParamsCollection = new List<string>();

            string paramToRead = FindParameterIndexByRole(PidModeRole);
            if (!String.IsNullOrEmpty(paramToRead))
                firstParamsCollection.Add(paramToRead);

            paramToRead = FindParameterIndexByRole(PidScaleRole);
            if (!String.IsNullOrEmpty(paramToRead))
                firstParamsCollection.Add(paramToRead);

            return firstParamsCollection;
        }

        protected string FindParameterIndexByRole(string role)
        {
            if (role == null)
                throw new ArgumentNullException("role", "Argument 'role' cannot be null.");

            // Throws when no list has been stored through InitializeStrategy.
            if (DeviceParameters == null)
                throw new ArgumentNullException("list", "Argument 'list' cannot be null.");

            foreach (IParameter p in DeviceParameters)
            {
                if (p.Roles.Contains(role))
                    return p.Index;
            }
            return null;
        }
    }
}
