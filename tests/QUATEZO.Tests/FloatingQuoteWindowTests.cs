/*
 * Checks the news-story HTML that the floating quote window builds and the labels of its intraday
 * chart's time axis. WithWindow runs each check on TestHost's Windows thread: it builds the window
 * in a form beside a browser control, hands it trace, quote, tool, preference and account
 * services, and disposes everything afterwards. Parse uses it to set the keywords and feed one
 * story, and returns both the HTML and everything written to the trace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinChart;
using NETDataEngine;
using NETDataEngine.StandIn;
using StreamingNewsFQW;
using Xunit;

namespace QUATEZO.Tests
{
    /// <summary>
    /// The story HTML the floating quote window makes for the news story viewer
    /// (ParseXMLforFloatingQuoteWindow), with stand-ins for the engine's services. Windows Forms
    /// needs a display (Xvfb under Mono).
    /// </summary>
    public class FloatingQuoteWindowTests
    {
        /// <summary>
        /// A story with one paragraph; its publication time 14:30 on 03-05 is rendered in the
        /// headline as "03/05 02:30 PM".
        /// </summary>
        private const string StoryFormat =
            "<nitf xmlns:xn=\"urn:example:news\"><head><title>Story</title></head><body><body.head>" +
            "<hedline><hl1>Acme to buy Globex</hl1></hedline>" +
            "<xn:publicationTime>2024-03-05T14:30:00</xn:publicationTime>" +
            "</body.head><body.content><p>{0}</p></body.content></body></nitf>";

        [Fact]
        public void ParseXmlTagsSymbolsMoneyAndKeywords()
        {
            string trace;
            string html = Parse("<org value=\"ACME.N\">Acme Corp</org> will pay <money>$2.1 billion</money> for " +
                "<org value=\"GLBX.TO\">Globex</org>, a rival of Apple and Google.", "Apple, Google", out trace);

            Assert.Contains("<h3>Acme to buy Globex<font size=2 color=gray>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;03/05 02:30 PM</font></h3>", html);
            // An org value such as ACME.N drops the part after the dot: the symbol is ACME and its
            // span ids carry the suffix -1.
            Assert.Contains("Acme Corp (<span ID=\"SYMB:ACME-1\"><a style=\"text-decoration: none;\" href=\"NONLINK_QUOTE@ACME-1\">ACME</a>:</span><span ID=\"QT:ACME-1\">...</span>) </org>", html);
            Assert.Contains("Globex (<span ID=\"SYMB:GLBX-1\"><a style=\"text-decoration: none;\" href=\"NONLINK_QUOTE@GLBX-1\">GLBX</a>:</span><span ID=\"QT:GLBX-1\">...</span>) </org>", html);
            Assert.Contains("<money><span name=\"currency\" style=\"color:RGB(0,147,0)\">$2.1 billion</span></money>", html);
            Assert.Contains("<span name='keyword' style='color:RGB(255,0,0)'>Apple</span>", html);
            Assert.Contains("<span name='keyword' style='color:RGB(255,0,0)'>Google</span>", html);
            // The symbol links come from "ACME.N;GLBX.TO", separated by ", " and ending the table
            // cell.
            Assert.Contains("href=\"METATAG_SYMBOL@ACME\">ACME</a>, <a", html);
            Assert.Contains("href=\"METATAG_SYMBOL@GLBX\">GLBX</a></td>", html);
            Assert.EndsWith("</table></body></html>", html);
            // An empty trace means the window logged no error while parsing.
            Assert.Equal(string.Empty, trace);

            // An org value with no exchange part is the symbol itself.
            html = Parse("<org value=\"ACME\">Acme Corp</org> will buy <org value=\"GLBX.TO\">Globex</org>.", "Apple", out trace);
            Assert.Contains("href=\"NONLINK_QUOTE@ACME-1\">ACME</a>", html);
            Assert.Contains("href=\"NONLINK_QUOTE@GLBX-1\">GLBX</a>", html);
            Assert.Equal(string.Empty, trace);
        }

        /// <summary>
        /// Each chart drawn gets its own time-axis label renderer; the one before it, once
        /// collected, takes none of the current chart's labels with it.
        /// </summary>
        [Fact]
        public void TheTimeAxisKeepsItsLabelsWhenAnEarlierChartIsCollected()
        {
            const string chartData = "<chart><point><s>ACME</s><t>10:00</t><p>10.5</p></point>" +
                "<point><s>ACME</s><t>13:05</t><p>10.75</p></point></chart>";
            string first = null, second = null;
            WithWindow(new StringWriter(), window =>
            {
                // The same data is given twice so two charts are drawn; the collection and wait
                // for finalizers then run any finalizer on the first chart's renderer before the
                // labels are read.
                window.ProcessReceivedData(chartData);
                window.ProcessReceivedData(chartData);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // The private chart field is read by name; renaming it breaks this line at run
                // time.
                var chart = (UltraChart)typeof(FloatingQuoteWindow).GetField("uChartIntraDayFQW", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                var renderer = (IRenderLabel)chart.LabelHash["TIME_AXIS_X"];
                // ITEM_LABEL 0 and 1 pick the two points: 10:00 stays "10:00", 13:05 is shown as
                // "1:05" on a 12-hour clock.
                first = renderer.ToString(new Hashtable { { "ITEM_LABEL", "0" } });
                second = renderer.ToString(new Hashtable { { "ITEM_LABEL", "1" } });
            });
            Assert.Equal("10:00", first);
            Assert.Equal("1:05", second);
        }

        /// <summary>
        /// Builds the window in a form, hands it the services as the story viewer does, and parses
        /// the story; trace is what the window logged.
        /// </summary>
        private static string Parse(string storyBody, string keywords, out string trace)
        {
            string html = null;
            StringWriter log = new StringWriter();
            WithWindow(log, window =>
            {
                window.SetKeywords(keywords);
                html = window.ParseXMLforFloatingQuoteWindow(string.Format(StoryFormat, storyBody), "ACME.N;GLBX.TO", "Mergers", "Technology");
            });
            // The trace is read after the window has been disposed, so it includes anything logged
            // during disposal.
            trace = log.ToString();
            return html;
        }

        private static void WithWindow(StringWriter log, Action<FloatingQuoteWindow> use)
        {
            // The using blocks dispose the window, then the browser, then the form.
            TestHost.OnWindowsThread(() =>
            {
                using (Form viewer = new Form())
                using (WebBrowser storyBrowser = new WebBrowser())
                using (FloatingQuoteWindow window = new FloatingQuoteWindow())
                {
                    viewer.Controls.Add(storyBrowser);
                    viewer.Controls.Add(window);
                    // The quote service starts with no quotes and streaming updates; the browser
                    // passed here is the one the story HTML is meant for.
                    window.InitialUpdate(new TraceStandIn(log), new QuoteServiceStandIn(new StandInQuote[0], QuoteUpdateInterval.STREAMING_UPDATE),
                        null, 0, storyBrowser, new ActivateToolServiceStandIn(), Preferences(), true,
                        new AccountServiceStandIn(false, new Dictionary<string, string>()));
                    use(window);
                }
            });
        }

        private static PreferenceServiceStandIn Preferences()
        {
            // Currency and keyword highlighting are switched on with "1", and their colours are
            // the RGB values asserted in the parsed HTML.
            return new PreferenceServiceStandIn(new Dictionary<string, IDictionary<string, string>>
            {
                { "StreamingNewsStoryPreferences", new Dictionary<string, string>
                    {
                        { "ENABLE_FLOAT", "Y" }, { "CURRENCY_STORY_CHECK", "1" }, { "KEYWORD_STORY_CHECK", "1" },
                        { "CURRENCY_STORY", "RGB(0,147,0)" }, { "KEYWORD_STORY", "RGB(255,0,0)" }
                    } }
            });
        }
    }
}
