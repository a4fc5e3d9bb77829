// Stand-in for Microsoft.AppCenter.Analytics.Analytics of the App Center SDK: the analytics service.
namespace Microsoft.AppCenter.Analytics
{
    public class Analytics { }
}
