/*
 * Routes messages from COM or .NET callers into System.Diagnostics listeners, and can carry each
 * event over a WCF named pipe. The listeners, their options and the level are read from the
 * registry. CustomTraceFactory hands out CustomTraceSource objects. LoadConfig must run before
 * messages reach any registry-configured listener, because it clears the source's listeners and
 * rebuilds them from the "listeners" subkey. Each trace call checks the switch level and then
 * writes to every listener under a lock shared by all sources. WcfTraceListener turns each event
 * into an EventCache plus data and sends it to an ITraceService endpoint, but only while a named
 * global event is set.
 */
namespace Omron.Cxmw.Modules.Tracing{using System;using System.Diagnostics;
using System.Collections.Specialized;using System.Runtime;using System.Runtime.InteropServices;using Microsoft.Win32;using System.ServiceModel;using System.Security.AccessControl;using System.Threading;[ClassInterface(ClassInterfaceType.None)]
[Guid("A9462FBA-F663-4598-8D0A-D26C03E5C88E")]public class CustomTraceSource:ICustomTraceSource{TraceSource mTrace;public CustomTraceSource(string name){mTrace=new TraceSource(name);}public virtual void TraceError(string message,int id){if(mTrace.Switch.Level>=SourceLevels.Error)
{DumpMessage(TraceEventType.Error,message,id);}}public virtual void TraceError(string message){if(mTrace.Switch.Level>=SourceLevels.Error)
{DumpMessage(TraceEventType.Error,message,0);}}public virtual void TraceWarning(string message,int id){if(mTrace.Switch.Level>=SourceLevels.Warning)
{DumpMessage(TraceEventType.Warning,message,id);}}public virtual void TraceWarning(string message){if(mTrace.Switch.Level>=SourceLevels.Warning)
{DumpMessage(TraceEventType.Warning,message,0);}}public virtual void TraceInformation(string message,int id){if(mTrace.Switch.Level>=SourceLevels.Information)
{DumpMessage(TraceEventType.Information,message,id);}}public virtual void TraceInformation(string message){if(mTrace.Switch.Level>=SourceLevels.Information)
{DumpMessage(TraceEventType.Information,message,0);}}public virtual void Trace(string message,int id){if(mTrace.Switch.Level>=SourceLevels.Verbose)
{DumpMessage(TraceEventType.Verbose,message,id);}}public virtual void Trace(string message){if(mTrace.Switch.Level>=SourceLevels.Verbose)
{DumpMessage(TraceEventType.Verbose,message,0);}}[ComVisible(false)]public virtual void Trace(string message,int id,TraceEventType type){DumpMessage(type,message,id);}[ComVisible(false)]public virtual void Trace(string message,TraceEventType type){DumpMessage(type,message,0);}public void LoadConfig(string path){
// The level checks above compare SourceLevels values: with level Warning (7), TraceError passes
// because 7 >= 3, while TraceInformation is dropped because 7 < 15. The overloads taking a
// TraceEventType skip the check. The overload below throws ArgumentNullException for a null key or
// path. It clears all listeners before opening the subkey, so a missing subkey leaves the source
// with none.
LoadConfig(Registry.LocalMachine,path);}[ComVisible(false)]public TraceListenerCollection Listeners{get{return mTrace.Listeners;}}[ComVisible(false)]public StringDictionary Attributes{get{return mTrace.Attributes;}}[ComVisible(false)]public SourceLevels SourceLevels{get{return mTrace.Switch.Level;}}[ComVisible(false)]public void LoadConfig(RegistryKey key,string path){if(key==null||path==null)
{throw new ArgumentNullException();}Initialize();RegistryKey regKey=key.OpenSubKey(path,false);if(regKey==null)
{return;}LoadListenersConfig(regKey);}void Initialize(){mTrace.Listeners.Clear();}void LoadListenersConfig(RegistryKey regKey){if(regKey!=null){RegistryKey listenerKey=regKey.OpenSubKey("listeners");if(listenerKey!=null){foreach(string subListener in listenerKey.GetSubKeyNames()){RegistryKey subListenerKey=listenerKey.OpenSubKey(subListener);if(subListenerKey!=null){LoadSingleListenerConfig(subListenerKey);}}}}}
/// <summary>
/// A listener is skipped unless "enable" parses as true. This value is read outside the try below,
/// so text bool.Parse rejects, such as "1", throws out of LoadConfig and stops the remaining
/// listeners from loading.
/// </summary>
void LoadSingleListenerConfig(RegistryKey regKey){if(regKey!=null){bool enable=bool.Parse((string)regKey.GetValue("enable",bool.FalseString));if(!enable){return;}
// Missing values fall back to an empty assembly and type name, Off for the level and None for the
// output options.
char[]separator={','};string assemblyString=(string)regKey.GetValue("assembly","");string listenerTypeString=(string)regKey.GetValue("type","");string initializeData=(string)regKey.GetValue("initializeData","");string sourceLevels=(string)regKey.GetValue("sourceLevel","Off");string outputOptions=(string)regKey.GetValue("traceOutputOptions","None");
// The listener is built from the named assembly and type, matched ignoring case, with
// initializeData as the single constructor argument. Every value under the Attributes subkey is
// copied into its Attributes. Any failure, including a type that is not found and so yields null,
// is swallowed, and that listener is skipped.
try{System.Reflection.Assembly assembly=System.Reflection.Assembly.Load(assemblyString);object[]args={initializeData};TraceListener listener=(TraceListener)assembly.CreateInstance(listenerTypeString,true,System.Reflection.BindingFlags.CreateInstance,null,args,null,null);RegistryKey attrRegkey=regKey.OpenSubKey("Attributes");if(attrRegkey!=null){foreach(string attrName in attrRegkey.GetValueNames())
{listener.Attributes.Add(attrName,(string)attrRegkey.GetValue(attrName));}}string[]options=outputOptions.Split(separator);foreach(string option in options){listener.TraceOutputOptions|=ToTraceOptions(option);}
// Each loaded listener overwrites the shared switch level, so the last one loaded wins; a failed
// listener leaves the level unchanged. Names match exactly and case-sensitively, so "Critical" or
// "verbose" maps to Off or None. Options are split on commas without trimming: "DateTime,ThreadId"
// gives DateTime|ThreadId, but "DateTime, ThreadId" gives only DateTime.
mTrace.Listeners.Add(listener);mTrace.Switch.Level=ToSourceLevel(sourceLevels);}catch(Exception){}}}SourceLevels ToSourceLevel(string level){switch(level){case "Information":return SourceLevels.Information;case "Verbose":return SourceLevels.Verbose;case "Error":return SourceLevels.Error;case "Warning":return SourceLevels.Warning;default:return SourceLevels.Off;}}TraceOptions ToTraceOptions(string option){switch(option){case "Callstack":return TraceOptions.Callstack;case "DateTime":return TraceOptions.DateTime;case "LogicalOperationStack":return TraceOptions.LogicalOperationStack;case "ProcessId":return TraceOptions.ProcessId;case "ThreadId":return TraceOptions.ThreadId;case "Timestamp":return TraceOptions.Timestamp;default:return TraceOptions.None;}}void DumpMessage(TraceEventType type,string message,int id){foreach(TraceListener listener in mTrace.Listeners){try{lock(mSync)
{listener.TraceData(new TraceEventCache(),mTrace.Name,type,id,new string[]{message});
// Each message is flushed as soon as it is written, under the static lock, so writes from all
// sources are serialized. An exception from one listener is swallowed so the others still receive
// the message.
listener.Flush();}}catch{}}}
/// <summary>
/// Shared by every CustomTraceSource; WcfTraceListener uses its own separate lock object.
/// </summary>
static object mSync=new object();}
}namespace Omron.Cxmw.Modules.Tracing{using System;
using System.Collections.Generic;using System.Text;using System.Diagnostics;using System.Runtime.Serialization;
/// <summary>
/// Copies the TraceEventCache values once, in the constructor, so the time and thread sent are
/// those at construction. The properties have setters so the data contract serializer can fill an
/// instance on the receiving side.
/// </summary>
[DataContract]public class EventCache{public EventCache(TraceEventCache eventCache){mDateTime=eventCache.DateTime;mProcessId=eventCache.ProcessId;mThreadId=eventCache.ThreadId;mTimestamp=eventCache.Timestamp;}[DataMember]public DateTime DateTime{get{return mDateTime;}set{mDateTime=value;}}[DataMember]public int ProcessId{get{return mProcessId;}set{mProcessId=value;}}[DataMember]public string ThreadId{get{return mThreadId;}set{mThreadId=value;}}[DataMember]public long Timestamp{get{return mTimestamp;}set{mTimestamp=value;}}
DateTime mDateTime;int mProcessId;string mThreadId;long mTimestamp;}}namespace Omron.Cxmw.Modules.Tracing{using System;using System.Collections.Generic;using System.Text;
using System.Runtime.InteropServices;using System.Diagnostics;[Guid("73E4415A-6D6B-4680-8C34-4B07C905BF05")]
[ClassInterface(ClassInterfaceType.None)]public class CustomTraceFactory:ICustomTraceFactory{public CustomTraceFactory()
{}
#region ICustomTraceFactory Members

/// <summary>
/// Each call returns a new source with its own TraceSource of that name; it has no registry
/// listeners until LoadConfig is called on it.
/// </summary>
public ICustomTraceSource CreateInstance(string name)
{

return new CustomTraceSource(name);

}

#endregion

}}namespace Omron.Cxmw.Modules.Tracing
{
using System;

using System.Threading;
using System.Security.AccessControl;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
    /// <summary>
    /// Sends every event over a named pipe, using the endPoint and keepAlive attributes.
    /// </summary>
    public class WcfTraceListener : TraceListener
    {
        /// <summary>
        /// The constructors read no attributes; they load on the first event, so attributes added
        /// after construction, as LoadSingleListenerConfig does, still take effect.
        /// </summary>
        public WcfTraceListener()
            :
            base()
        {
        }
        
        /// <summary>
        /// Matches the single string argument LoadSingleListenerConfig passes, so the registry
        /// initializeData value becomes this listener's Name.
        /// </summary>
        public WcfTraceListener(string name)
            :
            base(name)
        {
        }

        /// <summary>
        /// Write and WriteLine behave the same: the text goes out as one Information event with
        /// source "Unknown" and id 0, and no newline is added.
        /// </summary>
        public override void Write(string message)
        {            WcfTraceData(new TraceEventCache(), "Unknown", TraceEventType.Information, 0, message);        }
        public override void WriteLine(string message)
        {            WcfTraceData(new TraceEventCache(), "Unknown", TraceEventType.Information, 0, message);        }
        /// <summary>
        /// TraceListener accepts only the attribute names listed here from configuration.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {            return new string[] { "endPoint", "keepAlive" };        }
        /// <summary>
        /// Runs once per instance. keepAlive stays false when its text does not parse. The
        /// endpoint, prefixed with Global\, also names the manual-reset event that gates sending.
        /// </summary>
        private void LoadAttributes()
        {            mAttributesLoaded = true;            if(Attributes.ContainsKey("endPoint"))            {                mEndPoint = Attributes["endPoint"];            }            if(Attributes.ContainsKey("keepAlive"))            {                bool.TryParse(Attributes["keepAlive"], out mKeepAlive);            }            Filter = Filter;            try
{

// Opening asks for Modify and Synchronize, enough to wait on and set the event. If opening fails,
// the catch creates the event unsignaled, so nothing is sent until some process sets it.
mSignal = EventWaitHandle.OpenExisting("Global\\" + mEndPoint, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize);

}
catch
{                mSignal = new EventWaitHandle(false, EventResetMode.ManualReset, "Global\\" + mEndPoint);EventWaitHandleSecurity sec = new EventWaitHandleSecurity();
                // Everyone gets the same two rights, so processes under other accounts can open
                // the event with the request above. TraceData passes its data array unchanged to
                // WcfTraceData.
                EventWaitHandleAccessRule rule= new EventWaitHandleAccessRule("Everyone",EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize,AccessControlType.Allow);                sec.AddAccessRule(rule);mSignal.SetAccessControl(sec);}}        public override void TraceData(TraceEventCache eventCache,string source ,TraceEventType eventType,int id,params object[] data)        {            WcfTraceData(eventCache, source, eventType, id, data);        }        private void WcfTraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, params object[] data)        {
            // Attributes load before the try, so a failure creating the event reaches the caller.
            // WaitOne(0) polls without blocking; while the event is unset, the message is dropped.
            // The lock is static because the factory and proxy are static and shared by every
            // instance, and the proxy keeps the address of whichever instance opened it.
            // GetChannel sends KeepAlive on an open proxy when keepAlive is set and drops the
            // proxy if that throws. It opens a new channel with no timeout whenever none is open,
            // and its Closed handler aborts the channel.
            if(mAttributesLoaded==false)
            {                LoadAttributes();                mAttributesLoaded = true;            }            try
            {                if (mSignal.WaitOne(0))                {                    lock (mSync)                    {                        ITraceService channel = this.GetChannel();                        if (channel != null)                        {                            channel.TraceData(new EventCache(eventCache), source, eventType, id, data);                        }                    }                }            }            catch(Exception)            {            }        }        static object mSync = new object();        EventWaitHandle mSignal;        private static ChannelFactory<ITraceService> mFactory = null;        private static ITraceService mProxy = null;        private ITraceService GetChannel()        {            if (mFactory == null)            {                mFactory = new ChannelFactory<ITraceService>(new NetNamedPipeBinding());            }            if ((mProxy != null) && (((IChannel)mProxy).State == CommunicationState.Opened) && (mKeepAlive == true))            {                try                {                    mProxy.KeepAlive();                }                catch                {                    mProxy = null;                }            }            if((mProxy==null)||(((IChannel)mProxy).State!=CommunicationState.Opened))            {                EndpointAddress address = new EndpointAddress(mEndPoint);                mProxy = mFactory.CreateChannel(address);                     ((IChannel)mProxy).Open(TimeSpan.MaxValue);                ((IChannel)mProxy).Closed += new EventHandler(WcfTraceListener_Faulted);            }             return mProxy;
        }        void WcfTraceListener_Faulted(object sender, EventArgs e)        {            IChannel proxy = sender as IChannel;            if (proxy != null)            {                proxy.Abort();                proxy.Close();            }        }
        /// <summary>
        /// Defaults used when the endPoint or keepAlive attribute is absent.
        /// </summary>
        string mEndPoint = "net.pipe://localhost/Omron.Cxmw.Tracing/";        bool mKeepAlive = false;        bool mAttributesLoaded = false;    }}
