using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Omron.Common.DataModel;
using Omron.Cxmw.Modules.Messaging;
using Omron.Drives.Comm.MiddlewareProviderData;
using Omron.Drives.Comm.Protocols;

namespace Omron.Drives.Comm.MiddlewareProviders
{
    /// <summary>
    /// NEX Middleware provider.
    /// </summary>
    public class NEXMiddlewareProvider : IMiddlewareProvider
    {
        /// <summary>
        /// The connection to use.
        /// </summary>
        private ICADeviceConnection connection = null;


        private HttpConnection httpConnection = null;

        private string baseUrl;

        /// <summary>
        /// Initializes a new instance of the <see cref="NEXMiddlewareProvider"/> class.
        /// </summary>
        public NEXMiddlewareProvider()
        {
        }

        #region IMiddlewareProvider methods

        /// <summary>
        /// Initializes the IMiddlewareProvider.
        /// </summary>
        /// <param name="connection">The <see cref="ICADeviceConnection"/> settings to use as connection points.</param>
        /// <returns>True if successful. False otherwise.</returns>
        public bool Initialize(ICADeviceConnection connection)
        {
            // Both checks run before any state changes, so a rejected call leaves the provider
            // untouched.
            if (connection == null)
            {
                throw new ArgumentNullException("connection", "The 'connection' parameter cannot be null.");
            }

            if (string.IsNullOrEmpty(connection.GatewayConfigString))
            {
                throw new ArgumentException("The 'connection.ConfigString' property cannot be null.", "connection");
            }

            this.connection = connection;

            // The endpoint path is appended as is. A trailing slash in the gateway string gives a
            // double slash.
            this.baseUrl = connection.GatewayConfigString + "/cgi-bin/ecat.fcgi";

            // The direct cast throws InvalidCastException if the factory returns a different
            // connection type. Only a null result gets the ArgumentException below.
            httpConnection = (HttpConnection)ConnectionFactory.CreateInstance(baseUrl);	
            
            if (this.httpConnection == null)
            {
                throw new ArgumentException("connection.ConfigString", "The 'connection.ConfigString' property contains an invalid url.");
            }

            // Connect is checked through IsConnected rather than by a return value. A failed
            // connect surfaces as MiddlewareProviderException.
            this.httpConnection.Connect();	
            if (!this.httpConnection.IsConnected)
            {
                throw new MiddlewareProviderException(string.Concat("Cannot connect to ", this.baseUrl));
            }
                
            return true;
        }

        /// <summary>
        /// Closes the IMiddlewareProvider.
        /// </summary>
        public void Close()
        {
            if (this.httpConnection != null && this.httpConnection.IsConnected)
            {
                this.httpConnection.Close();
            }
        }

        /// <summary>
        /// Send a command to the underlying <see cref="ICADeviceConnection"/>.
        /// </summary>
        /// <param name="command">The command to send.</param>
        /// <returns>The <see cref="MiddlewareProviderResponse"/> object containing the response.</returns>
        public MiddlewareProviderResponse Send(IBaseCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command", "The 'command' parameter cannot be null.");
            }

            // Using "as" turns a wrong type into an ArgumentException instead of an
            // InvalidCastException.
            NEXCommand nexCommand = command as NEXCommand;

            if (nexCommand == null)
            {
                throw new ArgumentException("'command' has to be of type NEXCommand.", "command");
            }

            // A null result from the request gives null ResponseData and no exception.
            return new MiddlewareProviderResponse() { ResponseData = this.SendAndReceiveBinary(nexCommand) };
        }

