namespace CommentPlayer.Tests
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml;
    using Xunit;

    public class RuleTests
    {
        private static Comment Placed(CommentPosition pos, long timeIn, float width, float height)
        {
            Comment comment = new Comment("c", timeIn, CommentSize.Medium, pos, Brushes.White);
            comment.cmRect.Size = new SizeF(width, height);
            // A 640 px screen width is used throughout; the numbers below depend on it.
            comment.CalcSpeed(640f);
            return comment;
        }

        [Fact]
        public void LoadCommentOrdersByVposThenFileOrderAndCapsTheRead()
        {
            string path = MainFormTests.TempXml(
                "<chat vpos=\"30\">a</chat><chat vpos=\"10\">b</chat><chat vpos=\"10\">c</chat><chat vpos=\"20\">d</chat>");
            int maxload = 10;
            Assert.Equal("bcda", string.Concat(CommentLoader.LoadComment(path, ref maxload).Select(chat => chat.InnerText)));

            maxload = 3;
            // The cap applies in file order before sorting, so d is never read and maxload reports
            // all four chats.
            Assert.Equal("bca", string.Concat(CommentLoader.LoadComment(path, ref maxload).Select(chat => chat.InnerText)));
            Assert.Equal(4, maxload);

            Assert.Null(CommentLoader.LoadComment(path + ".missing", ref maxload));

            path = MainFormTests.TempXml(
                "<chat vpos=\"1\">a</chat>" + string.Concat(Enumerable.Repeat("<chat vpos=\"2\">b</chat>", 9999)) + "<chat vpos=\"0\">z</chat>");
            maxload = 20000;
            Assert.Equal("za", string.Concat(CommentLoader.LoadComment(path, ref maxload).Take(2).Select(chat => chat.InnerText)));
        }

        [Fact]
        public void MailWordsSetPositionSizeAndColour()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<p><chat vpos=\"12\" mail=\"184 ue big red\">x</chat><chat vpos=\"0\" mail=\"shita small\">y</chat><chat vpos=\"0\">z</chat></p>");
            Comment[] comments = doc.GetElementsByTagName("chat").Cast<XmlNode>().Select(MainForm.ToComment).ToArray();

            Assert.Equal(new[] { "x", "y", "z" }, comments.Select(comment => comment.cmText));
            Assert.Equal(120L, comments[0].cmTime1InScr);
            Assert.Equal(new[] { CommentPosition.Ue, CommentPosition.Shita, CommentPosition.Naka }, comments.Select(comment => comment.cmPos).ToArray());
            Assert.Equal(new[] { CommentSize.Large, CommentSize.Small, CommentSize.Medium }, comments.Select(comment => comment.cmSize).ToArray());
            // "184" matches nothing, and "red" sets the colour.
            Assert.Equal(new[] { Brushes.Red, Brushes.White, Brushes.White }, comments.Select(comment => comment.cmColor));
        }

        [Fact]
        public void NakaCrossesTheScreenInStayTimeAndUeShitaStay()
        {
            Comment naka = Placed(CommentPosition.Naka, 1000L, 100f, 20f);
            // (640 + 100) / 4000 gives 0.185 px/ms. Full entry takes 100 / 0.185, about 541 ms, so
            // 1541. The comment reaches the left edge at 5000 − 541 = 4459. At 3000 ms, X is 640 −
            // 0.185 × 2000 = 270.
            Assert.Equal(0.185f, naka.cmVector, 4);
            Assert.Equal(1541L, naka.cmTime2OnScr);
            Assert.Equal(4459L, naka.cmTime3Reach);
            Assert.Equal(5000L, naka.cmTime4Banish);
            naka.UpdateLocation(3000L, 640);
            Assert.Equal(270f, naka.cmRect.X);

            Comment ue = Placed(CommentPosition.Ue, 1000L, 100f, 20f);
            // Ue comments do not move. They are fully shown at once and stay the same 4000 ms.
            Assert.Equal(0f, ue.cmVector);
            Assert.Equal(1000L, ue.cmTime2OnScr);
            Assert.Equal(5000L, ue.cmTime4Banish);
        }

        [Fact]
        public void LineRsvSeparatesCommentsThatMeetAndReusesFreeRows()
        {
            LineManager lines = new LineManager(480);
            Assert.Equal(0, lines.LineRsv(Placed(CommentPosition.Naka, 0L, 100f, 50f)));
            // The next row sits 51 px down, which is 50 px of height plus 1 px of gap.
            Assert.Equal(51, lines.LineRsv(Placed(CommentPosition.Naka, 100L, 100f, 50f)));
            // By 4000 ms the first comment has left, so row 0 is free again.
            Assert.Equal(0, lines.LineRsv(Placed(CommentPosition.Naka, 4000L, 100f, 50f)));

            // Ue rows are reserved apart from naka rows, so row 0 is free here.
            Assert.Equal(0, lines.LineRsv(Placed(CommentPosition.Ue, 0L, 100f, 50f)));
            Assert.Equal(51, lines.LineRsv(Placed(CommentPosition.Ue, 100L, 100f, 50f)));
            Assert.Equal(0, lines.LineRsv(Placed(CommentPosition.Ue, 4000L, 100f, 50f)));

            // Shita comments fill from the bottom: 480 − 50 − 1 = 429, then 429 − 50 = 379.
            Assert.Equal(429, lines.LineRsv(Placed(CommentPosition.Shita, 0L, 100f, 50f)));
            Assert.Equal(379, lines.LineRsv(Placed(CommentPosition.Shita, 100L, 100f, 50f)));

            // Comments as tall as the screen, and a tall ue one over busy top rows, still get a row.
            int Within(Func<int> rsv)
            {
                // The timeout turns an endless LineRsv loop into a failure instead of a hang.
                Task<int> task = Task.Run(rsv);
                Assert.True(task.Wait(5000), "LineRsv never returned");
                return task.Result;
            }

            Assert.Equal(0, Within(() => lines.LineRsv(Placed(CommentPosition.Ue, 4000L, 100f, 400f))));
            Assert.Equal(0, Within(() => lines.LineRsv(Placed(CommentPosition.Naka, 4000L, 100f, 500f))));
            Assert.Equal(0, Within(() => lines.LineRsv(Placed(CommentPosition.Shita, 100L, 100f, 500f))));
        }

        [Fact]
        public void SetStartOffsetsTheClock()
        {
            TimeManager time = new TimeManager();
            time.SetStart(5000L);
            // The range allows 100 ms for the time between the call and the read.
            Assert.InRange(time.Time_MiliSec, 5000L, 5100L);
        }
    }
}
