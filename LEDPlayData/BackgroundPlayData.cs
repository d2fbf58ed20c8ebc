/*
 * Play data of a background area: frames of pictures laid under the show, written like a text
 * area's under the background flag.
 */
using System;

namespace LEDPlayData
{
    [Serializable]
    public class BackgroundPlayData : ImageTextPlayData
    {
        protected override byte Flag
        {
            get { return LedPlayDataContants.BackgroundFlag; }
        }
    }
}
