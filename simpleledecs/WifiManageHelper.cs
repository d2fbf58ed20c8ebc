/*
 * Turns a wireless network name into a seven-character card name.
 */
using LEDCardFunctions;
using System;

namespace simpleledecs
{
    public static class WifiManageHelper
    {
        public static string GetSSIDFormerString(string ssid)
        {
            //卡名称
            string cardsn = null;
            if (!string.IsNullOrEmpty(ssid))
            {
                if (ssid.StartsWith("LED6"))//LED6
                {
                    if (ssid.Length < 7)
                    {
                        // Short names are padded from "123": "LED6" becomes "LED6123" and "LED6AB"
                        // becomes "LED6AB1"; longer names are cut, so "LED6WXYZ" gives "LED6WXY".
                        cardsn = ssid + "123".Substring(0, 7 - ssid.Length);
                    }
                    else
                    {
                        cardsn = ssid.Substring(0, 7);
                    }
                }
            }
            if (string.IsNullOrEmpty(cardsn))
            {
                // Null, empty and non-LED6 names get this default.
                cardsn = "LED6WXX";
            }
            return cardsn;
        }
    }
}
