// Stand-in for Microsoft.AppCenter.Crashes.Crashes of the App Center SDK: the crash-report service.
namespace Microsoft.AppCenter.Crashes
{
    public class Crashes { }
}
