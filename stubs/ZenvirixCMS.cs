// A plain stand-in for the maker's analytics and video-ad SDK, which is not rebuilt here: it prints what it receives.
using System;

public class ZenvirixCMS
{
    public static readonly ZenvirixCMS Instance = new ZenvirixCMS();

    public void FlurryEvent(string eventName) => Console.WriteLine("ZenvirixCMS event: " + eventName);

    public void LoadFbVideo(string videoId) => Console.WriteLine("ZenvirixCMS video: " + videoId);
}
