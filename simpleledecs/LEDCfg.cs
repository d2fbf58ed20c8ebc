/*
 * Remembers one save folder in path.txt inside the config directory and caches it in a static
 * field. LoadCfg reads the file into the field, SaveLastSavePath writes both the field and the
 * file, and LastSavePath hands out the field only while the file exists.
 */
using LEDTools;
using System;
using System.IO;
using System.Windows.Forms;

namespace simpleledecs
{
    /// <summary>
    /// 上次保存路径配置
    /// </summary>
    public static class LEDCfg
    {
        private static readonly string CfgFileName = "path.txt";//保存上次的使用配置文件

        public static string LastSavePath
        {
            get
            {
                // Returns null after EmptyLastSavePath, and also while the file exists if neither
                // LoadCfg nor SaveLastSavePath has run.
                if (PathExisted)
                {
                    return path;
                }
                return null;
            }
        }
        private static string path;

        //上次的保存路径是否存在
        private static bool PathExisted
        {
            get
            {
                return File.Exists(GetCfgFilePath());
            }
        }

        //路径配置文件全路径
        public static string GetCfgFilePath()
        {
            // Uses plain concatenation, so GetConfigFileDir must end with a directory separator.
            return Tools.GetConfigFileDir() + CfgFileName;
        }

        //清空上次保存的路径
        public static void EmptyLastSavePath()
        {
            if (File.Exists(GetCfgFilePath()))
            {
                File.Delete(GetCfgFilePath());
            }
        }

        /// <summary>
        /// 加载上次保存的路径
        /// </summary>
        public static bool LoadCfg()
        {
            if (PathExisted)
            {
                try
                {
                    path = File.ReadAllText(GetCfgFilePath());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 保存本次的保存路径
        /// </summary>
        public static void SaveLastSavePath(string pathArg)
        {
            // The field changes before the write, so a failed write still leaves the new path in
            // memory; the error goes to a message box rather than being thrown.
            path = pathArg;
            try
            {
                File.WriteAllText(GetCfgFilePath(), path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Save Path Fail:{0}", ex.Message));
            }
        }
    }
}
