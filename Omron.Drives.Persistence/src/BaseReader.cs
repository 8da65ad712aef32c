using System;
using System.Diagnostics;
using System.Xml;

using Omron.Common.DataModel;

namespace Omron.Drives.Persistence
{
  /// <summary>
  /// Base of the file readers: an XmlReader that reads through the reader it is given, so that a
  /// reader can hand itself on to the readers of the sections it holds, with the progress and error
  /// reporting they share.
  /// </summary>
  public abstract class BaseReader : XmlReader
  {
    private readonly XmlReader reader;

    protected BaseReader(XmlReader reader)
    {
      this.reader = reader;
    }

    /// <summary>
    /// Gets or sets the monitor told of the reading progress; it may cancel the reading.
    /// </summary>
    public ICAProgressMonitor ProgressMonitor { get; set; }

    /// <summary>
    /// Gets or sets the logger the reading errors go to.
    /// </summary>
    public ICALogger Logger { get; set; }

    protected void BeginTask(string taskName, int total)
    {
      if (this.ProgressMonitor != null)
      {
        this.ProgressMonitor.BeginTask(taskName, total);
      }
    }

    protected void Worked(int unitsWorked)
    {
      if (this.ProgressMonitor != null)
      {
        this.ProgressMonitor.Worked(unitsWorked);
      }
    }

    protected void EndTask()
    {
      if (this.ProgressMonitor != null)
      {
        this.ProgressMonitor.EndTask();
      }
    }

    protected void LogError(string message)
    {
      if (this.Logger != null)
      {
        this.Logger.LogError(this.GetType().Name, message);
      }
      else
      {
        Trace.WriteLine(message, this.GetType().Name);
      }
    }

    /// <summary>
    /// Reads an attribute of the element the reader stands on, if it is that element and has the attribute.
    /// </summary>
    protected void ReadElement(string element, string attribute, ref string value)
    {
      if (this.NodeType == XmlNodeType.Element && this.Name == element && this.GetAttribute(attribute) != null)
      {
        value = this.GetAttribute(attribute);
      }
    }

    protected void ReadElement(string element, string attribute, ref int value)
    {
      string text = null;
      this.ReadElement(element, attribute, ref text);
      if (text != null)
      {
        value = int.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
      }
    }

    /// <summary>
    /// Tells whether the reader stands on a start tag of that name. Unlike XmlReader's, it does not move to the
    /// next content node, so the readers' node-by-node loops see every element.
    /// </summary>
    public new bool IsStartElement(string name)
    {
      return this.NodeType == XmlNodeType.Element && this.Name == name;
    }

    /// <summary>
    /// Reads the content of the element the reader stands on, if it is that element, and moves past it.
    /// </summary>
    protected void ReadElement(string element, ref string value)
    {
      if (this.IsStartElement(element))
      {
        value = this.ReadElementContentAsString();
      }
    }

    protected void ReadElement(string element, ref DateTime value)
    {
      if (this.IsStartElement(element))
      {
        value = this.ReadElementContentAsDateTime();
      }
    }

    #region XmlReader

    public override int AttributeCount { get { return this.reader.AttributeCount; } }

    public override string BaseURI { get { return this.reader.BaseURI; } }

    public override int Depth { get { return this.reader.Depth; } }

    public override bool EOF { get { return this.reader.EOF; } }

    public override bool IsEmptyElement { get { return this.reader.IsEmptyElement; } }

    public override string LocalName { get { return this.reader.LocalName; } }

    public override string Name { get { return this.reader.Name; } }

    public override XmlNameTable NameTable { get { return this.reader.NameTable; } }

    public override string NamespaceURI { get { return this.reader.NamespaceURI; } }

    public override XmlNodeType NodeType { get { return this.reader.NodeType; } }

    public override string Prefix { get { return this.reader.Prefix; } }

    public override ReadState ReadState { get { return this.reader.ReadState; } }

    public override string Value { get { return this.reader.Value; } }

    public override bool CanReadValueChunk { get { return this.reader.CanReadValueChunk; } }

    public override string GetAttribute(int i) { return this.reader.GetAttribute(i); }

    public override string GetAttribute(string name) { return this.reader.GetAttribute(name); }

    public override string GetAttribute(string name, string namespaceURI) { return this.reader.GetAttribute(name, namespaceURI); }

    public override string LookupNamespace(string prefix) { return this.reader.LookupNamespace(prefix); }

    public override bool MoveToAttribute(string name) { return this.reader.MoveToAttribute(name); }

    public override bool MoveToAttribute(string name, string ns) { return this.reader.MoveToAttribute(name, ns); }

    public override bool MoveToElement() { return this.reader.MoveToElement(); }

    public override bool MoveToFirstAttribute() { return this.reader.MoveToFirstAttribute(); }

    public override bool MoveToNextAttribute() { return this.reader.MoveToNextAttribute(); }

    public override bool Read() { return this.reader.Read(); }

    public override bool ReadAttributeValue() { return this.reader.ReadAttributeValue(); }

    public override int ReadValueChunk(char[] buffer, int index, int count) { return this.reader.ReadValueChunk(buffer, index, count); }

    public override bool CanReadBinaryContent { get { return this.reader.CanReadBinaryContent; } }

    public override int ReadContentAsBinHex(byte[] buffer, int index, int count) { return this.reader.ReadContentAsBinHex(buffer, index, count); }

    public override void ResolveEntity() { this.reader.ResolveEntity(); }

    public override void Close() { this.reader.Close(); }

    #endregion
  }
}
