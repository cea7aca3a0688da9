// Stand-in for the OneSignal SDK for Unity 2.x (global class OneSignal): a push stand-in, no network.
// GetIdsAvailable answers on a later frame with this install's stand-in player id and push token,
// kept for the life of the process.
using System;
using StandIns;

public static class OneSignal
{
    public delegate void IdsAvailable(string playerID, string pushToken);

    static readonly string playerId = Guid.NewGuid().ToString();
    static readonly string pushToken = "standin:" + Guid.NewGuid().ToString("N");

    public static void GetIdsAvailable(IdsAvailable inIdsAvailableDelegate)
    {
        ServiceCallbacks.Later(() => inIdsAvailableDelegate(playerId, pushToken));
    }
}
