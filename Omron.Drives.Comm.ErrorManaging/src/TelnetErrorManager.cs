/*
 * Treats a Telnet reply as an unknown-command error when its text contains a fixed marker, raising
 * InvalidOperationException; any other string reply passes.
 */
using System;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.ErrorManaging
{
    public class TelnetErrorManager : BaseErrorManager
    {
        private const string ErrorString = "%[COMMAND 1] Command not recognized";

        public override void CheckError(object response)
        {
            this.CheckError(response, false, false);
        }

        /// <summary>
        /// Contains is an ordinal, case-sensitive search, so the marker must appear exactly as
        /// written.
        /// </summary>
        public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
        {
            string data = response as string;

            if (data.Contains(ErrorString))
            {
                throw new InvalidOperationException("The command sent to the telned endpoint doesn't exists (Command not recognized)");
            }
        }
    }
}
