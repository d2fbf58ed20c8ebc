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
        public DataPolar datapolar { get; set; } = DataPolar.DataPositive;
        public OEPolar oepolar { get; set; } = OEPolar.OEPositive;
        public ColorSequence colorsequence { get; set; } = ColorSequence.RGB;
        public Decode decode { get; set; } = Decode.Decode138;
        public Shift shift { get; set; } = Shift.ShiftRise;
        public Transport transport { get; set; } = Transport.TransportForward;
        /// <summary>
        /// Shift clock of the modules, in the card's steps.
        /// </summary>
        public int frequency { get; set; } = 0;
        /// <summary>
        /// Blanking time between rows, in the card's steps.
        /// </summary>
        public int xytime { get; set; } = 0;
        public ScanType st = new ScanType { ScanNumber = 16, Infomation = "Scan16" };
    }
}
