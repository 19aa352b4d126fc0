// Stand-in for NsHttpClient's HttpHelper: the game opens no connection through it here, so there is
// nothing to close at exit.
namespace NsHttpClient
{
    public static class HttpHelper
    {
        public static void OnAppExit()
        {
        }
    }
}
