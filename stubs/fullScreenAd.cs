// Full-screen ad stand-in: counts each full-screen ad asked for and shows nothing.
using System;

public static class fullScreenAd
{
    public static int requested;

    public static void show()
    {
        requested++;
        Console.WriteLine("full-screen ad asked for (" + requested + ")");
    }
}
