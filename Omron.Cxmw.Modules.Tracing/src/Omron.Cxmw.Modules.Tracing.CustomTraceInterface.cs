/*
 * Declares the COM-visible contracts for creating and using trace sources, and the WCF contract
 * that WcfTraceListener calls.
 */
namespace Omron.Cxmw.Modules.Tracing{using System;using System.Collections.Generic;using System.Text;using System.Runtime.Serialization;using System.Runtime.InteropServices;using System.Diagnostics;using System.ServiceModel;
/// <summary>
/// Only the level-gated calls and LoadConfig are exposed through COM.
/// </summary>
[Guid("6FBC89B8-74D8-4b08-B375-138CA5B08369")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]public interface ICustomTraceSource{void TraceError(string message,int id);void TraceError(string message);void TraceWarning(string message,int id);void TraceWarning(string message);void TraceInformation(string message,int id);void TraceInformation(string message);void Trace(string message,int id);void Trace(string message);void LoadConfig(string path);}
/// <summary>
/// Both operations are one-way, so the listener never waits for a reply.
/// </summary>
[Guid("52724C2F-D03D-4f3b-AC86-794138EADF73")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]public interface ICustomTraceFactory{ICustomTraceSource CreateInstance(string name);}[ServiceContract][ComVisible(false)]public interface ITraceService

{[ComVisible(false)][OperationContract(IsOneWay=true)]void TraceData(EventCache eventCache,string source,TraceEventType eventType,int id,params object[] data);[ComVisible(false)][OperationContract(IsOneWay=true)]void KeepAlive();}}
