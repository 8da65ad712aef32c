/*
 * Checks a password string and returns whether it passes.
 */
namespace Omron.Common.DataModel
{
    public interface ICAPasswordVerifier
    {
        bool Verify(string password);
    }
}
