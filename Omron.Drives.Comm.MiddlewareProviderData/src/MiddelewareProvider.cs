using System;
using System.Linq;
using Omron.Drives.Comm.Protocols;
using Omron.Common.DataModel;

namespace Omron.Drives.Comm.MiddlewareProviderData
{
    public class MiddlewareProviderResponse
    {
        object responseData;

        /// <summary>
        /// Holds the result as a plain object, so the caller must know which type the provider
        /// returned and cast to it.
        /// </summary>
        public object ResponseData
        {
            get { return responseData; }
            set { responseData = value; }
        }
    }

    //This is an interface that will be generic to both CX server and T21
    public interface IMiddlewareProvider : IDisposable
    {
        //THis is used to initialize the middleware provider
        bool Initialize(ICADeviceConnection connection);
        //This is used to close the connection from the middle ware;
        void Close();
        //This is used to send the command to the middleware Provider
        MiddlewareProviderResponse Send(IBaseCommand command);

    }
    /// <summary>
    /// This is the interface used for direct connection providers such as the
    /// T21 PCI Card and T21 USB cards
    /// </summary>
    public interface IMiddlewareDirectProvider: IMiddlewareProvider, IDisposable
    {
        /// <summary>
        /// Method to initialize the properties of the T21 middleware
        /// </summary>
        bool InitializeProperties();
    }

    /// <summary>
    /// Each kind has a fixed explicit number, so adding a kind should take a new value instead of
    /// renumbering the existing ones.
    /// </summary>
    public enum MiddlewareProviderType
    {
        CXServer = 0,
        CXServerRawFins = 1,
        Socket = 2,
        Direct = 3,
        Nex = 4

    }
}
