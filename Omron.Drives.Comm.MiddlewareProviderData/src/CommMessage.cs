using System;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.MiddlewareProviderData
{
    public class CommMessage
    {
        object message;

        /// <summary>
        /// Method to set the message.
        /// </summary>
        /// <typeparam name="T">Type of the command to set the message.</typeparam>
        /// <param name="message">Object containing the message.</param>
        public void SetMessage<T>(T message) 
        {
            this.message = message;
        }

        /// <summary>
        /// Generic method to get the value.
        /// </summary>
        /// <typeparam name="T">Type of the value expected.</typeparam>
        /// <returns>return object of type T.</returns>
        public T GetMessage<T>() 
        {
            // Null never passes this check, so a stored null or a message that was never set
            // throws even when T is a reference type. A boxed value only matches its exact type,
            // so a message set as int cannot be read as long.
            if (!(message is T)) 
            {
                throw new InvalidOperationException("The type of the message is incorrect");
            }

            // The check above guarantees this cast cannot throw.
            return (T)message;
        }
    }
}
