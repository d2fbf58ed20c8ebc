/*
 * Stand-in for the window that hosts the Flash movie player while it records (see README,
 * Stand-ins): shown modally, it runs its AnimationPlayer once and closes itself with OK, so the
 * caller reads the player's frames when ShowDialog returns.
 */
using System;
using System.Windows.Forms;

namespace LEDEffect
{
    public class FormAmPlayer : Form
    {
        private AnimationPlayer player;

        public FormAmPlayer()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public string Title
        {
            set { Text = value; }
        }

        public void AddPlayer(AnimationPlayer player)
        {
            this.player = player;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (player != null)
                player.Generate();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
