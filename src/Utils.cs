/*
 * Prefs-backed plane prices and buying progress, with a default for each unset key.
 */
namespace Bravivio
{
    public class Utils
    {
        /// <summary>
        /// The default coin price doubles per index from 100: index 0 is 100 and index 3 is 800.
        /// </summary>
        public static int GetPrice(int index) => CPlayerPrefs.GetInt("price_" + index, 100 << index);
        public static void SetPrice(int index, int price) => CPlayerPrefs.SetInt("price_" + index, price);
        /// <summary>
        /// The default ruby price is 5 per index past 7: index 8 is 5 and index 9 is 10.
        /// </summary>
        public static int GetPriceRuby(int index) => CPlayerPrefs.GetInt("price_ruby_" + index, 5 * (index - 7));
        public static void SetPriceRuby(int index, int price) => CPlayerPrefs.SetInt("price_ruby_" + index, price);
        public static int GetCurrentPlaneIndex() => CPlayerPrefs.GetInt("current_plane_index");
        public static int GetBuyedPlane() => CPlayerPrefs.GetInt("buyed_plane");
        public static void SetBuyedPlane(int count) => CPlayerPrefs.SetInt("buyed_plane", count);
        /// <summary>
        /// The guide counts as done once two planes have been bought.
        /// </summary>
        public static bool IsGuideDone() => GetBuyedPlane() >= 2;
        public static bool IsSpeedX2() => CPlayerPrefs.GetInt("speed_x2") == 1;
    }
}
