/*
 * Holds one app-info record: a numeric id plus text fields for title, description, image and app
 * links, content, channel, app, version and publish time.
 */
namespace FinanzApp
{
    public class AppInfo
    {
        public int id { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public string imageUrl { get; set; }
        public string appUrl { get; set; }
        public string content { get; set; }
        public string channel { get; set; }
        public string app { get; set; }
        public string version { get; set; }
        public string publishedAt { get; set; }
    }
}
