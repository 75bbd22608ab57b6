// Stand-in for the caller-ID device library's call record, which is not here.
// Only GeneralSetting.LoadDll names it (by typeof), and nothing calls LoadDll,
// so the class is empty.
namespace TildaCIDHID.Public
{
    public class CalllogDetail
    {
    }
}
