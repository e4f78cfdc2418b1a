namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// A news headline or story as the streaming news service hands it on. Headlines fill Key to
    /// IsStoryShown; stories fill StoryID, NewsStory, Requestor, SymbolList, NewsType, Sectors,
    /// Headline and Keywords.
    /// </summary>
    public class NewsRequest
    {
        public string Key { get; set; }
        public string Filter { get; set; }
        public string StoryID { get; set; }
        public string DateAndTime { get; set; }
        public string SymbolList { get; set; }
        public string Synopsis { get; set; }
        public string Headline { get; set; }
        public string Provider { get; set; }
        public bool IsAlertShown { get; set; }
        public bool IsStoryShown { get; set; }
        public string NewsStory { get; set; }
        public string Requestor { get; set; }
        public string NewsType { get; set; }
        public string Sectors { get; set; }
        public string Keywords { get; set; }
    }
}
