// Stand-in for Unity Ads: prints the video it would show.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady()
        {
            // Ready right after Initialize, unlike Unity Ads.
            return initialized;
        }

        public static void Show()
        {
            Debug.Log("ad: Unity video");
        }
    }
}
