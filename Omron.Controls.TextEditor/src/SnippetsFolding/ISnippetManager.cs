/*
 * Declares a WCF service contract whose single operation returns an AvalonEdit Snippet for a
 * keyword.
 */
using System.Windows;
using System.ServiceModel;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Snippets;


namespace Omron.Controls.TextEditor.SnippetsFolding
{
    [ServiceContract]
    public interface ISnippetManager
    {
        [OperationContract]
        Snippet GetSnippetByKeyword(string keyword);
    }
}
