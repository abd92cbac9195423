// Stand-in of the ScriptHookVDotNet scripting API, not the real one: the game's screen as text,
// holding what the text and draw natives showed.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace GTA.UI
{
    /// <summary>
    /// Post returns the count of posts so far as its id, so the first post gets 1; the game's
    /// feed-post natives hand out ids of their own.
    /// </summary>
    public sealed class FeedPost
    {
        public string Title, Sender, Text;
    }

    public sealed class DrawnRect
    {
        public float X, Y, Width, Height;
        public int R, G, B, A;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "rect x={0:0.00} y={1:0.00} w={2:0.00} h={3:0.00} rgb({4},{5},{6})", X, Y, Width, Height, R, G, B);
    }

    public static class Screen
    {
        static readonly StringBuilder pending = new StringBuilder();
        static string lastHelp, lastRects = "";

        /// <summary>The help text and the rectangles drawn this frame; help and draws last one frame.</summary>
        public static string HelpText { get; private set; }
        public static List<DrawnRect> Rects { get; } = new List<DrawnRect>();
        public static string Subtitle { get; private set; }
        public static List<FeedPost> Feed { get; } = new List<FeedPost>();

        internal static void Reset()
        {
            pending.Clear();
            lastHelp = HelpText = Subtitle = null;
            lastRects = "";
            Rects.Clear();
            Feed.Clear();
        }

        internal static void BeginFrame()
        {
            HelpText = null;
            Rects.Clear();
        }

        /// <summary>A draw repeated every frame is told only when it changes.</summary>
        internal static void EndFrame()
        {
            if (HelpText != lastHelp)
            {
                Engine.Say(HelpText == null ? "help cleared" : "help: " + HelpText);
                lastHelp = HelpText;
            }
            string rects = string.Join(" ", Rects.Select(r => r.ToString()));
            if (rects != lastRects)
            {
                Engine.Say(rects.Length == 0 ? "rect cleared" : rects);
                lastRects = rects;
            }
        }

        internal static void BeginText() => pending.Clear();
        internal static void AddText(string text) => pending.Append(text);
        internal static void ShowHelp() => HelpText = pending.ToString();
        internal static void DrawRect(DrawnRect rect) => Rects.Add(rect);

        internal static void ShowSubtitle()
        {
            Subtitle = pending.ToString();
            Engine.Say("subtitle: " + Subtitle);
        }

        internal static int Post(string title, string sender)
        {
            Feed.Add(new FeedPost { Title = title, Sender = sender, Text = pending.ToString() });
            Engine.Say($"feed: [{title} / {sender}] {pending}");
            return Feed.Count;
        }
    }
}
