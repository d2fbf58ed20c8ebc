/*
 * Wraps one shared weather web service client in three static lookups: the supported provinces,
 * the cities of a province and the forecast for a city. Every call catches any exception and
 * returns null. A caller can therefore tell a failed call from an empty result only by checking
 * for null. City entries are cut down to the text before their first space by GetCityName before
 * they are returned.
 */
using System;
using System.Collections.Generic;
using LEDEntity.cn.com.webxml.www;
namespace LEDEntity
{
    public static class WeatherHelper
    {
        /// <summary>
        /// One client instance is created with the class and used by all three lookups.
        /// </summary>
        private static WeatherWebService webxmlWeather = new WeatherWebService();
        //查询天气支持的省份
        public static String[] WebXmlGetSupportProvice()
        {
            try
            {
                return webxmlWeather.getSupportProvince();
            }
            catch
            {
                return null;
            }
        }

        //查询天气支持的城市
        public static String[] WebXmlGetSupportCity(String province)
        {
            String[] result;
            List<string> list = new List<string>();
            try
            {
                result = webxmlWeather.getSupportCity(province);
                list.Clear();
                // A null reply from the service gives an empty array here, so null from this
                // method means only that an exception was caught.
                if (result != null)
                {
                    foreach (string city in result)
                    {
                        list.Add(GetCityName(city));
                    }
                }
                return list.ToArray();
            }
            catch
            {
                return null;
            }
        }

        //查询城市天气
        public static String[] WebXmlGetWeather(String city)
        {
            try
            {
                return webxmlWeather.getWeatherbyCityName(city);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the text before the first space, for example "ab cd" gives "ab" and "ab" stays
        /// "ab". A leading space gives an empty string, and a null argument throws.
        /// </summary>
        public static string GetCityName(string city)
        {
            string result;
            if (city.Contains(" "))
            {
                result = city.Substring(0, city.IndexOf(' '));
            }
            else
            {
                result = city;
            }
            return result;
        }



    }
}
