/*
 * The result of an asynchronous getSupportDataSet call of the weather web service.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;

namespace LEDEntity.cn.com.webxml.www
{
    [GeneratedCode("System.Web.Services", "4.0.30319.1")]
    public class getSupportDataSetCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        internal getSupportDataSetCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public System.Data.DataSet Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (System.Data.DataSet)this.results[0];
            }
        }
    }
}
