/*
 * One LED screen in the editor: its card's settings (size, colours, address, network, the way the
 * program reaches it), the editor's zoom, and its shows, which are the Tags of its tree node's
 * children. It numbers its shows, and when shows come or go it keeps their play modes so that a
 * single show plays endlessly and several shows take turns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using LEDPlayData;
using LEDTypes;

namespace LEDEntity
{
    [Serializable]
    public class LEDScreen : ISubitemCounting, ICounting
    {
        /// <summary>
        /// The most shows one screen holds.
        /// </summary>
        private const int MaxProgramCount = 100;

        private readonly SubItemCounting programCounting = new SubItemCounting(MaxProgramCount);
        private readonly ScreenBasicConfiguration screenBasicConfig = new ScreenBasicConfiguration();
        private readonly EthernetParameter screenEthernetParameter = new EthernetParameter();
        [NonSerialized]
        private TreeNode node;

        public LEDScreen()
        {
            Name = string.Empty;
            ZoomNum = 4;
            ScreenCardType = string.Empty;
            ScreenCommunicationMode = CommunicationModeEnum.EtherNet;
            ScreenEthernetMode = CommunicationEthernetModeEnum.Client;
            ScreenPortNames = string.Empty;
        }

        public string Name { get; set; }

        /// <summary>
        /// The screen's number among the screens of the editor.
        /// </summary>
        [Browsable(false)]
        public int Number { get; set; }

        /// <summary>
        /// The editor's zoom step: one LED cell is Tools.ZoomNumToCellWidth(ZoomNum) pixels wide.
        /// </summary>
        [Browsable(false)]
        public int ZoomNum { get; set; }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ScreenBasicConfiguration ScreenBasicConfig
        {
            get { return screenBasicConfig; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public EthernetParameter ScreenEthernetParameter
        {
            get { return screenEthernetParameter; }
        }

        /// <summary>
        /// The brightness level, as the index in the brightness list.
        /// </summary>
        public int ScreenBrightness { get; set; }

        public string ScreenCardType { get; set; }

        public CommunicationModeEnum ScreenCommunicationMode { get; set; }

        /// <summary>
        /// The screen's tree node; its children's Tags are the shows.
        /// </summary>
        [Browsable(false)]
        public TreeNode Node
        {
            get { return node; }
            set { node = value; }
        }

        [Browsable(false)]
        public IEnumerable<LEDProgram> Programs
        {
            get
            {
                if (node == null)
                    yield break;
                foreach (TreeNode child in node.Nodes)
                {
                    LEDProgram program = child.Tag as LEDProgram;
                    if (program != null)
                        yield return program;
                }
            }
        }

        public int GetNextItemNum()
        {
            return programCounting.GetNextItemNum();
        }

        public void MakeNumUsed(int itemNum)
        {
            programCounting.MakeNumUsed(itemNum);
        }

        public void RecoverItemNum(int itemNum)
        {
            programCounting.RecoverItemNum(itemNum);
        }

        /// <summary>
        /// A single show plays endlessly; when there are several, an endless one would keep the
        /// others from playing, so it plays its count (at least once) and the shows take turns.
        /// </summary>
        public void MultiProgramDefaultPlayTypeCheck()
        {
            List<LEDProgram> programs = new List<LEDProgram>(Programs);
            foreach (LEDProgram program in programs)
            {
                if (programs.Count == 1)
                {
                    program.PlayCountMode = PlayCountMode.EndlessPlay;
                }
                else if (program.PlayCountMode == PlayCountMode.EndlessPlay)
                {
                    program.PlayCount = Math.Max(1, program.PlayCount);
                    program.PlayCountMode = PlayCountMode.PlayByCount;
                }
            }
        }

        /// <summary>
        /// Shows the shows and their areas at the screen's zoom.
        /// </summary>
        public void Zoom()
        {
            foreach (LEDProgram program in Programs)
            {
                program.Zoom();
                foreach (TreeNode child in program.Node.Nodes)
                {
                    Partition partition = child.Tag as Partition;
                    if (partition != null)
                        partition.Zoom();
                }
            }
        }

        /// <summary>
        /// In network mode, how the program reaches the card: it dials the card (Client), or the
        /// card dials the program's server port (Server).
        /// </summary>
        public CommunicationEthernetModeEnum ScreenEthernetMode { get; set; }

        /// <summary>
        /// The serial ports of serial mode, separated by commas; empty for every port.
        /// </summary>
        public string ScreenPortNames { get; set; }

        private readonly GeneralModule screenGeneralModule = new GeneralModule();
        private readonly PeriodOnOff screenPeriodOnOff = new PeriodOnOff();
        private readonly PeriodBrightness screenPeriodBrightness = new PeriodBrightness();

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public GeneralModule ScreenGeneralModule
        {
            get { return screenGeneralModule; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public PeriodOnOff ScreenPeriodOnOff
        {
            get { return screenPeriodOnOff; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public PeriodBrightness ScreenPeriodBrightness
        {
            get { return screenPeriodBrightness; }
        }

        /// <summary>
        /// The bytes of all the screen's shows as the card receives them: the number of shows, then
        /// each show's length (4 bytes) and play data, made for the screen's settings and module.
        /// A colour lights a LED above FilterLevel, the level the areas filter their colours with.
        /// </summary>
        public byte[] GenerateData()
        {
            int threshold = int.Parse(ConfigurationManager.AppSettings["FilterLevel"] ?? "100");
            List<LEDProgram> programs = new List<LEDProgram>(Programs);
            MemoryStream ms = new MemoryStream();
            ms.WriteByte((byte)programs.Count);
            foreach (LEDProgram program in programs)
            {
                byte[] data = program.GetPlayData().GenerateData(screenBasicConfig, screenGeneralModule.module_dc, threshold, threshold, threshold);
                LedPlayDataLayout.WriteInt(ms, data.Length, 4);
                ms.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }
    }
}
