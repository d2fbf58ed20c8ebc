using System.CodeDom.Compiler;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LEDEntity.cn.com.webxml.www
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getWeatherbyCityNameCompletedEventHandler(object sender, getWeatherbyCityNameCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getWeatherbyCityNameProCompletedEventHandler(object sender, getWeatherbyCityNameProCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getSupportDataSetCompletedEventHandler(object sender, getSupportDataSetCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getSupportCityCompletedEventHandler(object sender, getSupportCityCompletedEventArgs e);
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public delegate void getSupportProvinceCompletedEventHandler(object sender, getSupportProvinceCompletedEventArgs e);
}
