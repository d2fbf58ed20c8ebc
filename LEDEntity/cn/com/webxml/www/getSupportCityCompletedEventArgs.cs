/*
 * The result of an asynchronous getSupportCity call of the weather web service.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace LEDEntity.cn.com.webxml.www
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public class getSupportCityCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getSupportCityCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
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
