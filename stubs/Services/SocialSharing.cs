// Stand-in for the social-sharing plugin scripts (MSPFacebookUseExample, MSPTwitterUseExample,
// MSPMoreActionsExample). Nothing is posted: each share is recorded in SocialShares.posts and
// printed to standard output. The instances are made on first use.
using System;
using System.Collections.Generic;

public static class SocialShares
{
    /// Every share so far, as "Network: what", e.g. "Twitter: screenshot".
    public static readonly List<string> posts = new List<string>();

    internal static void Record(string network, string what)
    {
        posts.Add(network + ": " + what);
        Console.Out.WriteLine("[Share] " + what + " shared on " + network);
    }
}

public class MSPFacebookUseExample
{
    static MSPFacebookUseExample instance;
    public static MSPFacebookUseExample singletonInstance { get { return instance ?? (instance = new MSPFacebookUseExample()); } }
    public void PostNativeScreenshot() { SocialShares.Record("Facebook", "screenshot"); }
}

public class MSPTwitterUseExample
{
    static MSPTwitterUseExample instance;
    public static MSPTwitterUseExample singletonInstance { get { return instance ?? (instance = new MSPTwitterUseExample()); } }
    public void PostNativeScreenshot() { SocialShares.Record("Twitter", "screenshot"); }
}

public class MSPMoreActionsExample
{
    static MSPMoreActionsExample instance;
    public static MSPMoreActionsExample singletonInstance { get { return instance ?? (instance = new MSPMoreActionsExample()); } }
    public void PostInsta() { SocialShares.Record("Instagram", "screenshot"); }
}
