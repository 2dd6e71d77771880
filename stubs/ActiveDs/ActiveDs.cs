// Stand-in for the Active DS type library (a Windows COM library, ActiveDs): only the one type that
// 003's ADManager names in its signatures. Compiled into the Exchange worker (003).
namespace ActiveDs
{
    public interface IDirectoryObject { }
}
