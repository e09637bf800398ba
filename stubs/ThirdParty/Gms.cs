// Stands in for the Play services Java bindings (Com.Google.Android.Gms). It is not the real thing: only the type
// names that the interfaces in src/Com name; nothing calls them. (src/Com's Result lives in the game assembly, so
// PendingResult<R> here cannot carry the real "where R : Result" constraint; no use in src needs it.)
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class GoogleApiClient
    {
    }

    public class PendingResult<R>
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
