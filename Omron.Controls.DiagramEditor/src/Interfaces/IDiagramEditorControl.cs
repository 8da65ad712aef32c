/*
 * Editor control contract. It executes commands by CommandID and registers element and contact
 * types for XML. It carries culture, modified, settings, property-grid and read-only state, raises
 * element add and delete events, and reads and writes itself as XML through IXmlSerializable.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.ComponentModel.Design;
using Omron.Controls.DiagramEditor.InterfaceImplementations;
using System.Xml.Serialization;

namespace Omron.Controls.DiagramEditor.Interfaces
{
  interface IDiagramEditorControl : IXmlSerializable
  {
    bool ExecuteCmd(CommandID cmd);
    void RegisterXmlElementType(Type type);
    void RegisterXmlContactType(Type type);
    CultureInfo Culture { get; set; }
    bool Modified { get; set; }
    PropertyGrid PropertyGrid { get; set; }
    DiagramSettings Settings { get; set; }
    bool ReadOnly { get; set; }

    event ElementEventHandler ElementAdding;
    event ElementEventHandler ElementAdded;
    event ElementEventHandler ElementDeleted;
  }
}
