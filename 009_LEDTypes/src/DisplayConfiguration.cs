/*
 * How a screen's modules take their data: the polarities, the colour order, the decoding, the scan
 * and the timing. The play data reads the data polarity and the colour order when it turns
 * pictures into bits; the card receives the rest as the display settings.
 */
using System;

namespace LEDTypes
{
    [Serializable]
    public class DisplayConfiguration
    {
        public DataPolar datapolar = DataPolar.DataPositive;
        public OEPolar oepolar = OEPolar.OEPositive;
        public ColorSequence colorsequence = ColorSequence.RGB;
        public Decode decode = Decode.Decode138;
        public Shift shift = Shift.ShiftRise;
        public Transport transport = Transport.TransportForward;
        /// <summary>
        /// Shift clock of the modules, in the card's steps.
        /// </summary>
        public int frequency = 0;
        /// <summary>
        /// Blanking time between rows, in the card's steps.
        /// </summary>
        public int xytime = 0;
        public ScanType st = new ScanType { ScanNumber = 16, Infomation = "Scan16" };
    }
}
