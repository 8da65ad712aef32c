/*
 * Exception signalling that a drive parameter's value lies outside its allowed range, carrying the
 * offending parameter when built from one.
 */
using System;
using System.Runtime.Serialization;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    [Serializable]
    public class ParameterOutOfRangeException : CAException
    {
        public ParameterOutOfRangeException()
        {
        }

        /// <summary>
        /// The message embeds the parameter's index, current value, minimum and maximum, and a null
        /// parameter throws NullReferenceException while it is built.
        /// </summary>
        public ParameterOutOfRangeException(ICAParameter parameter) : base("Parameter " + parameter.Index + " is out of range.  Current: " + parameter.CurrentValue + ", Min: " + parameter.Minimum + ", Max: " + parameter.Maximum)
        {
            this.Parameter = parameter;
        }

        public ParameterOutOfRangeException(string msg) : base(msg)
        {
        }

        public ParameterOutOfRangeException(string msg, Exception inner) : base(msg, inner)
        {
        }

        protected ParameterOutOfRangeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Only the parameter-taking constructor sets this; the others leave it null.
        /// </summary>
        public ICAParameter Parameter { get; set; }
    }
}