        public void Dispose()
        {
            if(this.httpConnection != null)
            {
                this.httpConnection.Dispose();
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Executes a GET request, and parses the response to the <see cref="NEXResponse"/> class.
        /// </summary>
        /// <param name="command">The command to send.</param>
        /// <returns>The <see cref="NEXResponse"/> object containing the response.</returns>
        private NEXResponse SendAndReceiveString(NEXCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command", "'command' cannot be null.");
            }

            // Unlike the binary path, this method checks the connection state first and lets
            // non-HTTP exceptions propagate.
            if (this.httpConnection == null || !this.httpConnection.IsConnected)
            {
                throw new InvalidOperationException("The 'httpConnection' must be connected.");
            }

            NEXResponse response = null;

            try
            {
                HttpRequestType httpRequest = new HttpRequestType();
                httpRequest.HttpMethod = HttpRequestType.HttpMethods.GetRequest;

                List<Byte> address = new List<byte>();

                address.AddRange(command.CommandData);

                IResponse ret = this.httpConnection.Request(address.ToArray());

                if (ret != null)
                {
                    response = new NEXResponse(ret.GetString());
                }
            }
            catch (HttpException exception)
            {
                // HTTP failures become an error response instead of an exception, so callers have
                // to inspect the NEXResponse.
                response = new NEXResponse(exception.ErrorCode, exception.ErrorContent, (int)exception.StatusCode, ((System.Net.HttpStatusCode)exception.StatusCode).ToString(), exception.Message);
            }

            return response;
        }

        /// <summary>
        /// Executes a GET request, and parses the response to the <see cref="NEXResponse"/> class.
        /// </summary>
        /// <param name="command">The command to send.</param>
        /// <returns>The <see cref="NEXResponse"/> object containing the response.</returns>
        private NEXResponse SendAndReceiveBinary(NEXCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command", "'command' cannot be null.");
            }

            NEXResponse response = null;

            HttpRequestType httpRequest = new HttpRequestType();
            httpRequest.HttpMethod = HttpRequestType.HttpMethods.GetRequest;

            List<Byte> address = new List<byte>();

            address.AddRange(command.CommandData);
            // There is no connection check here. A null httpConnection is caught below and
            // reported as an error response.
            IResponse ret = null;

            try
            {
                ret = this.httpConnection.Request(address.ToArray());

                if (ret != null)
                {
                    response = new NEXResponse(ret.GetBytes());
                }
            }
            catch (HttpException exception)
            {
                response = new NEXResponse(exception.ErrorCode, exception.ErrorContent, (int)exception.StatusCode, ((System.Net.HttpStatusCode)exception.StatusCode).ToString(), exception.Message);
            }
            catch(Exception e)
            {
                // Every other failure, including a NullReferenceException, is also turned into an
                // error response with status 0.
                response = new NEXResponse(string.Empty, e.Message, 0, string.Empty, string.Format("Error received from NEX Middleware: {0}", e.Message)); 
            }
            return response;
        }

        /// <summary>
        /// Retrieves the url of an object with the requested name.
        /// </summary>
        /// <param name="url">The uri of the container object.</param>
        /// <param name="name">The name of the object to find.</param>
        /// <returns>The fully qualified url of the object.</returns>
        private string FindReference(string url, string name)
        {
            string ret = null;
            
            // This reconnects to a sub-url and closes afterwards. After it returns, httpConnection
            // is no longer connected to baseUrl.
            this.httpConnection.Connect(this.baseUrl + url);

            IResponse response = this.httpConnection.Request(string.Empty);
            
            XmlReader reader = XmlReader.Create(response.GetStreamReader());
            // The search stops at the first node with the matching name, so later duplicates are
            // ignored. If none match, the result is null.
            while (reader.Read())
            {
                if (reader.Name == name)
                {
                    ret = reader.GetAttribute("href");
                    break;
                }
            }

            reader.Close();

            this.httpConnection.Close();

            return ret;
        }

        /// <summary>
        /// Retrieves the url of an object with the requested name and tag.
        /// </summary>
        /// <param name="type">The type of request.</param>
        /// <param name="url">The uri of the container object.</param>
        /// <param name="name">The name of the object to find.</param>
        /// <param name="tag">The value of the abbrevName attribute to search for.</param>
        /// <returns>The fully qualified url of the object or port number.</returns>
        private string FindReference(HttpRequestType type, string url, string name, string tag)
        {
            string ret = null;

            // Unlike the two-argument overload, the connection to the sub-url is left open after
            // this call.
            this.httpConnection.Connect(this.baseUrl + url);

            IResponse response = this.httpConnection.Request(string.Empty, type);
            
            XmlReader reader = XmlReader.Create(response.GetStreamReader());
            while (reader.Read())
            {
                if (reader.Name == name)
                {
                    string abbrv = reader.GetAttribute("abbrevName");

                    if (abbrv == tag)
                    {
                        // The lookup order is href, then cgi, then portNumber. The first match
                        // with the right abbrevName ends the search even if all three are null.
                        ret = reader.GetAttribute("href");
                        if (ret == null)
                        {
                            ret = reader.GetAttribute("cgi");
                        }
                        
                        if (ret != null)
                        {
                            break;
                        }
                        
                        ret = reader.GetAttribute("portNumber");
                        break;
                    }
                }
            }

            reader.Close();

            return ret;
        }

        /// <summary>
        /// Retrieves the url of an object with the requested name and tag.
        /// </summary>
        /// <param name="url">The uri of the container object.</param>
        /// <param name="name">The name of the object to find.</param>
        /// <param name="tag">The value of the abbrevName attribute to search for.</param>
        /// <returns>The fully qualified url of the object.</returns>
        private string FindReference(string url, string name, string tag)
        {
            // The three-argument form always uses a POST request.
            return this.FindReference(new HttpRequestType(HttpRequestType.HttpMethods.PostRequest), url, name, tag);
        }
        #endregion
    }
}
