/*
 * Exposes the sign-in service's loaded-cache task, user, last feature check time and channel
 * product; while LastCheckForFeatures is null, events carry no license_level.
 */
#nullable enable
using System;
using System.Threading.Tasks;
using QuareFen.MSConnect.Data;

namespace QuareFen.MSConnect;

public interface IMSConnectService
{
    Task CacheLoaded { get; }

    User User { get; }

    DateTime? LastCheckForFeatures { get; }

    ChannelProduct ChannelProduct { get; }
}
