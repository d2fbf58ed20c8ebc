/*
 * A screen's general module settings: how its modules take their data (module_dc), which the card
 * receives as the display settings.
 */
using System;
using System.ComponentModel;

namespace LEDTypes
{
    [Serializable]
    public class GeneralModule
    {
        private readonly DisplayConfiguration displayConfiguration = new DisplayConfiguration();

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DisplayConfiguration module_dc
        {
            get { return displayConfiguration; }
        }
    }
}
