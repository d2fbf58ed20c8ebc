/*
 * The client of the weather web service (SOAP 1.1, document/literal): the supported provinces,
 * the cities of a province and the forecast of a city, each a string array. The service address
 * is the LEDEntity_cn_com_webxml_www_WeatherWebService setting.
 */
using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LEDEntity.cn.com.webxml.www
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    [WebServiceBinding(Name = "WeatherWebServiceSoap", Namespace = "http://WebXml.com.cn/")]
    public class WeatherWebService : SoapHttpClientProtocol
    {
        public WeatherWebService()
        {
            this.Url = global::LEDEntity.Properties.Settings.Default.LEDEntity_cn_com_webxml_www_WeatherWebService;
        }

        [SoapDocumentMethod("http://WebXml.com.cn/getSupportCity", RequestNamespace = "http://WebXml.com.cn/", ResponseNamespace = "http://WebXml.com.cn/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] getSupportCity(string byProvinceName)
        {
            object[] results = this.Invoke("getSupportCity", new object[] { byProvinceName });
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://WebXml.com.cn/getSupportProvince", RequestNamespace = "http://WebXml.com.cn/", ResponseNamespace = "http://WebXml.com.cn/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] getSupportProvince()
        {
            object[] results = this.Invoke("getSupportProvince", new object[0]);
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://WebXml.com.cn/getWeatherbyCityName", RequestNamespace = "http://WebXml.com.cn/", ResponseNamespace = "http://WebXml.com.cn/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] getWeatherbyCityName(string theCityName)
        {
            object[] results = this.Invoke("getWeatherbyCityName", new object[] { theCityName });
            return (string[])results[0];
        }
    }
}
