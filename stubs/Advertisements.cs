// Stand-in for the Unity Ads service's Advertisement class. The ad service is not rebuilt: no ad is
// ever ready unless a test's own call makes one ready, and showing one only records and logs it.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool ready;
        internal static int shown;

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            shown++;
            Debug.Log("Ad shown");
        }
    }
}
