/*
 * Shows a DriveInfo as [type,file system]name, e.g. [Fixed,NTFS]C:\; DriveFormat throws
 * IOException for a drive that is not ready.
 */
using System.IO;

namespace simpleledecs
{
    public class SelfDefineDriveInfo
    {
        public DriveInfo d;
        public SelfDefineDriveInfo(DriveInfo di)
        {
            d = di;
        }
        public override string ToString()
        {
            return string.Format("[{0},{1}]{2}", d.DriveType, d.DriveFormat, d.ToString());
        }
    }
}
