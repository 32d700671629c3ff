// Stand-in for SocialConnector (the OS share sheet plug-in), written for this game: prints what would be shared.
namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl)
        {
            UnityEngine.Host.Output("[share] " + text + " " + url + " image: " + textureUrl);
        }
    }
}
