/*
 * Carries the app id, which is sent as the application_id param.
 */
namespace QuareFen.Constants.AppInfo;

public class MsConnectAppInfo
{
    public MsConnectAppInfo(string appId)
    {
        AppId = appId;
    }

    public string AppId { get; }
}
