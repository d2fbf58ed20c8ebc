/*
 * What the main window's property panel shows of a show: its schedule and play count, and its
 * border. Each value goes straight to the show. A border change asks the show first (the show
 * asks the user whether its areas may be fitted inside the border) and then lets it fit its areas,
 * as the program-border page does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using LEDCommon;
using LEDEntity;

namespace simpleledecs
{
    /// <summary>
    /// A view of one LEDProgram for a property grid, where the Category attributes group the
    /// entries. Every getter reads the show live and every setter writes to it at once, so the grid
    /// and the show never hold separate copies.
    /// </summary>
    public class ProgramSettings
    {
        private readonly LEDProgram program;
        /// <summary>
        /// Called at each border change with the requested colour. An empty array means no strip
        /// exists for that colour.
        /// </summary>
        private readonly LEDCommon.Func<ScreenColorType, Bitmap[]> borderStrips;

        /// <summary>
        /// borderStrips gives the border strips offered for a colour.
        /// </summary>
        public ProgramSettings(LEDProgram program, LEDCommon.Func<ScreenColorType, Bitmap[]> borderStrips)
        {
            this.program = program;
            this.borderStrips = borderStrips;
        }

        /// <summary>
        /// The schedule properties store values exactly as given. Any range or consistency check is
        /// left to LEDProgram.
        /// </summary>
        [Category("Schedule")]
        public PlayCountMode PlayCountMode
        {
            get { return program.PlayCountMode; }
            set { program.PlayCountMode = value; }
        }

        [Category("Schedule")]
        public int PlayCount
        {
            get { return program.PlayCount; }
            set { program.PlayCount = value; }
        }

        [Category("Schedule")]
        public bool PlayByDate
        {
            get { return program.PlayByDate; }
            set { program.PlayByDate = value; }
        }

        [Category("Schedule")]
        public DateTime BeginDate
        {
            get { return program.BeginDate; }
            set { program.BeginDate = value; }
        }

        [Category("Schedule")]
        public DateTime EndDate
        {
            get { return program.EndDate; }
            set { program.EndDate = value; }
        }

        [Category("Schedule")]
        public bool PlayByTime
        {
            get { return program.PlayByTime; }
            set { program.PlayByTime = value; }
        }

        [Category("Schedule")]
        public DateTime BeginTime
        {
            get { return program.BeginTime; }
            set { program.BeginTime = value; }
        }

        [Category("Schedule")]
        public DateTime EndTime
        {
            get { return program.EndTime; }
            set { program.EndTime = value; }
        }

        [Category("Schedule")]
        public bool PlayByWeek
        {
            get { return program.PlayByWeek; }
            set { program.PlayByWeek = value; }
        }

        [Category("Schedule")]
        public bool Monday
        {
            get { return program.Monday; }
            set { program.Monday = value; }
        }

        [Category("Schedule")]
        public bool Tuesday
        {
            get { return program.Tuesday; }
            set { program.Tuesday = value; }
        }

        [Category("Schedule")]
        public bool Wednesday
        {
            get { return program.Wednesday; }
            set { program.Wednesday = value; }
        }

        [Category("Schedule")]
        public bool Thursday
        {
            get { return program.Thursday; }
            set { program.Thursday = value; }
        }

        [Category("Schedule")]
        public bool Friday
        {
            get { return program.Friday; }
            set { program.Friday = value; }
        }

        [Category("Schedule")]
        public bool Saturday
        {
            get { return program.Saturday; }
            set { program.Saturday = value; }
        }

        [Category("Schedule")]
        public bool Sunday
        {
            get { return program.Sunday; }
            set { program.Sunday = value; }
        }

        [Category("Border")]
        public bool BorderEnabled
        {
            get { return program.BorderEnableFlag; }
            set
            {
                // Only a real change calls ChangeBorder, passing the current colour and the show's
                // current strip index, so re-enabling restores the earlier strip.
                if (value != program.BorderEnableFlag)
                    ChangeBorder(value, BorderColor, program.BorderIndex);
            }
        }

        /// <summary>
        /// The colours of the border strip; not more than the screen has.
        /// </summary>
        [Category("Border")]
        public ScreenColorType BorderColor
        {
            // A stored colour below R reads as R, so the grid always shows a colour that has
            // strips.
            get { return program.BorderColor < ScreenColorType.R ? ScreenColorType.R : program.BorderColor; }
            set
            {
                // A colour richer than the show's CurrentColor is ignored without notice. An
                // accepted colour resets the strip to 0, because strip numbers count within one
                // colour.
                if (value <= program.CurrentColor)
                    ChangeBorder(program.BorderEnableFlag, value, 0);
            }
        }

        /// <summary>
        /// Which of the strips of the border colour.
        /// </summary>
        [Category("Border")]
        public int BorderStrip
        {
            get { return program.BorderIndex; }
            // Any number is passed on and clamped inside ChangeBorder. With 4 strips, 9 becomes 3
            // and -2 becomes 0.
            set { ChangeBorder(program.BorderEnableFlag, BorderColor, value); }
        }

        [Category("Border")]
        public BorderEffect BorderEffect
        {
            get { return (BorderEffect)program.BorderEffect; }
            set
            {
                // The effect is stored on the show before program.BorderObj is told to take up its
                // parameters.
                program.BorderEffect = (int)value;
                program.BorderObj.RetrieveBorderUIParam();
            }
        }

        /// <summary>
        /// 1 is the fastest.
        /// </summary>
        [Category("Border")]
        public int BorderSpeed
        {
            get { return program.BorderSpeed; }
            set
            {
                // Values below 1 are stored as 1: both 0 and -5 give 1.
                program.BorderSpeed = Math.Max(1, value);
                program.BorderObj.RetrieveBorderUIParam();
            }
        }

        /// <summary>
        /// Applies a border when the show agrees, then lets the show fit its areas and redraw.
        /// </summary>
        private void ChangeBorder(bool enabled, ScreenColorType color, int index)
        {
            // Strips are fetched even when the border is being switched off.
            Bitmap[] strips = borderStrips(color);
            // Enabling a colour that has no strips leaves everything unchanged. Disabling goes
            // ahead even with an empty array.
            if (enabled && strips.Length == 0)
                return;
            ProgramBorder border = program.BorderObj;
            // The createBorder hook can refuse the change, and a refusal leaves the show
            // untouched. With no hook set, nothing is asked.
            if (border.createBorder != null && !border.createBorder())
                return;
            // The index is clamped to the strips. When disabling with no strips, Min(index, -1)
            // gives -1 and Max(0, -1) gives 0; this index goes unused because enabled is false.
            index = Math.Max(0, Math.Min(index, strips.Length - 1));
            if (enabled)
            {
                // Colour, index and bitmap are written together, and only when enabling. Disabling
                // leaves them in place for a later re-enable.
                program.BorderColor = color;
                program.BorderIndex = index;
                program.BorderBmp = strips[index];
                // A border that has never been set may have speed 0. Enabling lifts it to the
                // slowest valid floor of 1.
                if (program.BorderSpeed < 1)
                    program.BorderSpeed = 1;
            }
            program.BorderEnableFlag = enabled;
            // Listeners hear of the change before the show is resized.
            if (border.borderChanged != null)
                border.borderChanged();
            // Re-applying the unchanged size makes the show fit its areas inside the new border
            // and redraw.
            program.ChangeSize(program.Size);
        }
    }
}
