/*
 * Runs the floating quote window once without the platform: fixed quotes, preferences, account
 * data and tool and chart services feed it, a form and browser play the story viewer, and the HTML
 * it makes of one NITF story is printed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NETDataEngine;
using NETDataEngine.StandIn;
using StreamingNewsFQW;

namespace FloatingQuoteExample
{
    /// <summary>
    /// Builds the floating quote window in a news story viewer's window, hands it stand-ins for
    /// the engine's services, and prints the HTML it makes of one story.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Its org values are the symbols passed at the end, and its text holds the keywords set
        /// below.
        /// </summary>
        private const string Story =
            "<nitf xmlns:xn=\"urn:example:news\">" +
            "<head><title>Acme to buy Globex</title></head>" +
            "<body><body.head>" +
            "<hedline><hl1>Acme to buy Globex for $2.1 billion</hl1></hedline>" +
            "<xn:publicationTime>2024-03-05T14:30:00</xn:publicationTime>" +
            "</body.head><body.content>" +
            "<p><org value=\"ACME.N\">Acme Corp</org> said on Tuesday it will pay <money>$2.1 billion</money> " +
            "for <org value=\"X:GLBX.TO\">Globex</org>, a rival of Apple and Google in cloud storage.</p>" +
            "</body.content></body></nitf>";

        /// <summary>
        /// WinForms controls, the WebBrowser above all, need a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // One quote per symbol in the story; only the second sets a currency.
            QuoteServiceStandIn quotes = new QuoteServiceStandIn(new[]
            {
                new StandInQuote { Symbol = "ACME", Name = "Acme Corp", Last = "41.5", NetChange = "0.35", PctChange = "0.85", LastDate = "03/05/2024", LastTime = "14:29" },
                new StandInQuote { Symbol = "GLBX", Name = "Globex Inc", Last = "18.2", NetChange = "-0.4", PctChange = "-2.15", LastDate = "03/05/2024", LastTime = "14:29", Currency = "C$" }
            }, QuoteUpdateInterval.STREAMING_UPDATE);
            PreferenceServiceStandIn preferences = new PreferenceServiceStandIn(new Dictionary<string, IDictionary<string, string>>
            {
                { "StreamingNewsStoryPreferences", new Dictionary<string, string>
                    {
                        { "ENABLE_FLOAT", "Y" }, { "CURRENCY_STORY_CHECK", "1" }, { "KEYWORD_STORY_CHECK", "1" },
                        { "CURRENCY_STORY", "RGB(0,147,0)" }, { "KEYWORD_STORY", "RGB(255,0,0)" }
                    } }
            });

            // The three controls are disposed in reverse order when the block ends.
            using (Form viewer = new Form())
            using (WebBrowser storyBrowser = new WebBrowser())
            using (FloatingQuoteWindow floatingQuoteWindow = new FloatingQuoteWindow())
            {
                viewer.Text = "News story";
                storyBrowser.Dock = DockStyle.Fill;
                viewer.Controls.Add(storyBrowser);
                // The floating window becomes a child of the viewer, whose handle it is given
                // next.
                viewer.Controls.Add(floatingQuoteWindow);

                // Reading Handle creates the viewer's window if it has none yet; trace goes to
                // standard error so it stays apart from the printed HTML.
                floatingQuoteWindow.InitialUpdate(new TraceStandIn(Console.Error), quotes, null, viewer.Handle.ToInt64(),
                    storyBrowser, new ActivateToolServiceStandIn(), preferences, true,
                    new AccountServiceStandIn(false, new Dictionary<string, string>()));
                floatingQuoteWindow.SetChartService(new ChartFilterServiceStandIn());
                floatingQuoteWindow.SetKeywords("Apple, Google");

                // The symbols are joined with semicolons, as in the story's org values.
                Console.WriteLine(floatingQuoteWindow.ParseXMLforFloatingQuoteWindow(Story, "ACME.N;GLBX.TO", "Mergers", "Technology"));
            }
        }
    }
}
