/*
 * Serializes, verifies and compiles a flowchart program, reporting the last valid block id, and
 * moves it to and from a module.
 */
namespace Omron.Common.DataModel
{
    public interface ICAFlowchartParser
    {
        string Serialize();
        bool Deserialize( string xmlProgramData );
        bool Verify( out int lastValidBlockId);
        bool Compile( out int lastValidBlockId );
        bool ImportFromProgramModule( ICAModule module );
        bool ExportToProgramModule( ICAModule module );
    }    
}
