// Stand-in for the Windows Search SDK's interop assembly (Microsoft.Search.Interop.dll), for the build
// only: the implementation is the Windows Search service, reached through COM by class id, which Mono
// on Linux lacks. Only the members that Program.Main calls.
namespace Microsoft.Search.Interop
{
    public interface CSearchManager
    {
        CSearchCatalogManager GetCatalog(string catalog);
    }

    public interface CSearchCatalogManager
    {
        CSearchCrawlScopeManager GetCrawlScopeManager();
    }

    public interface CSearchCrawlScopeManager
    {
        void AddUserScopeRule(string url, int include, int overrideChildren, uint followFlags);
        void SaveAll();
    }
}
