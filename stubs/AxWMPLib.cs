// Stand-in for the Windows Media Player ActiveX control (AxWMPLib.AxWindowsMediaPlayer), which Mono
// cannot host; sound output is a device. A plain Control that keeps URL and the play/stop state and
// shows it on its surface. Only the members the program calls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public readonly PlayerControls Ctlcontrols;
        public AxHost.State OcxState { get; set; }
        public string URL { get; set; }

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new PlayerControls(this);
            Text = "stopped";
        }

        public bool Playing { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        internal void SetPlaying(bool playing)
        {
            Playing = playing;
            Text = playing ? "playing " + URL : "stopped";
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            e.Graphics.DrawString(Text, Font, Brushes.White, new RectangleF(2, 2, Width - 4, Height - 4));
        }
    }

    public class PlayerControls
    {
        private readonly AxWindowsMediaPlayer player;
        internal PlayerControls(AxWindowsMediaPlayer player) { this.player = player; }
        public void play() { player.SetPlaying(true); }
        public void stop() { player.SetPlaying(false); }
    }
}
