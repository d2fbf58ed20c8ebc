/*
 * Stand-in for the weather web service: a SOAP 1.1 endpoint (HttpListener on 127.0.0.1) that reads
 * the operation and its argument from each request's body and answers getSupportProvince,
 * getSupportCity and getWeatherbyCityName from its own small table. A forecast is 23 strings in
 * the order of LEDEntity.WebXmlWeatherType, dated from today; a city not in the table gets a
 * one-string answer, which the program treats as no forecast. Other operations get a SOAP fault.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace WeatherService
{
    public class WeatherServer
    {
        private const string ServiceNamespace = "http://WebXml.com.cn/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// Weather words in the order of their icon numbers (0.gif, 1.gif, ...).
        /// </summary>
        private static readonly string[] Icons = { "Sunny", "Cloudy", "Overcast", "Rain" };

        /// <summary>
        /// One row a city: province, name, code, detail, indexes, introduction, then temperature,
        /// weather and wind for today, tomorrow and the day after.
        /// </summary>
        private static readonly string[][] Cities =
        {
            new[] { "Beijing", "Beijing", "54511", "Now 6°C, wind north 2, humidity 30%", "Dress warmly; good for outdoor sports", "The capital, on the North China Plain.",
                "-2°C/8°C", "Sunny", "North wind 3-4", "0°C/9°C", "Cloudy", "Light breeze", "1°C/7°C", "Overcast", "North wind 2-3" },
            new[] { "Guangdong", "Guangzhou", "59287", "Now 22°C, wind south 1, humidity 70%", "Light clothes; take an umbrella", "The provincial capital, on the Pearl River.",
                "18°C/25°C", "Cloudy", "Light breeze", "19°C/26°C", "Rain", "South wind 2-3", "17°C/24°C", "Cloudy", "Light breeze" },
            new[] { "Guangdong", "Jiangmen", "59473", "Now 21°C, wind east 2, humidity 75%", "Light clothes", "A city west of the Pearl River delta.",
                "17°C/24°C", "Rain", "East wind 2-3", "18°C/25°C", "Cloudy", "Light breeze", "18°C/26°C", "Sunny", "Light breeze" },
            new[] { "Shanghai", "Shanghai", "58367", "Now 12°C, wind east 3, humidity 60%", "Wear a coat", "A port city at the mouth of the Yangtze.",
                "8°C/14°C", "Overcast", "East wind 3-4", "9°C/15°C", "Sunny", "Light breeze", "10°C/16°C", "Cloudy", "East wind 2-3" }
        };

        private readonly HttpListener listener = new HttpListener();
        private Thread thread;

        public WeatherServer(string prefix)
        {
            Prefix = prefix;
            listener.Prefixes.Add(prefix);
        }

        public string Prefix { get; private set; }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
            thread.Join(1000);
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Weather service stand-in: " + ex.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            XElement call;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                XElement body = XDocument.Load(reader).Root.Element(XName.Get("Body", SoapNamespace));
                call = body.Elements().First();
            }
            string operation = call.Name.LocalName;
            string argument = call.Elements().Select(e => e.Value.Trim()).FirstOrDefault();
            string[] result;
            switch (operation)
            {
                case "getSupportProvince":
                    // Only the provinces of the stub's four fixed rows are listed, unlike the
                    // public WebXml service, which lists every province it covers.
                    result = Cities.Select(c => c[0]).Distinct().ToArray();
                    break;
                case "getSupportCity":
                    result = Cities.Where(c => c[0] == argument).Select(c => c[1] + " (" + c[2] + ")").ToArray();
                    break;
                case "getWeatherbyCityName":
                    string[] city = Cities.FirstOrDefault(c => c[1] == argument || c[2] == argument);
                    result = city == null ? new[] { "No forecast for this city" } : Forecast(city);
                    break;
                default:
                    WriteFault(context.Response, "Operation not supported: " + operation);
                    return;
            }
            Console.WriteLine("{0}({1}): {2} strings", operation, argument, result.Length);
            Write(context.Response, 200, new XElement(XName.Get(operation + "Response", ServiceNamespace),
                new XElement(XName.Get(operation + "Result", ServiceNamespace),
                    result.Select(s => new XElement(XName.Get("string", ServiceNamespace), s)))));
        }

        /// <summary>
        /// The 23 strings of a forecast, in the order of WebXmlWeatherType.
        /// </summary>
        private static string[] Forecast(string[] city)
        {
            List<string> result = new List<string>
            {
                city[0], city[1], city[2], city[2] + ".jpg", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
            };
            for (int day = 0; day < 3; day++)
            {
                string weather = city[7 + day * 3];
                string icon = Array.IndexOf(Icons, weather) + ".gif";
                string date = DateTime.Today.AddDays(day).ToString("MMM d", CultureInfo.InvariantCulture);
                result.AddRange(new[] { city[6 + day * 3], date + " " + weather, city[8 + day * 3], icon, icon });
                if (day == 0)
                {
                    result.Add(city[3]);
                    result.Add(city[4]);
                }
            }
            result.Add(city[5]);
            return result.ToArray();
        }

        private static void WriteFault(HttpListenerResponse response, string message)
        {
            Write(response, 500, new XElement(XName.Get("Fault", SoapNamespace),
                new XElement("faultcode", "soap:Client"), new XElement("faultstring", message)));
        }

        private static void Write(HttpListenerResponse response, int status, XElement content)
        {
            XDocument envelope = new XDocument(new XElement(XName.Get("Envelope", SoapNamespace),
                new XAttribute(XNamespace.Xmlns + "soap", SoapNamespace),
                new XElement(XName.Get("Body", SoapNamespace), content)));
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter writer = XmlWriter.Create(response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                envelope.Save(writer);
            }
        }
    }
}
