/*
 * One movie of a library as read from its folder: the SWF bytes, the movie's name and the text of
 * the xml file that goes with it.
 */
using System;

namespace LEDEffect
{
    [Serializable]
    public class EffectData
    {
        public byte[] Data { get; set; }
        public string Name { get; set; }
        public string Xml { get; set; }
    }
}
