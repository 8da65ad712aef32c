/*
 * Maps the error information in a NEXResponse onto the library's exception types in up to four
 * stages. CheckError screens out non-errors, timeouts and HTTP status codes. CheckStatusCode
 * dispatches on NexError values, and CheckInternalError parses the error code text into a
 * NexInternalError. CheckAbortCode extracts a hexadecimal abort code from the error content and
 * looks up its message among the constants. Several paths return without throwing, so a response
 * flagged as an error does not necessarily raise an exception.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Omron.Common.DataModel;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.ErrorManaging
{
    public class NEXErrorManager : BaseErrorManager
    {
        /// <summary>
        /// These are the message texts used by CheckAbortCode, one per handled NexAbortCode.
        /// Unknown is a format string whose single placeholder receives the code as four hex
        /// digits.
        /// </summary>
        const string ToggleBit = "Toggle Bit Not Changed";

        const string SDOTimeout = "SDO protocol timeout";

        const string SpecifierNotValid = "Client/Server command specifier not valid or unknow";

        const string OutOfMemory = "Out of memory";

        const string UnsupportedAccess = "Unsupported access to an object";

        const string WriteOnlyObjectReaded = "Attempt to read a write only object";

        const string ReadOnlyObjectWritten = "Attempt to write a read only object";

        const string ObjectNotExists = "The object doesn't exist in the object dictionary";

        const string ObjectNotMapped = "The object cannot be mappend into the PDO";

        const string ObjectExceedsPDOLenght = "The number and length of the objects to be mapped would exceed the PDO length";

        const string ParameterIncompatibility = "General parameter incompatibility reason";

        const string DeviceIncompatibility = "Generai internal incompatibility in the device";

        const string HardwareError = "Access failed due to hardware error";

        const string ParameterLengthNoMatch = "Data type doesn't match, length of service parameter doesn't match";

        const string ParameterLengthTooHigh = "Data type doesn't match, length of service parameter too high";

        const string ParameterLengthTooLow = "Data type doesn't match, length of service parameter too low";

        const string SubIndexNotExists = "Subindex doesn't exist";

        const string WriteValueExceeded = "Value range of parameter exceed (only for write access)";

        const string WriteValueTooHigh = "Value of parameter written too high";

        const string WriteValueTooLow = "Value of parameter written too low";

        const string MaxValueLesserThanMin = "Maximum value is less than minimum value";

        const string GeneralError = "General error";

        const string CannotTransferData = "Data cannot be transferred or stored to the application";

        const string CannotTransferDataLocalCtr = "Data cannot be transferred or stored to the application because of local control";

        const string WrongDeviceStateCannotTransfer = "Data cannot be transferred or stored to the application because of the present device state";

        const string ODGenerationFails = "Object Dictionary dynamic generation fails or no object dictionary is present";

        const string Unknown = "Unknown abort code: {0}";

        public NEXErrorManager()
        {
        }

        /// <summary>
        /// Input that is not a NEXResponse, null included, gets ArgumentException before any field
        /// is read. A response with ErrorDetected false returns quietly.
        /// </summary>
        public override void CheckError(object response, bool ignoreAlarms, bool ignoreOptionBoardErrors)
        {
            if (!(response is NEXResponse))
            {
                throw new ArgumentException("The response object sent to a NEXErrorManager must be of type NEXRespone", "response");
            }

            NEXResponse nexResponse = response as NEXResponse;

            if (nexResponse.ErrorDetected)
            {
                // An error response with empty StatusContent is reported as a middleware timeout
                // without looking at any code.
                if (!string.IsNullOrEmpty(nexResponse.StatusContent))
                {
                    // The HTTP test comes first, so a status code defined in both HttpStatusCode
                    // and NexError is reported as an HTTP error.
                    if (Enum.IsDefined(typeof(HttpStatusCode), nexResponse.StatusCode))
                    {
                        throw new ConnectionErrorException(
                           String.Format(CultureInfo.CurrentCulture, "HTTP Error detected: {0}.\nStatus code: {1}.\nStatus Description: {2}.\nDevice details: {3}",
                               String.Format("Error code: {0}, Error description: {1}", nexResponse.ErrorCode, nexResponse.ErrorMessage),
                               nexResponse.StatusCode.ToString(CultureInfo.InvariantCulture),
                               nexResponse.StatusContent,
                               DeviceDetails));
                    }
                    else
                    {
                        // Codes outside HttpStatusCode continue into the NEX-specific table.
                        this.CheckStatusCode(nexResponse);
                    }

                }
                else
                {
                    throw new ConnectionErrorException("Error received from NEX Middleware: The operation has timed out");
                }
            }
        }

        /// <summary>
        /// Status codes outside NexError raise NexException. Defined codes without a case return
        /// without an exception, and so do internal API errors that CheckInternalError lets pass.
        /// </summary>
        private void CheckStatusCode(NEXResponse nexResponse)
        {
            if (Enum.IsDefined(typeof(NexError), nexResponse.StatusCode))
            {
                switch ((NexError)nexResponse.StatusCode)
                {
                    case NexError.UnknownCommandCrcMismatch:
                    case NexError.ExecutionErrorMalformedData:
                    case NexError.ArgumentsNotSupported:
                    case NexError.NexRequestToDeviceTimeout:
                    case NexError.NexRequestToDeviceError:
                        // All five listed codes share one message built from the enum name of the
                        // status code.
                        throw new NexException(
                           String.Format(CultureInfo.CurrentCulture, "Error '{0}' detected in NEX response: {1}. DeviceDetails: {2}",
                               Enum.GetName(typeof(NexError), nexResponse.StatusCode),
                               nexResponse.ErrorMessage,
                               DeviceDetails));
                    case NexError.InternalApiError:
                        this.CheckInternalError(nexResponse);
                        break;
                }
            }
            else
            {
                throw new NexException(
                        String.Format(CultureInfo.CurrentCulture, "Unknow error detected in NEX response: {0}. DeviceDetails: {1}",
                            nexResponse.ErrorMessage,
                            DeviceDetails));
            }
        }

        /// <summary>
        /// ErrorCode is cast to string and parsed as a NexInternalError name or numeric value. A
        /// value matching neither makes Enum.Parse throw ArgumentException, and a null makes it
        /// throw ArgumentNullException.
        /// </summary>
        private void CheckInternalError(NEXResponse nexResponse)
        {
            NexInternalError error = (NexInternalError)Enum.Parse(typeof(NexInternalError), (string)nexResponse.ErrorCode); ;

            switch (error)
            {
                case NexInternalError.DriveNotFound:
                    // This message carries the raw status and error contents instead of
                    // DeviceDetails.
                    throw new DriveNotFoundException(String.Format(CultureInfo.CurrentCulture, "Drive not found. Cannot connect to device.\nNEX Status: {0}, NEX error: {1}.", 
                        nexResponse.StatusContent, nexResponse.ErrorContent));

                case NexInternalError.DeviceModeNotCompatible:
                    throw new DeviceStateException(String.Format(CultureInfo.CurrentCulture, "Device is in wrong mode.\nDevice details: {0}", DeviceDetails));

                case NexInternalError.InternalError:
                    throw new NexException(
                        String.Format(CultureInfo.CurrentCulture, "Internal API error returned from NEX middleware: {0}. DeviceDetails: {1}", nexResponse.ErrorMessage, DeviceDetails));

                // DeviceBusy and DeviceIsBusy differ only in whether the message names the slave
                // device or the NEX device.
                case NexInternalError.DeviceBusy:
                    throw new NexException(
                        String.Format(CultureInfo.CurrentCulture, "The slave device is in busy state: {0}. DeviceDetails: {1}", nexResponse.ErrorMessage, DeviceDetails));

                case NexInternalError.DeviceIsBusy:
                    throw new NexException(
                        String.Format(CultureInfo.CurrentCulture, "The NEX device is in busy state: {0}. DeviceDetails: {1}", nexResponse.ErrorMessage, DeviceDetails));

                // Timeout and link-off are raised as connection errors rather than as
                // NexException.
                case NexInternalError.Timeout:
                    throw new ConnectionErrorException(
                        String.Format(CultureInfo.CurrentCulture, "NEX timeout detected. Device details: {0}", DeviceDetails));

                case NexInternalError.LinkOff:
                    throw new ConnectionErrorException(
                        String.Format(CultureInfo.CurrentCulture, "Link Off error detected. Device details: {0}", DeviceDetails));

                case NexInternalError.ValidationError:
                    throw new NexException(
                      String.Format(CultureInfo.CurrentCulture, "Invalid request sent to the NEX middleware: {0}. DeviceDetails: {1}", nexResponse.ErrorMessage, DeviceDetails));

                case NexInternalError.InvalidResponseReceived:
                    throw new NexException(
                      String.Format(CultureInfo.CurrentCulture, "Invalid response returned from the NEX middleware: {0}. DeviceDetails: {1}", nexResponse.ErrorMessage, DeviceDetails));

                // The abort code is decoded from ErrorContent. When none can be found,
                // CheckAbortCode returns and so does this method.
                case NexInternalError.AbortCodeReceived:
                    this.CheckAbortCode(nexResponse);
                    break;

                // These three codes end without an exception, as do any NexInternalError values
                // that have no case here.
                case NexInternalError.NexRequestToDeviceError:
                case NexInternalError.UnknownNexRequestToDeviceError:
                case NexInternalError.NexSubAddressError:
                    break;

                case NexInternalError.InvalidCable:
                    throw new NexException(
                        String.Format(CultureInfo.CurrentCulture, "Invalid cabling error: {0}. Please check the input and output cable of the drives are correctly wired", nexResponse.ErrorMessage)); 
            }
        }

        /// <summary>
        /// Looks for the first parenthesised run of digits, commas, spaces and the letter x in
        /// ErrorContent, such as (0x1234). With no match, the method returns without throwing.
        /// </summary>
        private void CheckAbortCode(NEXResponse nexResponse)
        {
            Regex regex = new Regex(@"\([0-9, x]*\)");
            MatchCollection mc = regex.Matches(nexResponse.ErrorContent);
            NexAbortCode abortCode;

            if (mc != null && mc.Count > 0)
            {
                // The parentheses are stripped, and if more than two characters remain the first
                // two are dropped. For example, (0x1234) becomes 1234.
                string errorCode = mc[0].ToString().Replace("(", string.Empty).Replace(")", string.Empty);

                if (errorCode.Length > 2)
                {
                    errorCode = errorCode.Remove(0, 2);
                }

                try
                {
                    int ec = 0;
                    // AllowHexSpecifier accepts hex digits without a 0x prefix, which is why the
                    // prefix is removed above. If parsing fails, ec stays 0 and goes through the
                    // same enum check.
                    int.TryParse(errorCode, System.Globalization.NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ec);

                    // Convert.ToInt64 needs ErrorCode to hold a number; a non-numeric string makes
                    // it throw FormatException instead of this NexException.
                    if (!Enum.IsDefined(typeof(NexAbortCode), ec))
                    {
                        throw new NexException(String.Format("The operation aborted. The abort code is undefined. Abort code: 0X{0}", ec.ToString("X4")), Convert.ToInt64(nexResponse.ErrorCode, CultureInfo.InvariantCulture));
                    }

                    abortCode = (NexAbortCode)ec;
                    string abortErrorMessage = string.Empty;

                    // Each case only selects a message; the exception is thrown once, after the
                    // switch.
                    switch (abortCode)
                    {
                        case NexAbortCode.ToggleBitNotChanged:
                            abortErrorMessage = ToggleBit;
                            break;
                        case NexAbortCode.SDOProtocolTimedOut:
                            abortErrorMessage = SDOTimeout;
                            break;
                        case NexAbortCode.CommandSpecifierNotValidOrUnknow:
                            abortErrorMessage = SpecifierNotValid;
                            break;
                        case NexAbortCode.OutOfMemory:
                            abortErrorMessage = OutOfMemory;
                            break;
                        case NexAbortCode.UnsupportedAccessToObject:
                            abortErrorMessage = UnsupportedAccess;
                            break;
                        case NexAbortCode.AttemptedReadOnWriteOnlyObject:
                            abortErrorMessage = WriteOnlyObjectReaded;
                            break;
                        case NexAbortCode.AttemptedWriteOnReadOnlyObject:
                            abortErrorMessage = ReadOnlyObjectWritten;
                            break;
                        case NexAbortCode.ObjectDoesNotExists:
                            abortErrorMessage = ObjectNotExists;
                            break;
                        case NexAbortCode.ObjectCannotBeMapped:
                            abortErrorMessage = ObjectNotMapped;
                            break;
                        case NexAbortCode.ObjectExceedsPDOLenght:
                            abortErrorMessage = ObjectExceedsPDOLenght;
                            break;
                        case NexAbortCode.ParameterIncompatibility:
                            abortErrorMessage = ParameterIncompatibility;
                            break;
                        case NexAbortCode.DeviceIncompatibility:
                            abortErrorMessage = DeviceIncompatibility;
                            break;
                        case NexAbortCode.HardwareError:
                            abortErrorMessage = HardwareError;
                            break;
                        case NexAbortCode.DataTypeDoesNotMatch:
                            abortErrorMessage = ParameterLengthNoMatch;
                            break;
                        case NexAbortCode.DataTypeDoesNotMatchParameterLengthTooHigh:
                            abortErrorMessage = ParameterLengthTooHigh;
                            break;
                        case NexAbortCode.DataTypeDoesNotMatchParameterLengthTooLow:
                            abortErrorMessage = ParameterLengthTooLow;
                            break;
                        case NexAbortCode.SubIndexDoesNotExist:
                            abortErrorMessage = SubIndexNotExists;
                            break;
                        case NexAbortCode.ValueRangeOfParameterExceeded:
                            abortErrorMessage = WriteValueExceeded;
                            break;
                        case NexAbortCode.ValueOfParameterWrittenTooHigh:
                            abortErrorMessage = WriteValueTooHigh;
                            break;
                        case NexAbortCode.ValueOfParameterWrittenTooLow:
                            abortErrorMessage = WriteValueTooLow;
                            break;
                        case NexAbortCode.MaximunValueIsLessThanMinimumValue:
                            abortErrorMessage = MaxValueLesserThanMin;
                            break;
                        case NexAbortCode.GeneralError:
                            abortErrorMessage = GeneralError;
                            break;
                        case NexAbortCode.DataCannotBeTransferedOrStoredToTheApplication:
                            abortErrorMessage = CannotTransferData;
                            break;
                        case NexAbortCode.DataCannotBeTransferedOrStoredToTheApplicationBecauseOfLocalControl:
                            abortErrorMessage = CannotTransferDataLocalCtr;
                            break;
                        case NexAbortCode.DataCannotBeTransferedOrStoredToTheApplicationBecauseOfPresentDeviceState:
                            abortErrorMessage = WrongDeviceStateCannotTransfer;
                            break;
                        case NexAbortCode.ODDynamicGenerationFails:
                            abortErrorMessage = ODGenerationFails;
                            break;
                        // Reached for codes defined in NexAbortCode that have no case above.
                        default:
                            abortErrorMessage = string.Format(Unknown, ec.ToString("X4", CultureInfo.InvariantCulture));
                            break;
                    }

                    // Handled abort codes surface as an OptionBoardException whose code is the
                    // numeric ErrorCode, not the abort code.
                    throw new OptionBoardException(abortErrorMessage, Convert.ToInt64(nexResponse.ErrorCode, CultureInfo.InvariantCulture));
                }
                catch (InvalidCastException)
                {
                    // Only InvalidCastException lands here, which Convert.ToInt64 raises for
                    // values that cannot be converted. It is traced as a warning, and the method
                    // then returns without throwing.
                    System.Diagnostics.Trace.TraceWarning(
                        "The error content of the nexResponse response doesn't contains any abort code. ErrorContent: {0}",
                        nexResponse.ErrorContent);
                }
            }
        }
    }
}
