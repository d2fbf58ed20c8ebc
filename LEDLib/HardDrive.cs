/*
 * Lists the computer's drives of one kind. Under Mono the drives are the mounted file systems.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LEDLib
{
    public static class HardDrive
    {
        public static IEnumerable<DriveInfo> EnumDrives(DriveType type)
        {
            return DriveInfo.GetDrives().Where(d => d.DriveType == type);
        }
    }
}
