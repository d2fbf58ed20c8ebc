/*
 * The result of an asynchronous getSupportProvince call of the weather web service.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace LEDEntity.cn.com.webxml.www
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public class getSupportProvinceCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getSupportProvinceCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }
}
