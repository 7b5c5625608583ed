namespace CommentPlayer.Tests
{
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    // The jobs through the form as its buttons run them; forms need a display (xvfb-run).
    public class MainFormTests
    {
        /// <summary>
        /// The root element is added here; callers pass only chat elements.
        /// </summary>
        internal static string TempXml(string chats)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<packet>" + chats + "</packet>");
            return path;
        }

        private static void Click(MainForm form, string text)
        {
            // Buttons are found by their label, so these strings must match the ones in MainForm.
            form.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(item => item.Text == text).PerformClick();
        }

        private static MainForm PlayingForm()
        {
            MainForm form = new MainForm();
            // Vpos 900 is 9000 ms, so the first tick shows only the two chats due at zero.
            form.LoadFile(TempXml("<chat vpos=\"0\">一</chat><chat vpos=\"0\">二</chat><chat vpos=\"900\">後</chat>"));
            Click(form, "再生");
            // No message loop runs in tests, so the timer never ticks; OnTick is called by hand.
            form.OnTick(null, null);
            return form;
        }

        [Fact]
        public void OpenReplacesTheChatsStopsPlaybackAndShowsTheCounts()
        {
            using (MainForm form = PlayingForm())
            {
                string path = TempXml("<chat vpos=\"0\" mail=\"ue\">a</chat>");
                form.LoadFile(path);

                Assert.Empty(form.shown);
                Assert.Equal(Path.GetFileName(path) + " (1/1件) - CommentPlayer", form.Text);
                Click(form, "再生");
                form.OnTick(null, null);
                Assert.Equal(CommentPosition.Ue, form.shown.Single().cmPos);
            }
        }

        [Fact]
        public void PlayShowsDueChatsInRowsThatDoNotMeet()
        {
            using (MainForm form = PlayingForm())
            {
                Assert.Equal(new[] { "一", "二" }, form.shown.Select(comment => comment.cmText));
                Assert.Equal(0f, form.shown[0].cmRect.Y);
                Assert.True(form.shown[1].cmRect.Y >= form.shown[0].cmRect.Height);
                Assert.InRange(form.shown[0].cmRect.X, 0f, 640f);
            }
        }

        [Fact]
        public void PauseHoldsThePositionAndPlayResumesFromIt()
        {
            using (MainForm form = PlayingForm())
            {
                Thread.Sleep(100);
                Click(form, "一時停止");
                long position = form.position;
                float x = form.shown[0].cmRect.X;
                Thread.Sleep(200);
                // A pause while already paused must leave the position unchanged.
                Click(form, "一時停止");

                Assert.Equal(position, form.position);
                Assert.InRange(position, 100L, 1000L);
                Click(form, "再生");
                Assert.InRange(form.timeManager.Time_MiliSec, position, position + 500L);
                // No tick has run since resuming, so the comment has not moved.
                Assert.Equal(x, form.shown[0].cmRect.X);
            }
        }

        [Fact]
        public void StopClearsTheScreenAndPlayStartsOver()
        {
            using (MainForm form = PlayingForm())
            {
                Click(form, "停止");

                Assert.Empty(form.shown);
                Assert.Equal(0L, form.position);
                Click(form, "再生");
                form.OnTick(null, null);
                Assert.Equal(2, form.shown.Count);
                // Stop dropped the row manager, so the top row is free again.
                Assert.Equal(0f, form.shown[0].cmRect.Y);
            }
        }
    }
}
